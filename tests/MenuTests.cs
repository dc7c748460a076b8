/*
 * Checks the character select menu and the in-app purchase flow against the billing stub. The
 * constructor wires a scene like the example's: four characters under a hidden play panel, a
 * select button two levels below the select screen, and Gloaming, Saba, broom and sponge locks,
 * the last two under buttons with disabled colliders; it then starts Store and enables
 * StoreListner. Purchases are simulated through the stub's report methods or by invoking an
 * event's backing delegate directly, and results are read back from GameIDs, the locks and the
 * captured console log.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	const string Product = "com.iconic.pet.vet.pony.doctor.";
	/// <summary>
	/// Field initializers run before the SceneTest constructor, so these objects exist before
	/// GameIDs is reset and game is made.
	/// </summary>
	readonly GameObject selectScreen = Obj();
	readonly SelectCharacter select;
	readonly StoreListner listener = Add<StoreListner>();
	readonly GameObject[] characters = new GameObject[4];

	public MenuTests()
	{
		select = Add<SelectCharacter>(Obj(Obj(selectScreen)));
		game.playPanel = Obj(active: false);
		for (int i = 0; i < 4; i++)
			characters[i] = Obj(game.playPanel);
		game.character1 = characters[0];
		game.character2 = characters[1];
		game.character3 = characters[2];
		game.character4 = characters[3];
		listener.gloamingLock = Obj();
		listener.sabaLock = Obj();
		listener.broomLock = Obj(Obj());
		listener.broomLock.transform.parent.gameObject.AddComponent<BoxCollider>().enabled = false;
		listener.spongeLock = Obj(Obj());
		listener.spongeLock.transform.parent.gameObject.AddComponent<BoxCollider>().enabled = false;
		// IABAndroid.key is static and outlives each test; clearing it lets BillingIsSetUpAndHeard
		// show that Store's Start passed the key to init.
		IABAndroid.key = null;
		Send(Add<Store>(), "Start");
		Send(listener, "OnEnable");
	}

	/// <summary>
	/// Reads an event's private backing delegate and calls it directly, reaching events the stub
	/// has no report method for; with no handler subscribed the field is null and the call throws,
	/// failing the test.
	/// </summary>
	static void Raise(string billingEvent, params object[] args)
	{
		FieldInfo handlers = typeof(IABAndroidManager).GetField(billingEvent, BindingFlags.Static | BindingFlags.NonPublic);
		((System.Delegate)handlers.GetValue(null)).DynamicInvoke(args);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void ChosenCharacterGoesToPlay(int character)
	{
		// With Gloaming owned, character 3 takes the play path just as character 2 does.
		GameIDs.Instance.Gloaming = true;
		game.selectedCharacter = character;
		Send(select, "OnClick");
		Assert.True(game.playPanel.activeSelf);
		for (int i = 0; i < 4; i++)
			Assert.Equal(i + 1 == character, characters[i].activeSelf);
		Assert.False(selectScreen.activeSelf);
		Assert.Contains("Ad: dialog ad shown", Log);
		Assert.Contains("Analytics: dialog ad served", Log);
	}

	[Theory]
	[InlineData(3, "gloaming")]
	[InlineData(4, "saba")]
	public void LockedCharacterIsAskedForAndStaysLocked(int character, string product)
	{
		game.selectedCharacter = character;
		Send(select, "OnClick");
		// Nothing is owned after the base constructor and the billing stub reports the request
		// failed; the listener is expected to log that failure with the product id, e.g. the saba
		// product for character 4.
		Assert.Contains("purchaseFailedEvent: " + Product + product, Log);
		Assert.False(GameIDs.Instance.Gloaming || GameIDs.Instance.Saba);
		Assert.True(listener.gloamingLock.activeSelf && listener.sabaLock.activeSelf);
		Assert.False(game.playPanel.activeSelf);
		Assert.True(selectScreen.activeSelf);
	}

	[Fact]
	public void BillingIsSetUpAndHeard()
	{
		Assert.Equal(GameIDs.ANDROID_INAPP_PURCHASE_KEY, IABAndroid.key);
		Raise("billingSupportedEvent", true);
		Raise("purchaseSignatureVerifiedEvent", "data", "sig");
		Raise("purchaseCancelledEvent", "c");
		Raise("purchaseRefundedEvent", "r");
		Raise("purchaseFailedEvent", "f");
		Raise("transactionRestoreFailedEvent", "e");
		Assert.Contains("billingSupportedEvent: True", Log);
		Assert.Contains("signedData: data, signature: sig", Log);
		Assert.Contains("purchaseCancelledEvent: c", Log);
		Assert.Contains("purchaseRefundedEvent: r", Log);
		Assert.Contains("purchaseFailedEvent: f", Log);
		Assert.Contains("transactionRestoreFailedEvent: e", Log);
	}

	[Fact]
	public void AfterDisableAReportedPurchaseChangesNothing()
	{
		Send(listener, "OnDisable");
		foreach (FieldInfo handlers in BillingEvents())
			Assert.Null(handlers.GetValue(null));
		IABAndroidManager.reportPurchaseSucceeded(Product + "all");
		Assert.False(GameIDs.Instance.All);
		Assert.True(listener.gloamingLock.activeSelf);
	}

	[Theory]
	[InlineData("all", "All Adsfree Gloaming Saba Broom Sponge", "Everything Purchase Successfull")]
	[InlineData("adsfree", "Adsfree", " Adsfree Game Successfull")]
	[InlineData("gloaming", "Gloaming", "Gloaming Purchase Successfull")]
	[InlineData("saba", "Saba", "Saba Purchase Successfull")]
	[InlineData("broom", "Broom", "Broom Purchase Successfull")]
	[InlineData("sponge", "Sponge", "Sponge Purchase Successfull")]
	[InlineData("unknown", "", null)]
	public void ReportedPurchaseUnlocks(string product, string owned, string alert)
	{
		IABAndroidManager.reportPurchaseSucceeded(Product + product);
		GameIDs ids = GameIDs.Instance;
		// Names the owned flags in a fixed order and trims the last space, e.g. only Gloaming
		// gives "Gloaming" and nothing gives "".
		string actual = (ids.All ? "All " : "") + (ids.Adsfree ? "Adsfree " : "") + (ids.Gloaming ? "Gloaming " : "")
			+ (ids.Saba ? "Saba " : "") + (ids.Broom ? "Broom " : "") + (ids.Sponge ? "Sponge " : "");
		Assert.Equal(owned, actual.Trim());
		// Each lock shows exactly when its item is not owned, and the broom and sponge buttons'
		// colliders turn on exactly when it is.
		Assert.Equal(!ids.Gloaming, listener.gloamingLock.activeSelf);
		Assert.Equal(!ids.Saba, listener.sabaLock.activeSelf);
		Assert.Equal(!ids.Broom, listener.broomLock.activeSelf);
		Assert.Equal(ids.Broom, listener.broomLock.transform.parent.GetComponent<BoxCollider>().enabled);
		Assert.Equal(!ids.Sponge, listener.spongeLock.activeSelf);
		Assert.Equal(ids.Sponge, listener.spongeLock.transform.parent.GetComponent<BoxCollider>().enabled);
		if (alert == null)
			Assert.DoesNotContain("Alert", Log);
		else
			Assert.Contains("Alert: " + alert, Log);
	}

	[Fact]
	public void RestoredPurchasesShowTheAlert()
	{
		IABAndroidManager.reportTransactionsRestored();
		Assert.Contains("Alert: Restore Purchase Successfull", Log);
	}

	[Fact]
	public void RateUsAsksWithYesAndNo()
	{
		Send(Add<RateUs>(), "OnClick");
		// StartsWith and EndsWith on the whole log mean the alert must be the only output.
		Assert.StartsWith("Alert: Do you like ", Log);
		Assert.EndsWith("? [Yes] [No]" + System.Environment.NewLine, Log);
	}
}
