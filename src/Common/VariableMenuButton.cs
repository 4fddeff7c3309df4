namespace Common
{
	/// <summary>
	/// A menu button tied to a variable.
	/// </summary>
	public class VariableMenuButton : MenuButton
	{
		public VariableMenuButton(string text, string varName, string id, ButtonAction action, bool left) : base(text, id, action, left)
		{
		}
	}
}
