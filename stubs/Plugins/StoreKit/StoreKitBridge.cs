// Stand-in for the StoreKit bridge to Apple's App Store: there is no App Store on this device, so it
// can make no payments and nothing is ever bought. Each call is logged.
using UnityEngine;

public static class StoreKitBridge
{
	public static void requestProductData(string productIdentifier)
	{
		Debug.Log("[StoreKit] requestProductData " + productIdentifier + ": no App Store");
	}

	public static bool canMakePayments()
	{
		Debug.Log("[StoreKit] canMakePayments: no");
		return false;
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		Debug.Log("[StoreKit] purchaseProduct " + productIdentifier + " x" + quantity + ": no App Store, nothing bought");
	}
}
