using System.Collections.Generic;
using Items;

/// <summary>
/// The power-ups.
/// </summary>
public class PowerUpManager : Singleton<PowerUpManager>
{
	private List<UiConstants> _powerUps = new List<UiConstants>();

	public List<UiConstants> powerUps
	{
		get { return _powerUps; }
	}
}
