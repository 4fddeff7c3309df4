/*
 * Language.id keeps the dialog text ids apart from the other classes named id, such as Item.id and
 * Product.id, so callers name it with its namespace.
 */
namespace Language
{
	/// <summary>
	/// Ids of the dialogs' texts; each value is its own name.
	/// </summary>
	public class id
	{
		/// <summary>
		/// These are const strings, so each caller compiles the value into itself; changing a value
		/// means rebuilding those callers.
		/// </summary>
		public const string ERROR1 = "ERROR1";
		public const string HINT27 = "HINT27";
		public const string HINT44 = "HINT44";
		public const string HINT45 = "HINT45";
		public const string HINT46 = "HINT46";
		public const string HINT47 = "HINT47";
		public const string HINT48 = "HINT48";
		public const string HINT49 = "HINT49";
		public const string HINT50 = "HINT50";
		public const string HINT51 = "HINT51";
		public const string HINT54 = "HINT54";
		public const string MSG2 = "MSG2";
		public const string MSG3 = "MSG3";
		public const string MSG4 = "MSG4";
		public const string MSG5 = "MSG5";
	}
}
