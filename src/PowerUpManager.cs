using System.Collections.Generic;
using Items;
using Text;

/// <summary>
/// The power-ups, by the names the game counts their uses by: those with a button resource, then
/// the instant ones.
/// </summary>
public class PowerUpManager : Singleton<PowerUpManager>
{
	private List<UiConstants> _powerUps = new List<UiConstants>();

	void Awake()
	{
		foreach (string id in new[] { StringTable.az(), StringTable.BB(), StringTable.BA(), StringTable.Ba() })
		{
			_powerUps.Add(new UiConstants(id, false));
		}
		foreach (string id in new[] { StringTable.kN(), StringTable.kn(), StringTable.kO() })
		{
			_powerUps.Add(new UiConstants(id, true));
		}
	}

	public List<UiConstants> powerUps
	{
		get { return _powerUps; }
	}

	/// <summary>
	/// Null when no power-up has that id.
	/// </summary>
	public UiConstants GetPowerUpById(string id)
	{
		return _powerUps.Find(p => p.id == id);
	}
}
