using System;
using Assets.Scripts.Dialog.Dialogue;
using UnityEngine;

/// <summary>
/// Buys an item with real money through the App Store's StoreKit manager; the callback gets the item
/// bought, or null when the purchase failed or was cancelled. A figure shop costume goes to the
/// figure shop's own manager, which reports to its FigureShopPanel itself.
/// </summary>
public static class PaymentService
{
	public static void buyGoods<T>(string goodsName, Action<T> callback, T item)
	{
		NELogger.Log("Buying " + goodsName + " from the App Store");
		if (item is FigureItem)
		{
			UnityEngine.Object.FindObjectOfType<Assets.Scripts.FigureShop.StoreKitManager>().purchaseProduct(item as FigureItem);
			return;
		}
		StoreKitManager manager = UnityEngine.Object.FindObjectOfType<StoreKitManager>();
		if (manager == null)
		{
			manager = new GameObject("StoreKitManager").AddComponent<StoreKitManager>();
		}
		StoreKitManager.PurchaseCallback handler = null;
		handler = bought =>
		{
			manager.OnPurchaseCallback -= handler;
			callback((T)(object)bought);
		};
		manager.OnPurchaseCallback += handler;
		manager.purchaseProduct(item as ShopItem2);
	}
}
