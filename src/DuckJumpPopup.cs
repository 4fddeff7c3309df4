/// <summary>
/// Ids of the scene's popups; each value is its own name.
/// </summary>
public class DuckJumpPopup
{
	public const string LANGUAGE = "LANGUAGE";
}
