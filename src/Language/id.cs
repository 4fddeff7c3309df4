namespace Language
{
	/// <summary>
	/// Ids of the dialogs' texts; each value is its own name.
	/// </summary>
	public class id
	{
		public const string ERROR1 = "ERROR1";
		public const string HINT27 = "HINT27";
		public const string MSG2 = "MSG2";
		public const string MSG3 = "MSG3";
		public const string MSG4 = "MSG4";
		public const string MSG5 = "MSG5";
	}
}
