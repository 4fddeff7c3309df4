using System.Collections.Generic;
using Social;

namespace Common
{
	/// <summary>
	/// A named menu and its entries, in the order they were added.
	/// </summary>
	public class MenuGroup
	{
		private List<BaseEntry> _menuItems = new List<BaseEntry>();

		public MenuGroup(string menuName, int size)
		{
			this.menuName = menuName;
		}

		public string menuName { get; private set; }

		public List<BaseEntry> menuItems
		{
			get { return _menuItems; }
		}

		public void AddMenuItem(BaseEntry item)
		{
			_menuItems.Add(item);
		}
	}
}
