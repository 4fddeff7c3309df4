/*
 * Builds an items group that holds only a header spacer and registers it with MenuManager. The
 * group title and the spacer share the ItemsText string.
 */
using Common;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds a menu holding only its header
	 */
	public class SimpleMenuCommand : ActionBase
	{
		public SimpleMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup menuGroup = new MenuGroup(StringTable.ItemsText(), -1);
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.ItemsText(), StringTable.UpgradePurchaseText()));
			MenuManager.Instance.AddMenuGroup(menuGroup);
		}
	}
}
