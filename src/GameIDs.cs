using UnityEngine;

public class GameIDs
{
	// The store's public key, which the project doesn't have.
	public const string ANDROID_INAPP_PURCHASE_KEY = "";

	private static GameIDs instance;

	public bool All;
	public bool Adsfree;
	public bool Gloaming;
	public bool Saba;
	public bool Broom;
	public bool Sponge;

	public static GameIDs Instance {
		get {
			if (GameIDs.instance == null)
				GameIDs.instance = new GameIDs ();
			return GameIDs.instance;
		}
	}
}
