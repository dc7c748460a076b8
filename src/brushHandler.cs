/*
 * Drives the brushing tool. Touching the mouth swaps in a large mouth. Brushing the tongue or tail
 * fades that texture while filling the progress bar, and the tail also speeds up its rotation
 * tween, emits particles and plays sound. Releasing the mouse snaps the brush back. When a texture
 * is fully faded, the tool closes.
 */
using UnityEngine;

public class brushHandler : MonoBehaviour {
	
	public GameObject mouthLarge;
	public UIButton brushButton;
	Vector3 brushInitPos;
	TweenRotation tailRotation;
	public UISprite fillingBar;
	
	// Use this for initialization
	void Start () {
	
		// Saved so that every mouse release can snap the brush back here.
		brushInitPos = transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Release also restores the tail tween to its slow one-second duration if a tail was
		// brushed.
		if(Input.GetMouseButtonUp(0))
		{
			transform.position = brushInitPos;
			if(tailRotation!=null)
			{
				tailRotation.duration = 1;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag=="mouth")
		{
			other.gameObject.SetActive(false);
			mouthLarge.SetActive(true);			
		}
		
		else if(other.transform.tag=="tail")
		{
			// Cached so that Update and OnTriggerExit can reset the tail's speed from 0.4 s back
			// to 1 s.
			tailRotation = other.transform.parent.gameObject.GetComponent<TweenRotation>();
			tailRotation.duration = 0.4f;
			gameObject.GetComponentInChildren<ParticleEmitter>().emit = true;
			gameObject.GetComponent<AudioSource>().Play();
		}

		// A separate if rather than else-if; tongue contact only starts the sound here.
		if(other.transform.tag=="tongue")
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.transform.tag=="tongue")
		{
			// Alpha falls and the bar rises 0.1 per second, so a fully opaque texture needs about
			// 10 seconds of contact.
			other.gameObject.GetComponent<UITexture>().alpha -= 0.1f*Time.deltaTime;
			fillingBar.fillAmount+= 0.1f*Time.deltaTime;
			
			if(other.gameObject.GetComponent<UITexture>().alpha<=0)
			{
				gameObject.SetActive(false);
				mouthLarge.SetActive(false);
				brushButton.isEnabled = false;
				GameManager.Instance.activeGuiButtons();
			}
			
		}
		
		else if(other.transform.tag=="tail")
		{
			other.gameObject.GetComponent<UITexture>().alpha -= 0.1f*Time.deltaTime;
			fillingBar.fillAmount+= 0.1f*Time.deltaTime;
			
			if(other.gameObject.GetComponent<UITexture>().alpha<=0)
			{
							
				gameObject.SetActive(false);
				mouthLarge.SetActive(false);
				brushButton.isEnabled = false;
				GameManager.Instance.activeGuiButtons();
				// Only finishing the tail shows sparkles; the tongue branch above does not.
				GameManager.Instance.showSparkles();
			}	
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.transform.tag=="tail")
		{
			gameObject.GetComponentInChildren<ParticleEmitter>().emit = false;
			gameObject.GetComponent<AudioSource>().Stop();
			if(tailRotation!=null)
			{
				tailRotation.duration = 1;
			}
		}
		else if(other.transform.tag=="tongue")
		{
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
}
