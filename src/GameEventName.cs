using Social;

/// <summary>
/// The popup events PopupManager dispatches; data is the popup's id. Each name is its own value.
/// </summary>
public class GameEventName : EventData
{
	public const string OPEN = "OPEN";

	public const string CLOSE = "CLOSE";

	public const string CLOSED = "CLOSED";

	public bool closeOthers;

	public GameEventName(string type, string popupId, bool closeOthers) : base(type, popupId)
	{
		this.closeOthers = closeOthers;
	}
}
