using Social;

/// <summary>
/// The popup events PopupManager dispatches, and the request to open one: OPEN's data is the popup's
/// id, CLOSE's and CLOSED's the name of the open copy. Each name is its own value.
/// </summary>
public class GameEventName : EventData
{
	public const string OPEN = "OPEN";

	public const string CLOSE = "CLOSE";

	public const string CLOSED = "CLOSED";

	public const string REQUEST_OPEN = "REQUEST_OPEN";

	public GameEventName(string type, string popupId, bool closeOthers) : base(type, popupId)
	{
	}
}
