/// <summary>
/// Ids of the world level-up popups; each value is its own name.
/// </summary>
public class PopupKey
{
	public const string ALL_VALIDATED = "ALL_VALIDATED";
	public const string NEXT_WORLD = "NEXT_WORLD";
	public const string VICTORY = "VICTORY";
}
