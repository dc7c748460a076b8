/*
 * Starts Android in-app billing with the game's key in Start and requests a product purchase by
 * identifier through IABAndroid.
 */
using UnityEngine;


public class Store : MonoBehaviour
{
	private static Store instance;

	public Store()
	{
	}


	public static Store Instance {
		get {
			if (Store.instance == null)
				Store.instance = new Store ();
			return Store.instance;
		}
	}
	

	void Start()
	{
				IABAndroid.init(GameIDs.ANDROID_INAPP_PURCHASE_KEY);
				
	}


	public void RequestPackage (string id)
	{

				IABAndroid.purchaseProduct (id);
		
	}


}
