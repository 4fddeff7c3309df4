using Common;

/// <summary>
/// A world card's diploma; its seal shows once the world's final level is completed.
/// </summary>
public class DiplomaRenderer : MenuItemRenderer
{
	public bool sealVisible
	{
		get
		{
			MenuWorldItem item = _menuItem as MenuWorldItem;
			return item != null && WorldManager.Instance.GetWorldByName(item.worldId).finalLevelCompleted;
		}
	}
}
