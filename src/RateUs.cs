/*
 * Clicking this object opens a Yes/No dialog asking whether the player likes the game.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

	void OnClick()
	{
		DialogScript.Instance.AlertView("Do you like Pet Vet Pony Doctor?", "Yes", "No");
	}
}
