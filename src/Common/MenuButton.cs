namespace Common
{
	/// <summary>
	/// A menu button, on the left or the right side.
	/// </summary>
	public class MenuButton : MenuPlaceholderItem
	{
		public MenuButton(string text, string id, ButtonAction action, bool left) : base(text, id)
		{
			this.action = action;
			this.left = left;
		}

		public ButtonAction action { get; private set; }

		public bool left { get; private set; }
	}
}
