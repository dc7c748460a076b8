/*
 * Clicking this object finishes the bone step: it swaps the arrow and x-ray for the bandage and
 * bone, disables the x-ray button, reactivates the GUI buttons, shows sparkles, and hides itself.
 */
using UnityEngine;

public class addBandage : MonoBehaviour {
	
	public GameObject bone;
	public GameObject arrow;
	public GameObject bandage;
	public UIButton xRAyButton;
	public GameObject xRay;
	
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		arrow.SetActive(false);
		bandage.SetActive(true);
		bone.SetActive(true);
		xRay.SetActive(false);
		xRAyButton.isEnabled = false;
		GameManager.Instance.activeGuiButtons();
		GameManager.Instance.showSparkles();
		gameObject.SetActive(false);
	}
}
