/// <summary>
/// Resource keys of the dialogs' prefabs; each value is its own name.
/// </summary>
public class ResourceConstants
{
	public const string NOTICE_PANEL = "NOTICE_PANEL";
	public const string TOP_RANKING_ITEM = "TOP_RANKING_ITEM";
}
