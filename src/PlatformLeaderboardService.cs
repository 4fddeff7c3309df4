/*
 * Wraps Unity's Social API as a leaderboard service. Initialize starts the platform sign-in.
 * ReportScore sends a score and, once the platform confirms it, records that score per leaderboard
 * in _synchedScores, which GetLastSynchedScore reads back. LoadScores turns the platform's scores
 * into LeaderboardScore values before calling back.
 */
using System;
using System.Collections.Generic;
using Social;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The leaderboards of the platform's social service (Unity's Social API). The current user is null
/// until the player has signed in.
/// </summary>
public class PlatformLeaderboardService : MonoBehaviour, ILeaderboardService
{
	/// <summary>
	/// Written only from ReportScore's success callback, so a later confirmed score for the same
	/// leaderboard replaces the earlier one.
	/// </summary>
	private Dictionary<string, long> _synchedScores = new Dictionary<string, long>();

	public ILocalUser currentUser
	{
		get { return UnityEngine.Social.localUser.authenticated ? UnityEngine.Social.localUser : null; }
	}

	public void Initialize()
	{
		UnityEngine.Social.localUser.Authenticate(success => NELogger.Log("Leaderboard sign-in " + (success ? "succeeded" : "failed")));
	}

	public void RegisterLeaderboard(string leaderboardId)
	{
	}

	public void ReportScore(string leaderboardId, long score)
	{
		UnityEngine.Social.ReportScore(score, leaderboardId, success =>
		{
			if (success)
			{
				_synchedScores[leaderboardId] = score;
			}
		});
	}

	public int GetLastSynchedScore(string leaderboardId)
	{
		long score;
		// Gives 0 until a report for this leaderboard has been confirmed.
		return _synchedScores.TryGetValue(leaderboardId, out score) ? (int)score : 0;
	}

	public void LoadScores(string leaderboardId, Action<LeaderboardScore[]> resultCallback, UserScope userScope = UserScope.FriendsOnly, TimeScope timeScope = TimeScope.AllTime)
	{
		UnityEngine.Social.LoadScores(leaderboardId, scores =>
		{
			LeaderboardScore[] result = new LeaderboardScore[scores.Length];
			for (int i = 0; i < scores.Length; i++)
			{
				// Each platform score keeps its value, user id and formatted text, tagged with the
				// requested leaderboard id.
				result[i] = new LeaderboardScore { score = scores[i].value, leaderboardId = leaderboardId, userId = scores[i].userID, formattedScore = scores[i].formattedValue };
			}
			resultCallback(result);
		});
	}

	public void ShowLeaderboard(string leaderboardId)
	{
		UnityEngine.Social.ShowLeaderboardUI();
	}
}
