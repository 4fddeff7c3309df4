namespace Item
{
	/// <summary>
	/// Names of the store's items; each value is its own name.
	/// </summary>
	public class id
	{
		public const string LITTLE_COIN = "LITTLE_COIN";
		public const string BIG_COIN = "BIG_COIN";
		public const string BRICK_DASH = "BRICK_DASH";
		public const string MORE_ENERGY = "MORE_ENERGY";
		public const string MORE_SCORE = "MORE_SCORE";
		public const string YUAN_BAO = "YUAN_BAO";
		public const string DIAMOND = "DIAMOND";
		public const string CONTINUE_DIAMOND = "CONTINUE_DIAMOND";
		public const string DOUBLE_COIN = "DOUBLE_COIN";
		public const string GIFT_PACK = "GIFT_PACK";
	}
}
