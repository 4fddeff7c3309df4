using System.Collections;
using Services;
using Text;

/// <summary>
/// The wardrobe's masks, outfits and hats.
/// </summary>
public class WardrobeManager : Singleton<WardrobeManager>
{
	private ArrayList _masks = new ArrayList();
	private ArrayList _outfits = new ArrayList();
	private ArrayList _hats = new ArrayList();

	public ArrayList masks
	{
		get { return _masks; }
	}

	public ArrayList outfits
	{
		get { return _outfits; }
	}

	public ArrayList hats
	{
		get { return _hats; }
	}

	/// <summary>
	/// The items each selection variable names (outfit BC, hat BD, mask BE), or null.
	/// </summary>
	public OutfitItem selectedOutfit
	{
		get { return _Selected(_outfits, StringTable.BC()) as OutfitItem; }
	}

	public HatItem selectedHat
	{
		get { return _Selected(_hats, StringTable.BD()) as HatItem; }
	}

	public MaskItem selectedMask
	{
		get { return _Selected(_masks, StringTable.BE()) as MaskItem; }
	}

	private ShopItem _Selected(ArrayList items, string selectionVarName)
	{
		string selected = VarManager.Instance.GetVar<string>(selectionVarName);
		foreach (ShopItem item in items)
		{
			if (item.varName == selected)
			{
				return item;
			}
		}
		return null;
	}
}
