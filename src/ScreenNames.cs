/// <summary>
/// The scenes' names.
/// </summary>
public class ScreenNames
{
	public const string SCREEN_MAIN_MENU = "SCREEN_MAIN_MENU";
}
