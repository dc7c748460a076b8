/*
 * Handles one injection into a pimple. On contact the syringe is locked in place beside the
 * pimple; after setInjectionStarted(true), Update fades the pimple out, then restores dragging,
 * resets the tween and hides the syringe. After four pimples the injection button is disabled.
 */
using UnityEngine;

public class injectionHandler : MonoBehaviour {
	
	GameObject pimple;
	bool injectionStarted;
	int removedPimples;
	public GameObject injectionArrow;
	public UIButton btnInjection;
	// Use this for initialization
	void Start () {
		
		injectionStarted = false;
		removedPimples =0;
		injectionArrow.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(injectionStarted)
		{
			// At 0.4 per second, a fully opaque pimple is gone after 2.5 seconds.
			pimple.GetComponent<UISprite>().alpha-= 0.4f * Time.deltaTime;
			if(pimple.GetComponent<UISprite>().alpha<=0)
			{
				pimple.SetActive(false);
				// Clearing the flag here stops the fade from touching a pimple that is already
				// hidden.
				setInjectionStarted(false);
				transform.parent.GetComponent<UIDragObject>().enabled = true;
				transform.GetComponentInChildren<TweenPosition>().ResetToBeginning();
				transform.parent.gameObject.SetActive(false);
				GameManager.Instance.activeGuiButtons();
				
				removedPimples++;
				// The count survives hiding the syringe, so the fourth pimple in total ends the
				// step.
				if(removedPimples>=4)
				{
				
					btnInjection.isEnabled = false;
					GameManager.Instance.showSparkles();
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag=="pimple")
		{
			// With dragging off, the click check in startInjectionAnimation passes and can start
			// the injection.
			transform.parent.GetComponent<UIDragObject>().enabled = false;
			// Places the syringe 73 units right of and 109 below the pimple.
			transform.parent.localPosition = new Vector3(other.transform.localPosition.x+73,other.transform.localPosition.y-109,0);
			other.transform.GetComponentInChildren<TweenPosition>().enabled = true;
			pimple = other.gameObject;
			injectionArrow.SetActive(false);
		}
	}
	
	public void setInjectionStarted(bool b)
	{
		this.injectionStarted = b;
	}
}
