/*
 * Each frame, mirrors the hammer sprite and its collider centre by which side of x = 0 the parent
 * is on, so the collider follows the flipped sprite.
 */
using UnityEngine;

public class hammerHandler : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(transform.parent.position.x>=0)
		{
			transform.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Nothing;
			transform.GetComponent<BoxCollider>().center = new Vector3(-65,207,0);
			
		}
		else if(transform.parent.position.x<0)
		{
			transform.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
			transform.GetComponent<BoxCollider>().center = new Vector3(65,207,0);

		}
	}
}
