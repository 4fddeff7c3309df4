namespace Utility
{
	/// <summary>
	/// Texts of the sign-in week; each value is its own name.
	/// </summary>
	public class SignConstants
	{
		public const string TODAY_TEXT = "TODAY_TEXT";
	}
}
