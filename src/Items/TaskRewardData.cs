namespace Items
{
	/// <summary>
	/// What a finished daily task gives.
	/// </summary>
	public class TaskRewardData
	{
		public int reward1PotionCount;
		public string reward2VarName;
		public int reward2Count;
		public int realSignCoinReward;
	}
}
