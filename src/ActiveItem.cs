using Social;

/// <summary>
/// A menu entry that menus leave out while it is not active.
/// </summary>
public class ActiveItem : BaseEntry
{
	public ActiveItem(string id) : base(id)
	{
	}

	public bool isActive { get; set; } = true;
}
