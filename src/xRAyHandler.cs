/*
 * On contact with the bone, locks the x-ray at a fixed spot, plays its scale tween and enables the
 * bone's addBandage. After 3 seconds, activeTool restores dragging, stops the tween, shows the
 * arrow and returns the x-ray to its start.
 */
using UnityEngine;

public class xRAyHandler : MonoBehaviour {
	public GameObject arrow;
	Vector3 xRayInitPos;

	// Use this for initialization
	void Start () {
		xRayInitPos = transform.parent.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.transform.tag=="bone")
		{
			transform.parent.GetComponent<UIDragObject>().enabled = false;
			transform.parent.localPosition = new Vector3(60,-250,0);
			transform.GetComponent<TweenScale>().enabled = true;
			// Only from here is the bone's click able to apply the bandage.
			other.transform.GetComponent<addBandage>().enabled = true;
			Invoke("activeTool", 3);
		}
	}
	
	void activeTool()
	{
		transform.parent.GetComponent<UIDragObject>().enabled = true;
		transform.GetComponent<TweenScale>().enabled = false;
		arrow.SetActive(true);
		transform.parent.position = xRayInitPos;
		
	}
}
