using System.Collections.Generic;
using Social;
using Tasks;

/// <summary>
/// The missions given to the player, each under the variable it is kept by. A given mission that
/// completes is announced with LevelEvent.COMPLETED.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
	private Dictionary<string, Achievement> _missions = new Dictionary<string, Achievement>();

	/// <summary>
	/// One already completed is given as it is, unannounced.
	/// </summary>
	public void RegisterMission(string varName, Achievement mission)
	{
		_missions[varName] = mission;
		mission.Completed += _HandleMissionCompleted;
	}

	/// <summary>
	/// Null when no mission is given under that variable.
	/// </summary>
	public Achievement GetMissionByVarName(string varName)
	{
		Achievement mission;
		return _missions.TryGetValue(varName, out mission) ? mission : null;
	}

	/// <summary>
	/// True while a completed mission is still given, waiting to be finished.
	/// </summary>
	public bool hasMissionsToFinish
	{
		get
		{
			foreach (Achievement mission in _missions.Values)
			{
				if (mission.isCompleted)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// A finished mission is no longer given.
	/// </summary>
	public void FinishMission(Achievement mission)
	{
		foreach (string varName in new List<string>(_missions.Keys))
		{
			if (_missions[varName] == mission)
			{
				_missions.Remove(varName);
				NELogger.Log("Mission " + mission.id + " finished");
			}
		}
	}

	private void _HandleMissionCompleted(ProgressItem mission)
	{
		NELogger.Log("Mission " + mission.id + " completed");
		EventManager.Instance.DispatchEvent(new LevelEvent(LevelEvent.COMPLETED, mission));
	}
}
