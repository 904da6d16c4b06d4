// Stands in for the Prime31 Google In-App Billing Android plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): it answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId { get; set; }
}

/// <summary>
/// Has only price here, unlike Prime31's class with productId, title and description; entries
/// follow the requested skus by position.
/// </summary>
public class GoogleSkuInfo
{
	public string price { get; set; }
}

#pragma warning disable 0067, 0414
public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void PurchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }
	internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	internal static void ConsumeSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void ConsumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
	internal static void ClearListeners()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
}
#pragma warning restore 0067, 0414

public class GoogleIAB
{
	// -1005 is the IAB helper's "user cancelled" response.
	const int UserCancelled = -1005;
	static readonly List<string> owned = new List<string>();
	static readonly Dictionary<string, string> prices = new Dictionary<string, string> {
		{ "stack", "$0.99" }, { "jar", "$4.99" }, { "basket", "$9.99" },
		{ "cart", "$19.99" }, { "chest", "$49.99" }, { "wagon", "$99.99" } };

	static void Log(string text) { Debug.Log("[billing] " + text); }

	/// <summary>
	/// Reports billing supported on the next frame whatever the key, without asking the store.
	/// </summary>
	public static void init(string publicKey)
	{
		Log("init: billing supported");
		EngineHost.Post(GoogleIABManager.BillingSupported);
	}

	/// <summary>
	/// Never opens the store: each purchase fails with the cancelled response; only TestRecordPaid
	/// makes an item owned.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		Log("purchaseProduct " + sku + ": not paid (user cancelled)");
		EngineHost.Post(() => GoogleIABManager.PurchaseFailed("User cancelled: no payment made for " + sku, UserCancelled));
	}

	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in owned)
			purchases.Add(new GooglePurchase { productId = sku });
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus) {
			string price;
			// Prices come from a fixed table by the sku's last dot-separated part, else $0.99, not
			// from the store.
			if (!prices.TryGetValue(sku.Substring(sku.LastIndexOf('.') + 1), out price)) price = "$0.99";
			infos.Add(new GoogleSkuInfo { price = price });
		}
		Log("queryInventory " + skus.Length + " skus: " + purchases.Count + " owned");
		EngineHost.Post(() => GoogleIABManager.QueryInventorySucceeded(purchases, infos));
	}

	public static void consumeProduct(string sku)
	{
		if (!owned.Remove(sku)) {
			Log("consumeProduct " + sku + ": not owned");
			EngineHost.Post(() => GoogleIABManager.ConsumeFailed("Item not owned: " + sku));
			return;
		}
		Log("consumeProduct " + sku + ": consumed");
		GooglePurchase purchase = new GooglePurchase { productId = sku };
		EngineHost.Post(() => GoogleIABManager.ConsumeSucceeded(purchase));
	}

	// Tests call this before a new game: no purchases owned and no listeners left from earlier games in this process.
	public static void Reset()
	{
		owned.Clear();
		GoogleIABManager.ClearListeners();
	}

	// Only tests call this: it records a paid purchase, as if the user had paid in the store.
	public static void TestRecordPaid(string sku)
	{
		owned.Add(sku);
		Log("TestRecordPaid " + sku + ": purchased");
		GooglePurchase purchase = new GooglePurchase { productId = sku };
		EngineHost.Post(() => GoogleIABManager.PurchaseSucceeded(purchase));
	}
}
