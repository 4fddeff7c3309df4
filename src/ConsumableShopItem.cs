using Items;

/// <summary>
/// A consumable of the shop's menus (a ConsumableItem): bought with coins, one at a time; limit is
/// the most the player may hold.
/// </summary>
public class ConsumableShopItem : ConsumableItem
{
	public int limit;

	public ConsumableShopItem(string varName, int price, string id, int limit) : base(varName, price, id)
	{
		this.limit = limit;
	}

	/// <summary>
	/// Pays for one and adds it, with the consumable's effect; the buttons check the price and the
	/// limit first.
	/// </summary>
	public new void Buy()
	{
		EffectPurchase();
		NELogger.Log("Bought " + varName + ": " + VarManager.Instance.GetVar<int>(varName) + ", coins " + VarManager.Instance.GetVar<int>(VarKey.COINS));
	}
}
