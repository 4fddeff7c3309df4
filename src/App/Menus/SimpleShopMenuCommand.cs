/*
 * Builds the sound effects group: a header spacer and a single shop item whose two arguments are
 * both the Sounds string. The group is then registered with MenuManager.
 */
using UnityEngine;
using Common;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the sound effects menu
	 */
	public class SimpleShopMenuCommand : ActionBase
	{
		public SimpleShopMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup sfxMenuGroup = new MenuGroup(StringTable.SoundEffectsMenu(), -1);
			sfxMenuGroup.AddMenuItem(new MenuSpacer(StringTable.SoundEffectsMenu(), StringTable.UpgradeIconText()));
			sfxMenuGroup.AddMenuItem(new ShopItem(StringTable.Sounds(), StringTable.Sounds()));
			MenuManager.Instance.AddMenuGroup(sfxMenuGroup);
		}
	}
}
