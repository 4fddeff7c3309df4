namespace Common
{
	/// <summary>
	/// A menu button, on the left or the right side.
	/// </summary>
	public class MenuButton : MenuPlaceholderItem
	{
		public MenuButton(string text, string id, ButtonAction action, bool left) : base(text, id)
		{
		}
	}
}
