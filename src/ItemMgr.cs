using System.Collections.Generic;

/// <summary>
/// The store's items, one for each of Item.id.
/// </summary>
public class ItemMgr : Singleton<ItemMgr>
{
	private Dictionary<string, ShopItem2> _items;

	/// <summary>
	/// Null for a name the store doesn't sell.
	/// </summary>
	public ShopItem2 GetItemByItemName(string itemName)
	{
		if (_items == null)
		{
			_items = new Dictionary<string, ShopItem2>();
			foreach (string name in new[] { Item.id.LITTLE_COIN, Item.id.BIG_COIN, Item.id.BRICK_DASH, Item.id.MORE_ENERGY, Item.id.MORE_SCORE, Item.id.YUAN_BAO, Item.id.DIAMOND, Item.id.CONTINUE_DIAMOND, Item.id.DOUBLE_COIN, Item.id.GIFT_PACK })
			{
				_items[name] = new ShopItem2(name);
			}
		}
		ShopItem2 item;
		return _items.TryGetValue(itemName, out item) ? item : null;
	}
}
