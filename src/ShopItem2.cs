/// <summary>
/// An item of the store, bought with real money through the App Store.
/// </summary>
public class ShopItem2
{
	public string sItemName;

	public ShopItem2(string itemName)
	{
		sItemName = itemName;
	}
}
