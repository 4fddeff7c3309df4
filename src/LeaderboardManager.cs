using System;
using System.Collections.Generic;
using Social;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The game's leaderboards through the platform's service: scores are reported when their report
/// events are dispatched, and loaded for the leaderboard screens.
/// </summary>
public class LeaderboardManager : Singleton<LeaderboardManager>
{
	public ILeaderboardService leaderboardManagerImplementation;

	private List<ReportScoreEventStruct> _reportScoreEvents = new List<ReportScoreEventStruct>();

	public ILocalUser currentUser
	{
		get { return leaderboardManagerImplementation.currentUser; }
	}

	/// <summary>
	/// When the event is dispatched, the score variable's value is reported to the leaderboard.
	/// </summary>
	public void RegisterReportScoreEvent(string eventName, string leaderboardId, string scoreVarName)
	{
		ReportScoreEventStruct reportEvent = new ReportScoreEventStruct { eventName = eventName, leaderBoardId = leaderboardId, scoreVarName = scoreVarName };
		_reportScoreEvents.Add(reportEvent);
		leaderboardManagerImplementation.RegisterLeaderboard(leaderboardId);
		EventManager.Instance.AddEventListener(eventName, _HandleReportScoreEvent);
	}

	public void ReportScore(string leaderboardId, long score)
	{
		leaderboardManagerImplementation.ReportScore(leaderboardId, score);
	}

	public int GetLastSynchedScore(string leaderboardId)
	{
		return leaderboardManagerImplementation.GetLastSynchedScore(leaderboardId);
	}

	public void LoadScores(string leaderboardId, Action<LeaderboardScore[]> resultCallback, UserScope userScope, TimeScope timeScope)
	{
		leaderboardManagerImplementation.LoadScores(leaderboardId, resultCallback, userScope, timeScope);
	}

	private void _HandleReportScoreEvent(EventData e)
	{
		foreach (ReportScoreEventStruct reportEvent in _reportScoreEvents.ToArray())
		{
			if (reportEvent.eventName == e.type)
			{
				ReportScore(reportEvent.leaderBoardId, (long)VarManager.Instance.GetVarFloat(reportEvent.scoreVarName));
			}
		}
	}
}
