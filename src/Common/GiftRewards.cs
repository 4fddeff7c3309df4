namespace Common
{
	/// <summary>
	/// What a redeemed gift code gives, one amount a reward type (see GiftType).
	/// </summary>
	public class GiftRewards
	{
		public int coin;
		public int diamond;
		public int brick_dash;
		public int more_score;
		public int more_energy;

		public void Clear()
		{
			coin = diamond = brick_dash = more_score = more_energy = 0;
		}
	}
}
