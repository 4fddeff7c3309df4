// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager): billing is there
// but nothing is paid. The inventory holds no purchases and no product details, and every purchase
// fails. Each call is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string description;
	public string price;
	public long priceAmountMicros;
	public string priceCurrencyCode;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }

	internal static void InventoryQueried() { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }

	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
}

public static class GoogleIAB
{
	/// <summary>
	/// Here billingSupportedEvent fires inside init, before it returns, whereas the plug-in raises
	/// it later from the billing service; a listener added after init hears nothing.
	/// </summary>
	public static void init(string publicKey)
	{
		Debug.Log("[GoogleIAB] init: billing supported");
		GoogleIABManager.BillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("[GoogleIAB] queryInventory " + string.Join(",", skus) + ": nothing purchased");
		GoogleIABManager.InventoryQueried();
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[GoogleIAB] purchaseProduct " + sku + ": not paid");
		GoogleIABManager.PurchaseFailed("User cancelled");
	}
}
