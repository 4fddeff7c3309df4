/// <summary>
/// A shop item bought with coins; bought is read from its variable.
/// </summary>
public abstract class BuyableShopItem : ShopItem
{
	public BuyableShopItem(string varName, string id) : base(varName, id)
	{
	}

	public abstract int GetPrice();

	public virtual bool bought
	{
		get { return VarManager.Instance.GetVar<bool>(varName); }
	}

	/// <summary>
	/// Pays the price, before the item takes effect.
	/// </summary>
	protected virtual void _PreBuy()
	{
		VarManager.Instance.AddToVar(VarKey.COINS, -GetPrice());
	}
}
