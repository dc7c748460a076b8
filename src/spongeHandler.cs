/*
 * Runs the sponge tool: held over a "dust" object, it fades the dust at 0.3 per second and hides
 * it when clear. Five cleared dusts close the tool, disable its button and show sparkles.
 * Releasing the mouse snaps the sponge back.
 */
using UnityEngine;

public class spongeHandler : MonoBehaviour {
	
	int completedDust;
	public UIButton spongeButton;
	Vector3 spongeInitPos;
	public UISprite fillingBar;
	// Use this for initialization
	void Start () {
		
		completedDust = 0;
		
		spongeInitPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonUp(0))
		{
			transform.position = spongeInitPos;
		}
	}
	
	
	void OnTriggerStay(Collider other)
	{
		if(other.transform.tag=="dust")
		{
			other.transform.GetComponent<UISprite>().alpha-= 0.3f*Time.deltaTime;
			// A fifth of the fade rate per dust, so clearing five fully opaque dusts (about 3.3 s
			// each) fills the bar once.
			fillingBar.fillAmount += 0.3f*Time.deltaTime/5;
			if(other.transform.GetComponent<UISprite>().alpha<=0)
			{
				other.gameObject.SetActive(false);
				completedDust++;
				
				if(completedDust>=5)
				{
				
					transform.parent.gameObject.SetActive(false);
					GameManager.Instance.activeGuiButtons();
					spongeButton.isEnabled= false;
					GameManager.Instance.showSparkles();
				}
			}
		}
	}
}
