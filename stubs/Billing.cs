// Stand-in for the Android in-app billing plug-in and the device's store behind it, which answers unpaid:
// a purchase asked for is reported failed, and only a test's own call reports one that succeeded.
using System;

public static class IABAndroid
{
	public static string key;

	public static void init(string publicKey)
	{
		key = publicKey;
	}

	public static void purchaseProduct(string productId)
	{
		IABAndroidManager.reportPurchaseFailed(productId);
	}
}

public static class IABAndroidManager
{
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSignatureVerifiedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseCancelledEvent;
	public static event Action<string> purchaseRefundedEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action transactionsRestoredEvent;
	public static event Action<string> transactionRestoreFailedEvent;

	internal static void reportPurchaseFailed(string productId)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(productId);
	}

	// For a test's own call only: nothing in the game reports a purchase.
	public static void reportPurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}

	public static void reportTransactionsRestored()
	{
		if (transactionsRestoredEvent != null)
			transactionsRestoredEvent();
	}
}
