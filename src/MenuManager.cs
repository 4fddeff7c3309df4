using System.Collections.Generic;
using Common;

/// <summary>
/// The menus built at start, in the order they were added.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
	private List<MenuGroup> _menuGroups = new List<MenuGroup>();

	public List<MenuGroup> menuGroups
	{
		get { return _menuGroups; }
	}

	public void AddMenuGroup(MenuGroup group)
	{
		_menuGroups.Add(group);
	}

	/// <summary>
	/// The first menu of that name, or null.
	/// </summary>
	public MenuGroup GetMenuByName(string menuName)
	{
		return _menuGroups.Find(group => group.menuName == menuName);
	}
}
