/*
 * Drives the mop tool: every third time a "mop" tagged object is touched, that object's tween
 * starts. The fourth such removal (the 12th touch) disables the mop button and shows sparkles.
 * Releasing the mouse hides the tool.
 */
using UnityEngine;

public class mopHandler : MonoBehaviour {
	
	public UIButton mopButton;
	int mopTouched;
	int mopRemoved;
	// Use this for initialization
	void Start () {
		mopTouched = 0;
		mopRemoved = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonUp(0))
		{
			gameObject.SetActive(false);
			GameManager.Instance.activeGuiButtons();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag=="mop")
		{
			mopTouched++;
			// Touches 3, 6, 9 and 12 trigger a removal.
			if(mopTouched%3==0)
			{
				other.gameObject.GetComponent<TweenPosition>().enabled = true;
				
				mopRemoved++;
				if(mopRemoved>=4)
				{
					mopButton.isEnabled = false;
					GameManager.Instance.showSparkles();
				}
			}
			
		}
	}
}
