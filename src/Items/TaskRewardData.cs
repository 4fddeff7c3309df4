using UnityEngine;

namespace Items
{
	/// <summary>
	/// What a finished daily task gives, and the sign-in week: signCoinReward holds the coins of
	/// each day by its number (1 for the first day), signRewardLevel is today's number.
	/// </summary>
	public class TaskRewardData
	{
		public int reward1PotionCount;
		public string reward2VarName;
		public string reward2SpriteName;
		public Vector2 reward2SpriteWH;
		public int reward2Count;
		public bool doingSignReward;
		public int signRewardLevel;
		public int[] signCoinReward;
		public int realSignCoinReward;
	}
}
