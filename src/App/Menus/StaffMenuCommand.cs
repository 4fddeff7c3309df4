/*
 * Builds the staff group with a golden tier and a silver tier. Each tier gets a header spacer
 * followed by the staff items stored under that tier's name in StaffManager.staffGroups.
 */
using UnityEngine;
using System.Collections;
using Common;
using Services;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the staff menu
	 */
	public class StaffMenuCommand : ActionBase
	{
		public StaffMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup staffMenuGroup = new MenuGroup(StringTable.StaffMenu(), -1);
			staffMenuGroup.AddMenuItem(new MenuSpacer(StringTable.Golden(), StringTable.UpgradePurchaseText()));
			
			// The as cast gives null when the stored value is not an ArrayList; the null check
			// then leaves that tier with only its header.
			var itemsList = StaffManager.Instance.staffGroups[StringTable.Golden()] as ArrayList;
			if (itemsList != null)
			{
				foreach (StaffItem staffMember in itemsList)
				{
					staffMenuGroup.AddMenuItem(staffMember);
				}
			}
			
			staffMenuGroup.AddMenuItem(new MenuSpacer(StringTable.SilverText(), StringTable.SectionText()));
			// The silver header is added even when its list turns out null.
			itemsList = StaffManager.Instance.staffGroups[StringTable.SilverText()] as ArrayList;
			if (itemsList != null)
			{
				foreach (StaffItem staffMember in itemsList)
				{
					staffMenuGroup.AddMenuItem(staffMember);
				}
			}
			
			MenuManager.Instance.AddMenuGroup(staffMenuGroup);
		}
	}
}
