/// <summary>
/// A costume of the figure shop: the item at iItemIndex of role iItemType. Its state is the int
/// variable sItemName: -1 locked, 0 for sale, 1 owned, 2 worn.
/// </summary>
public class FigureItem
{
	public string sItemName;

	/// <summary>
	/// The costume's own name: the worn costume's variable, its animation and the logs take it.
	/// </summary>
	public string sItemOriginalName;

	public int iItemType;

	public int iItemIndex;

	/// <summary>
	/// 0 gold, 1 gems, 2 real money (the App Store).
	/// </summary>
	public int iMoneyType;

	public int iPrice;

	/// <summary>
	/// The price of an item for sale; an owned one costs nothing to wear.
	/// </summary>
	public int GetPrice(int state)
	{
		return state == 0 ? iPrice : 0;
	}

	public string GetItemDesc()
	{
		return sItemOriginalName;
	}

	/// <summary>
	/// What unlocks a locked item: the text of its name.
	/// </summary>
	public string GetItemUnlockDesc()
	{
		return sItemOriginalName;
	}
}
