// Plays the engine's part for the menu: builds the objects a scene would hold, starts them, then clicks.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Links the new object under parent through Transform.parent, which also adds it to the
	/// parent's child list, so GetComponentInChildren and the parent lookups can find it.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Main()
	{
		GameObject manager = new GameObject("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.playPanel = Child("PlayPanel", manager);
		// Hidden at the start, as in the menu, so the first click shows whether selecting turns it
		// on.
		game.playPanel.SetActive(false);
		GameObject[] characters = new GameObject[4];
		for (int i = 0; i < 4; i++)
			characters[i] = Child("Character" + (i + 1), game.playPanel);
		game.character1 = characters[0];
		game.character2 = characters[1];
		game.character3 = characters[2];
		game.character4 = characters[3];

		GameObject listener = new GameObject("StoreListner");
		StoreListner storeListner = listener.AddComponent<StoreListner>();
		storeListner.gloamingLock = Child("GloamingLock", listener);
		storeListner.sabaLock = Child("SabaLock", listener);
		GameObject broom = Child("BroomButton", listener);
		// Each buyable item's lock sits under a button whose collider starts disabled; buying the
		// item is expected to enable the collider and hide the lock.
		broom.AddComponent<BoxCollider>().enabled = false;
		storeListner.broomLock = Child("BroomLock", broom);
		GameObject sponge = Child("SpongeButton", listener);
		sponge.AddComponent<BoxCollider>().enabled = false;
		storeListner.spongeLock = Child("SpongeLock", sponge);

		GameObject store = new GameObject("Store");
		store.AddComponent<Store>();

		GameObject selectScreen = new GameObject("SelectScreen");
		GameObject selectButton = Child("SelectButton", Child("Grid", Child("Panel", selectScreen)));
		selectButton.AddComponent<SelectCharacter>();
		GameObject rateButton = new GameObject("RateButton");
		rateButton.AddComponent<RateUs>();

		// GameManager comes first so that its Start sets GameManager.Instance before the other
		// behaviours start; SendMessage here reaches only the behaviours on each listed object
		// itself, not its children.
		foreach (GameObject scene in new GameObject[] { manager, listener, store, selectScreen, rateButton })
		{
			scene.SendMessage("Start");
			scene.SendMessage("OnEnable");
		}

		Console.WriteLine("> Click: select character 1 (free)");
		game.selectedCharacter = 1;
		selectButton.SendMessage("OnClick");
		Console.WriteLine("play panel shown: " + game.playPanel.activeSelf + ", select screen shown: " + selectScreen.activeSelf);
		for (int i = 0; i < 4; i++)
			Console.WriteLine("character" + (i + 1) + " active: " + characters[i].activeSelf);

		Console.WriteLine("> Click: select character 3 (locked), back on the select screen");
		// Puts both screens back as they were before the first click.
		game.playPanel.SetActive(false);
		selectScreen.SetActive(true);
		game.selectedCharacter = 3;
		selectButton.SendMessage("OnClick");
		// The billing stub answers every purchase request as failed, so Gloaming is expected to
		// stay unowned and its lock to stay shown.
		Console.WriteLine("Gloaming owned: " + GameIDs.Instance.Gloaming + ", its lock shown: " + storeListner.gloamingLock.activeSelf + ", play panel shown: " + game.playPanel.activeSelf);

		Console.WriteLine("> Click: rate us");
		rateButton.SendMessage("OnClick");
	}
}
