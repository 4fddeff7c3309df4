using System.Collections.Generic;
using Items;

/// <summary>
/// The tower's levels, in index order.
/// </summary>
public class TowerLevelManager : Singleton<TowerLevelManager>
{
	private List<TowerLevelData> _towerLevels = new List<TowerLevelData>();

	public List<TowerLevelData> towerLevels
	{
		get { return _towerLevels; }
	}

	public void AddTowerLevel(TowerLevelData towerLevel)
	{
		_towerLevels.Add(towerLevel);
	}
}
