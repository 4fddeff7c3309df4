using Social;

/// <summary>
/// An event named by its type whose data says what it is about, e.g. the PopupType of the dialog to
/// open.
/// </summary>
public class NamedEvent : EventData
{
	public NamedEvent(string type, object data) : base(type, data)
	{
	}
}
