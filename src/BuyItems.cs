/*
 * Asks Store.Instance for the Gloaming or Saba product package; one shared instance is created
 * lazily on first use.
 */
using UnityEngine;

public class BuyItems
{
	private static BuyItems instance;

	public static BuyItems Instance {
		get {
			if (BuyItems.instance == null)
				BuyItems.instance = new BuyItems ();
			return BuyItems.instance;
		}
	}

	public void BuyGloaming()
	{
		Store.Instance.RequestPackage ("com.iconic.pet.vet.pony.doctor.gloaming");
	}

	public void BuySaba()
	{
		Store.Instance.RequestPackage ("com.iconic.pet.vet.pony.doctor.saba");
	}
}
