/*
 * Syncs the six world height leaderboards with their local score variables. Each leaderboard id is
 * a world name followed by the settings base id, and each is paired with one variable. The six
 * syncs run one after another. Each inner command checks useLeaderboard again, so the early return
 * here only saves creating them.
 */
using UnityEngine;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Synchronizes all the leaderboard scores of the game
	 */
	public class SyncAllLeaderboardsCommand : ActionBase
	{
		public SyncAllLeaderboardsCommand() : base(null, null)
		{
		}

		public override void Execute()
		{		
			if (!SettingsManager.Instance.useLeaderboard)
			{
				_CommandDone(StringTable.Skipped(), null);
				return;
			}
			
			//Load all the scores
			(new SyncLeaderboardCommand(StringTable.Kingdom1Name() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.PowerBarVariable())).Execute();
			(new SyncLeaderboardCommand(StringTable.Kingdom2Name() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.GoldieScoreVariable())).Execute();
			(new SyncLeaderboardCommand(StringTable.Kingdom3Name() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.KingRichyVariable())).Execute();
			(new SyncLeaderboardCommand(StringTable.Kingdom4Name() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.SwiftHopsPowerBarVariable())).Execute();
			(new SyncLeaderboardCommand(StringTable.Kingdom5Name() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.KingKrusevelPowerBarVariable())).Execute();
			(new SyncLeaderboardCommand(StringTable.HardcoreWorldName() + SettingsManager.Instance.worldHeightLeaderboardBaseId, StringTable.HardcoreHeightVariable())).Execute();
			
			// Called as soon as the six Execute calls return, with no further wait on their
			// OnSynchScore callbacks.
			_CommandDone(StringTable.Result(), null);
		}
	}
}
