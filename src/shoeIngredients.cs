/*
 * Holds shared state for the shoe step: the hammer, the shoe button, and the nail counters that
 * every nailHandler updates. Start registers this instance and resets the counters, so Instance is
 * null until then.
 */
using UnityEngine;

public class shoeIngredients : MonoBehaviour {
	
	public GameObject hammer;
	public UIButton shoeButton;
	
	private static shoeIngredients instance;
	
	[HideInInspector]
	public int nailsAdded;
	[HideInInspector]
	public int nailsCompleted;

	// Use this for initialization
	void Start () {
		instance = this;
		nailsAdded = 0;
		nailsCompleted = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public static shoeIngredients Instance
	{
		get{
			return instance;
			
		}set{
			
			instance = value;
		}
		
		
	}
}
