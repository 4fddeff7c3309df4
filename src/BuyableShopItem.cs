/// <summary>
/// A shop item bought with coins; bought is read from its variable, seen from its variable followed by
/// SEEN. Both are saved; an item that costs nothing counts as bought.
/// </summary>
public abstract class BuyableShopItem : ShopItem
{
	public const string SEEN = "SEEN";

	public BuyableShopItem(string varName, string id) : base(varName, id)
	{
		foreach (string saved in new[] { varName, varName + SEEN })
		{
			SaveDataManager.Instance.RegisterVar(saved);
			SaveDataManager.Instance.RegisterSaveEvent(saved);
		}
	}

	public abstract int GetPrice();

	public virtual bool bought
	{
		get { return GetPrice() == 0 || VarManager.Instance.GetVar<bool>(varName); }
	}

	public bool seen
	{
		get { return VarManager.Instance.GetVar<bool>(varName + SEEN); }
	}

	/// <summary>
	/// The player has the coins for it.
	/// </summary>
	public bool available
	{
		get { return GetPrice() >= 0 && GetPrice() <= VarManager.Instance.GetVar<int>(VarKey.COINS); }
	}

	public bool buyable
	{
		get { return available && !bought && !locked; }
	}

	/// <summary>
	/// Pays the price and the item takes effect.
	/// </summary>
	public void Buy()
	{
		int price = GetPrice();
		_PreBuy();
		_Buy();
		NELogger.Log("Bought " + varName + " for " + price + " coins, " + VarManager.Instance.GetVar<int>(VarKey.COINS) + " left");
	}

	/// <summary>
	/// Selected or deselected in the shop: the item is seen.
	/// </summary>
	public void Select()
	{
		if (!seen)
		{
			NELogger.Log("Shop item " + varName + " seen: price " + GetPrice() + ", " + VarManager.Instance.GetVar<int>(VarKey.COINS) + " coins");
			VarManager.Instance.SetVar<bool>(varName + SEEN, true);
		}
	}

	/// <summary>
	/// Pays the price, before the item takes effect.
	/// </summary>
	protected virtual void _PreBuy()
	{
		VarManager.Instance.AddToVar(VarKey.COINS, -GetPrice());
	}

	/// <summary>
	/// The item takes effect: it is bought.
	/// </summary>
	protected virtual void _Buy()
	{
		VarManager.Instance.SetVar<bool>(varName, true);
	}
}
