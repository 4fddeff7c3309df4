/*
 * Brings one leaderboard in line with the local highscore. Execute asks LeaderboardManager for the
 * friends-scope, all-time scores and passes OnSynchScore as the callback; it reports done right
 * after making that request. The callback reports the local score only when it differs from the
 * last synched value and beats the user's listed score, or when the user has no listed score.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Callbacks;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Synchronizes a leaderboard score with the local highscore
	 */
	public class SyncLeaderboardCommand : ActionBase
	{
		/// <summary>
		/// Leaderboard to load and report to.
		/// </summary>
		private string _leaderboardId;
		/// <summary>
		/// Name of the VarManager float variable that holds the local score.
		/// </summary>
		private string _scoreVariable;
		
		/// <summary>
		/// Both callbacks are optional and default to null.
		/// </summary>
		public SyncLeaderboardCommand(string _leaderboardId, string _scoreVariable, ObjectCallback _futureResolver = null, ObjectCallback _futureRejected = null)
			:base(_futureResolver, _futureRejected)
		{
			this._leaderboardId = _leaderboardId;
			this._scoreVariable = _scoreVariable;
		}
		
		public override void Execute ()
		{
			if (!SettingsManager.Instance.useLeaderboard)
			{
				_CommandDone(StringTable.Skipped(), null);
				return;
			}	
			
			// When the manager or its implementation is missing, no load happens but Result is
			// still reported.
			if (LeaderboardManager.exists && 
			    LeaderboardManager.Instance.leaderboardManagerImplementation != null)
			{
				NELogger.Log(StringTable.LoadLeaderboardSynching()+_leaderboardId);
				LeaderboardManager.Instance.LoadScores(_leaderboardId, OnSynchScore, UserScope.FriendsOnly, TimeScope.AllTime);
			}
			
			_CommandDone(StringTable.Result(), null);
		}
		
		private void OnSynchScore(LeaderboardScore[] scores)
		{
			NELogger.Log(StringTable.LoadLeaderboardScoresReceived() + _leaderboardId);
			
			NELogger.Log(StringTable.LoadLeaderboardCurrentUser() + LeaderboardManager.Instance.currentUser);
			// With no current user, the callback does nothing.
			if (LeaderboardManager.Instance.currentUser != null)
			{
				int lastKnownScore = LeaderboardManager.Instance.GetLastSynchedScore(_leaderboardId);
				
				//Get local highscore
				int localCurrentScore = (int)VarManager.Instance.GetVar<float>(_scoreVariable);
				
				// Equal scores stop here, and no lookup or report is made.
				if (lastKnownScore != localCurrentScore)
				{
					NELogger.Log(StringTable.LoadLeaderboardUpdatingScore() + _leaderboardId + StringTable.LoadLeaderboardScore());
					string currentId = LeaderboardManager.Instance.currentUser.id;
					
					// A null score array ends the callback without reporting.
					if (scores != null)
					{
						foreach (LeaderboardScore score in scores)
						{
							if (score.userId == currentId)
							{
								// For example, with a listed 900 and a local 1200, it reports
								// 1200; with a listed 1500 it keeps 1500 and reports nothing.
								if (score.score < localCurrentScore)
								{
									NELogger.Log(StringTable.LoadLeaderboardReplacingScore()+score.score+StringTable.LoadLeaderboardWith()+localCurrentScore+StringTable.LoadLeaderboardScoreFinished());
									LeaderboardManager.Instance.ReportScore(_leaderboardId, localCurrentScore);												
								}
								// Once the user's entry is found, the callback returns whether or
								// not it reported.
								return;
							}
						}
						// Reached only when no entry in the loaded scores belongs to the current
						// user.
						NELogger.Log(StringTable.LoadLeaderboardSettingScore()+localCurrentScore+StringTable.LoadLeaderboardScoreFinished());
						LeaderboardManager.Instance.ReportScore(_leaderboardId, localCurrentScore);				
					}
				}
			}
		}
	}
}
