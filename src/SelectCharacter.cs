/*
 * Handles the click that confirms the selected character (numbered 1 to 4). It sends the player to
 * buy the character if it is locked, or else shows the play panel with only that character
 * visible, closes the selection menu and serves a dialog ad.
 */
using UnityEngine;

public class SelectCharacter : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		// Characters 3 and 4 open the purchase flow until their ownership flags are set, and the
		// game does not start.
		if(GameManager.Instance.selectedCharacter==3 && !GameIDs.Instance.Gloaming)
		{
			BuyItems.Instance.BuyGloaming();
		}
		else if(GameManager.Instance.selectedCharacter==4 && !GameIDs.Instance.Saba)
		{
			BuyItems.Instance.BuySaba();
		}
		else
		{
			GameManager.Instance.playPanel.SetActive(true);
			GameManager.Instance.character1.SetActive(false);
			GameManager.Instance.character2.SetActive(false);
			GameManager.Instance.character3.SetActive(false);
			GameManager.Instance.character4.SetActive(false);
			// All four are hidden first, so a value outside 1–4 leaves every character hidden.
			switch(GameManager.Instance.selectedCharacter)
			{
			case 1: GameManager.Instance.character1.SetActive(true); break;
			case 2: GameManager.Instance.character2.SetActive(true); break;
			case 3: GameManager.Instance.character3.SetActive(true); break;
			case 4: GameManager.Instance.character4.SetActive(true); break;
			}
			
			// The object three parents up from this button is the menu that gets closed.
			this.transform.parent.parent.parent.gameObject.SetActive(false);
			DialogAd.instance.ShowDialogAd();
			GA.Instance.GAEventDialogAdServed();
		}
	}
}
