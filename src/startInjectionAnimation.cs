using UnityEngine;

public class startInjectionAnimation : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		// A click starts the injection only after injectionHandler has snapped the syringe and
		// turned dragging off.
		if(!transform.GetComponent<UIDragObject>().enabled)
		{
			transform.GetComponentInChildren<TweenPosition>().enabled = true;
			transform.GetComponentInChildren<injectionHandler>().setInjectionStarted(true);
		}
	}
}
