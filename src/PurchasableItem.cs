/// <summary>
/// An item of a purchase group bought with coins; each purchase adds one to its variable.
/// </summary>
public class PurchasableItem : BuyableShopItem
{
	private int _price;

	public int consumableAddition = 1;

	public PurchasableItem(string varName, string groupName, int price, string type, string id) : base(varName, id)
	{
		_price = price;
	}

	public override int GetPrice()
	{
		return _price;
	}

	public virtual void EffectPurchase()
	{
		_PreBuy();
		_Buy();
	}

	/// <summary>
	/// Each purchase adds one.
	/// </summary>
	protected override void _Buy()
	{
		VarManager.Instance.AddToVar(varName, 1);
	}
}
