/// <summary>
/// A buyable shop item with a single fixed price, which GetPrice returns regardless of the item's
/// state.
/// </summary>
[System.Serializable]
public class SingleBuyShopItem : BuyableShopItem
{
	public int costs;
	
	public SingleBuyShopItem(string varName, int costs, string id = "SingleBuyShopItem") : base(varName, id)
	{
		this.costs = costs;
	}
	
	public override int GetPrice()
	{
		return costs;
	}
}
