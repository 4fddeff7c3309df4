namespace Common
{
	/// <summary>
	/// A divider line of a menu; shop lists leave it out.
	/// </summary>
	public class DividerItem : MenuPlaceholderItem
	{
		public DividerItem(string text, string id) : base(text, id)
		{
		}

		/// <summary>
		/// The divider's text is the id of its language entry.
		/// </summary>
		public string languageID
		{
			get { return text; }
		}
	}
}
