using Items;
using UnityEngine;

/// <summary>
/// The energy bar: its fill follows the energy's share of a full bar, and it shows the stage level
/// reached.
/// </summary>
public class EnergyProgressController : MonoBehaviour
{
	private const int FULL_WIDTH = 300;

	private ItemLevel _level;

	public void UpdateProgress(float progress, ItemLevel stageLevel)
	{
		GetComponent<UISprite>().width = Mathf.RoundToInt(FULL_WIDTH * Mathf.Clamp01(progress));
		if (stageLevel != _level)
		{
			NELogger.Log("Energy level " + stageLevel);
		}
		_level = stageLevel;
	}
}
