using System.Collections.Generic;
using Social;

/// <summary>
/// The missions given to the player, each under the variable it is kept by.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
	private Dictionary<string, Achievement> _missions = new Dictionary<string, Achievement>();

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
		_missions.Remove(mission.id);
	}
}
