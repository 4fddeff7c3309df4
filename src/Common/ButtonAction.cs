namespace Common
{
	/// <summary>
	/// What a menu button does when pressed.
	/// </summary>
	public class ButtonAction
	{
	}
}
