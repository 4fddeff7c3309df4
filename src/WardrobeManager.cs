using System.Collections;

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
}
