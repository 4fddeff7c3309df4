/*
 * Registers a leaderboard score-report event for each of the five kingdoms and the hardcore world.
 * It skips all registration when leaderboards are off, or when the manager or its implementation
 * is missing. It reports Skipped only in the first case; otherwise it reports Result.
 */
using UnityEngine;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Registers the leaderboard score report events of every world
	 */
	public class ReportLeaderboardsCommand : ActionBase {
		public ReportLeaderboardsCommand() : base(null, null)
		{
		}

		public override void Execute ()
		{
			if (!SettingsManager.Instance.useLeaderboard)
			{
				_CommandDone(StringTable.Skipped(), null);
				return;
			}

			if (LeaderboardManager.exists && 
			    LeaderboardManager.Instance.leaderboardManagerImplementation != null)
			{
				RegisterReportScore(StringTable.Kingdom1Name());
				RegisterReportScore(StringTable.Kingdom2Name());
				RegisterReportScore(StringTable.Kingdom3Name());
				RegisterReportScore(StringTable.Kingdom4Name());
				RegisterReportScore(StringTable.Kingdom5Name());
				RegisterReportScore(StringTable.HardcoreWorldName());
			}
	
			_CommandDone(StringTable.Result(), null);
		}

		/// <summary>
		/// For a world id, both the event name and the third argument are the id followed by the
		/// Height string. The leaderboard id is the id followed by the settings base id, the same
		/// ids that SyncAllLeaderboardsCommand loads.
		/// </summary>
		private void RegisterReportScore(string _worldId)
		{
			LeaderboardManager.Instance.RegisterReportScoreEvent(_worldId + StringTable.Height(), _worldId + SettingsManager.Instance.worldHeightLeaderboardBaseId, _worldId + StringTable.Height());
		}
	}
}
