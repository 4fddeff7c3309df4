namespace Common
{
	/// <summary>
	/// An option line of a menu.
	/// </summary>
	public class MenuOption : MenuPlaceholderItem
	{
		public MenuOption(string text, string id) : base(text, id)
		{
		}
	}
}
