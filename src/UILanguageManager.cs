/// <summary>
/// Language ids of the interface's own texts; each value is its own name.
/// </summary>
public class UILanguageManager
{
	public const string WORLD = "WORLD";
}
