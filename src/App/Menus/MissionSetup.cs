using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/// <summary>
	/// Gives each kingdom its missions: the achievements of completing its first and its second
	/// level, kept under the world's id and the mission slot's suffix.
	/// </summary>
	public class MissionSetup : ActionBase
	{
		public MissionSetup() : base(null, null)
		{
		}

		public override void Execute()
		{
			string[] worlds = { StringTable.Kingdom1Name(), StringTable.Kingdom2Name(), StringTable.Kingdom3Name(), StringTable.Kingdom4Name(), StringTable.Kingdom5Name() };
			string[,] missions =
			{
				{ AchievementIds.COMPLETE_WORLD_1_1, AchievementIds.COMPLETE_WORLD_1_2 },
				{ AchievementIds.COMPLETE_WORLD_2_1, AchievementIds.COMPLETE_WORLD_2_2 },
				{ AchievementIds.COMPLETE_WORLD_3_1, AchievementIds.COMPLETE_WORLD_3_2 },
				{ AchievementIds.COMPLETE_WORLD_4_1, AchievementIds.COMPLETE_WORLD_4_2 },
				{ AchievementIds.COMPLETE_WORLD_5_1, AchievementIds.COMPLETE_WORLD_5_2 },
			};
			string[] slots = { StringTable.missionSuffixFirst(), StringTable.missionSuffixSecond() };
			for (int world = 0; world < worlds.Length; world++)
			{
				for (int level = 0; level < slots.Length; level++)
				{
					// Completed once the world's stored level count reaches the level.
					Achievement mission = new Achievement(missions[world, level]);
					mission.AddTarget(new ProgressCondition(worlds[world], level + 1, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE));
					MissionManager.Instance.RegisterMission(worlds[world] + slots[level], mission);
				}
			}
		}
	}
}
