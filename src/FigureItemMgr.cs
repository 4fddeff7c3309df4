using Social;

/// <summary>
/// The figure shop's costumes, by role (DaDa, Mao, QiQi, Gao) and index. Each item's state variable
/// is registered and saved; the first item of each role is worn at start, DaDa's others are locked
/// until FigureShopPanel finds their conditions met, and the rest are for sale.
/// </summary>
public class FigureItemMgr : Singleton<FigureItemMgr>
{
	private static readonly string[] ROLES = { "DaDa", "Mao", "QiQi", "Gao" };

	private static readonly string[] MONEY_ITEM_NAMES = { ConstData.DadaBought, ConstData.MaoBought, ConstData.QiQiBought, ConstData.GaoBought };

	// Each role's items: money type (0 gold, 1 gems, 2 money) and price.
	private static readonly int[][] MONEY_TYPES = {
		new[] { 0, 0, 0, 0, 0, 0, 2, 0, 0 },
		new[] { 0, 0, 0, 0, 1, 2 },
		new[] { 0, 0, 0, 0, 0, 1, 2 },
		new[] { 0, 0, 0, 0, 1, 2 }
	};

	private static readonly int[][] PRICES = {
		new[] { 0, 100, 200, 300, 400, 500, 6, 700, 800 },
		new[] { 0, 100, 200, 300, 10, 6 },
		new[] { 0, 100, 200, 300, 400, 10, 6 },
		new[] { 0, 100, 200, 300, 10, 6 }
	};

	private FigureItem[][] _items;

	void Awake()
	{
		_items = new FigureItem[ROLES.Length][];
		for (int role = 0; role < ROLES.Length; role++)
		{
			_items[role] = new FigureItem[PRICES[role].Length];
			for (int index = 0; index < PRICES[role].Length; index++)
			{
				FigureItem item = new FigureItem();
				item.iItemType = role;
				item.iItemIndex = index;
				item.iMoneyType = MONEY_TYPES[role][index];
				item.iPrice = PRICES[role][index];
				item.sItemOriginalName = ROLES[role] + index;
				item.sItemName = item.iMoneyType == 2 ? MONEY_ITEM_NAMES[role] : item.sItemOriginalName + "Bought";
				int state = index == 0 ? 2 : role == 0 ? -1 : 0;
				VarManager.Instance.RegisterVar(new VarEntry<int>(item.sItemName, state));
				SaveDataManager.Instance.RegisterVar(item.sItemName);
				SaveDataManager.Instance.RegisterSaveEvent(item.sItemName);
				_items[role][index] = item;
			}
		}
	}

	public FigureItem GetItem(int role, int index)
	{
		return _items[role][index];
	}

	/// <summary>
	/// Null for a name no item has.
	/// </summary>
	public FigureItem GetItemByItemName(string itemName)
	{
		foreach (FigureItem[] roleItems in _items)
		{
			foreach (FigureItem item in roleItems)
			{
				if (item.sItemName == itemName)
				{
					return item;
				}
			}
		}
		return null;
	}
}
