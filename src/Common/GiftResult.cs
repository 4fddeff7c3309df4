namespace Common
{
	/// <summary>
	/// Return codes from the gift server. INVALID_CODE's value differs from its name, so compare
	/// against the constant.
	/// </summary>
	public class GiftResult
	{
		/// <summary>
		/// 正确
		/// </summary>
		public const string OK = "OK";
		/// <summary>
		/// 已经被领过了
		/// </summary>
		public const string RECEIVED = "Received";
		/// <summary>
		/// 渠道专属
		/// </summary>
		public const string CHANNEL_EXCLUSIVE = "ChannelExclusive";
		/// <summary>
		/// 无效礼包码
		/// </summary>
		public const string INVALID_CODE = "GiftError";
	}
}
