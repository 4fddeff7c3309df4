namespace Utility
{
	/// <summary>
	/// Texts the dialogs put before values; each value is its own name.
	/// </summary>
	public class StringConstants
	{
		public const string DIAMOND_PREFIX = "DIAMOND_PREFIX";
		public const string RANK_LOADING_TEXT = "RANK_LOADING_TEXT";
	}
}
