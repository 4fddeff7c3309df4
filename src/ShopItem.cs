using Social;

/// <summary>
/// An entry of a shop menu. Its id names the renderer prefab; varName is the variable it stands
/// for.
/// </summary>
public class ShopItem : BaseEntry
{
	public ShopItem(string varName, string id) : base(id)
	{
		this.varName = varName;
	}

	public string varName { get; private set; }

	public virtual bool locked
	{
		get { return false; }
	}

	public virtual string itemName
	{
		get { return LanguageManager.Instance.GetById(varName); }
	}

	public virtual string itemDescription
	{
		get { return string.Empty; }
	}
}
