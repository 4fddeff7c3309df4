namespace Common
{
	/// <summary>
	/// A section header of a menu.
	/// </summary>
	public class MenuSpacer : MenuPlaceholderItem
	{
		public MenuSpacer(string text, string id) : base(text, id)
		{
		}
	}
}
