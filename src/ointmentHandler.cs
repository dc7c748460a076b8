/*
 * Applies ointment in two timed phases. On contact the upper layer fades in at 0.3 per second
 * (about 3.3 s), then the tube is locked and returned to its start. Both layers then fade at 0.1
 * per second while the progress bar fills at the same rate (about 10 s), after which the step
 * closes.
 */
using UnityEngine;

public class ointmentHandler : MonoBehaviour {
	
	Vector3 ointmentInitPos;
	public UITexture ointment;
	public UISprite ointmentUpper;
	bool ointmentUperAppearing;
	bool ointmentRemoving;
	public GameObject ointmentParent;
	public UISprite fillingBar;
	public UIButton btnOintment;
	// Use this for initialization
	void Start () {
		ointmentInitPos = transform.parent.position;
		ointmentUpper.gameObject.SetActive(true);
		ointmentUpper.alpha= 0;
		ointmentUperAppearing = false;
		ointmentRemoving = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(ointmentUperAppearing)
		{
			ointmentUpper.alpha+= 0.3f*Time.deltaTime;
			if(ointmentUpper.alpha>=1)
			{
				transform.parent.GetComponent<UIDragObject>().enabled = false;
				transform.parent.position = ointmentInitPos;
				ointmentUperAppearing = false;
				ointmentRemoving = true;
			}
		}
		
		if(ointmentRemoving)
		{
			ointment.alpha -= 0.1f*Time.deltaTime;
			ointmentUpper.alpha -= 0.1f*Time.deltaTime;
			fillingBar.fillAmount+= 0.1f*Time.deltaTime;
			if(ointment.alpha<=0)
			{
				ointmentRemoving = false;
				transform.parent.gameObject.SetActive(false);
				ointmentParent.SetActive(false);
				GameManager.Instance.activeGuiButtons();
				btnOintment.isEnabled = false;
				GameManager.Instance.showSparkles();
			}
			
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag=="ointment")
		{
			
			// Turning off the collider makes only the first contact start the sequence.
			GetComponent<BoxCollider>().enabled = false;
			ointmentUperAppearing = true;
		}
	}
}
