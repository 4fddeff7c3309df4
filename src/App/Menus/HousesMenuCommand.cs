/*
 * Builds the houses shop group: one header spacer followed by each house that HouseManager holds,
 * in list order. The finished group is registered with MenuManager.
 */
using UnityEngine;
using System.Collections;
using Common;
using Items;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the houses menu
	 */
	public class HousesMenuCommand : ActionBase {
		public HousesMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup shopMenuGroup = new MenuGroup(StringTable.ShopMenu(), -1);
			shopMenuGroup.AddMenuItem(new MenuSpacer(StringTable.PlayerText(), StringTable.SectionText()));
			
			ArrayList menuElements = HouseManager.Instance.houses;
			// Each ArrayList element is cast to HouseItem, so a different element type throws. An
			// empty list leaves only the header.
			foreach (HouseItem menuElement in menuElements)
			{
				shopMenuGroup.AddMenuItem(menuElement);
			}
			
			MenuManager.Instance.AddMenuGroup(shopMenuGroup);
		}
	}
}
