using Social;

/// <summary>
/// A shop item that, once bought, can be equipped: the group variable holds the varName of the
/// equipped item of its group, starting with the default.
/// </summary>
public class SelectableShopItem : BuyableShopItem
{
	private int _price;

	public SelectableShopItem(string varName, int price, string groupVarName, string defaultValue, bool isInAppPurchaseItem = false) : base(varName, "SelectableShopItem")
	{
		_price = price;
		this.groupVarName = groupVarName;
		this.isInAppPurchaseItem = isInAppPurchaseItem;
		if (!VarManager.Instance.HasVar(groupVarName))
		{
			VarManager.Instance.RegisterVar(new VarEntry<string>(groupVarName, defaultValue));
		}
		SaveDataManager.Instance.RegisterVar(groupVarName);
		SaveDataManager.Instance.RegisterSaveEvent(groupVarName);
	}

	public string groupVarName { get; private set; }

	public bool isInAppPurchaseItem { get; private set; }

	public bool equipped
	{
		get { return VarManager.Instance.GetVar<string>(groupVarName) == varName; }
	}

	public override int GetPrice()
	{
		return _price;
	}
}
