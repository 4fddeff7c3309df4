[System.Serializable]
public class SingleBuyShopItem : BuyableShopItem
{
	public int costs;
	
	public SingleBuyShopItem(string varName, int costs, string attendantName = "SingleBuyShopItem") : base(varName, attendantName)
	{
		this.costs = costs;
	}
	
	public override int GetPrice()
	{
		return costs;
	}
}
