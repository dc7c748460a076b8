/*
 * Handles one nail in the shoe step. Dropping it on a hole locks it there; striking it with the
 * hammer swings the hammer and, 0.8 seconds apart, changes the nail to its second and then third
 * sprite with a short sound each time. Nail counts are shared through shoeIngredients; six placed
 * nails start the hammer tween, and six finished nails close the step.
 */
using UnityEngine;

public class nailHandler : MonoBehaviour {
	
	GameObject hammer;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Placed at (+29, +75) from the hole; on the left half of the screen the sprite and z
		// rotation are mirrored and the x offset becomes -29.
		if(other.transform.tag=="nailhole")
		{
			transform.gameObject.GetComponent<UIDragObject>().enabled = false;
			transform.localPosition = new Vector3(other.transform.localPosition.x+29,other.transform.localPosition.y+75,0);
			if(transform.position.x<0)
			{
				transform.GetComponentInChildren<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
				// Keeps only the z and w parts and negates z, which reverses the angle of a z-axis
				// rotation.
				transform.localRotation = new Quaternion(0,0,transform.localRotation.z*(-1),transform.localRotation.w);
				transform.GetComponentInChildren<UISprite>().transform.localRotation = new Quaternion(0,0,transform.GetComponentInChildren<UISprite>().transform.localRotation.z*(-1),transform.GetComponentInChildren<UISprite>().transform.localRotation.w);
				
				transform.localPosition = new Vector3(other.transform.localPosition.x-29,other.transform.localPosition.y+75,0);
	
			}
			// Disabling the hole's collider stops it from taking a second nail.
			other.enabled = false;
			
			shoeIngredients.Instance.nailsAdded++;
			if(shoeIngredients.Instance.nailsAdded>=6)
			{
				shoeIngredients.Instance.hammer.GetComponent<TweenPosition>().enabled = true;
			}
		}
		
		if(other.transform.tag=="hammer")
		{
			hammer = other.gameObject;
			other.transform.parent.GetComponent<UIDragObject>().enabled = false;
			
			
				
			// Turning off this nail's collider means the hammer can strike each nail only once.
			GetComponent<BoxCollider>().enabled = false;
			// The hammer is placed 60 units outside the nail and swings toward it, -90° on the
			// right and 90° on the left; at x exactly 0 neither position nor target changes.
			if(other.transform.parent.position.x>0)
			{
				other.transform.parent.localPosition = new Vector3(transform.localPosition.x+60,transform.localPosition.y-75,0);
				other.transform.GetComponent<TweenRotation>().to = new Vector3(0,0,-90);
			}
			else if(other.transform.parent.position.x<0)
			{
				other.transform.parent.localPosition = new Vector3(transform.localPosition.x-60,transform.localPosition.y-75,0);
				other.transform.GetComponent<TweenRotation>().to = new Vector3(0,0,90);
				}
			other.transform.GetComponent<TweenRotation>().enabled = true;
			
			// The sprite changes at 0.8 s and 1.6 s after the hit.
			Invoke("changeNail2",0.8f);
		}
	}
	
	void changeNail2()
	{
		playHammerSound();
		transform.GetComponentInChildren<UISprite>().spriteName = "nail2";
		Invoke("changeNail3",0.8f);
	}
	
	void changeNail3()
	{
		playHammerSound();

		transform.GetComponentInChildren<UISprite>().spriteName = "nail3";
		// The hammer can be dragged again and its swing is cleared only after the final sprite.
		hammer.transform.parent.GetComponent<UIDragObject>().enabled = true;
		hammer.GetComponent<TweenRotation>().enabled = false;
		hammer.transform.rotation = Quaternion.identity;
		
		shoeIngredients.Instance.nailsCompleted++;
		// The sixth completed nail closes the whole nail group.
		if(shoeIngredients.Instance.nailsCompleted>=6)
		{
			transform.parent.parent.gameObject.SetActive(false);
			shoeIngredients.Instance.hammer.SetActive(false);
			shoeIngredients.Instance.shoeButton.isEnabled = false;			
			GameManager.Instance.activeGuiButtons();
			GameManager.Instance.showSparkles();
		}
	}
	
	void playHammerSound()
	{
		transform.GetComponent<AudioSource>().Play();
		// Each hammer sound is cut off after 0.4 seconds.
		Invoke("stopHammerSound",0.4f);

	}
	
	void stopHammerSound()
	{
		transform.GetComponent<AudioSource>().Stop();
	}
}
