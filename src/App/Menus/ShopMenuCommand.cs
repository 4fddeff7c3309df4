/*
 * Builds the gameplay shop group. The gameplay and hardcore spacers are always present. Everything
 * that sells through IAP is added only when useIAP is set: the packs spacer, the gameplay packs,
 * the Ice, Sky and Swift sections, and the hardcore shop item. Without IAP the group therefore
 * holds just two spacers.
 */
using UnityEngine;
using Common;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the shop menu with the in-app purchase packs
	 */
	public class ShopMenuCommand : ActionBase {
		public ShopMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			//Register menu groups
			var menuGroup = new MenuGroup(StringTable.GamePlayMenusText(), -1);
			if (SettingsManager.Instance.useIAP)
			{
				menuGroup.AddMenuItem(new MenuSpacer(StringTable.PacksText(), StringTable.PacksText()));
			}
			
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.GameplayText(), StringTable.SectionText()));
			
			if (SettingsManager.Instance.useIAP)
			{
				// Packs are looked up by the same string used as the section heading, so renaming
				// that string changes both.
				var packs = InAppPurchaseManager.Instance.GetInAppPurchasesByGroupName(StringTable.GameplayText());
				foreach (var pack in packs)
				{
					menuGroup.AddMenuItem(pack);
				}
			}
			
			// Each of these three sections adds its spacer and its packs together, so with IAP off
			// no empty heading appears.
			if (SettingsManager.Instance.useIAP)
			{
				menuGroup.AddMenuItem(new MenuSpacer(StringTable.IcePlayText(), StringTable.UpgradePurchaseText()));
				var packs = InAppPurchaseManager.Instance.GetInAppPurchasesByGroupName(StringTable.IcePlayText());
				foreach (var pack in packs)
				{
					menuGroup.AddMenuItem(pack);
				}
			}
			
			if (SettingsManager.Instance.useIAP)
			{
				menuGroup.AddMenuItem(new MenuSpacer(StringTable.SkyPlayText(), StringTable.AltSectionText()));
				var packs = InAppPurchaseManager.Instance.GetInAppPurchasesByGroupName(StringTable.SkyPlayText());
				foreach (var pack in packs)
				{
					menuGroup.AddMenuItem(pack);
				}
			}
			
			if (SettingsManager.Instance.useIAP)
			{
				menuGroup.AddMenuItem(new MenuSpacer(StringTable.SwiftPlayText(), StringTable.UpgradeCoinText()));
				var packs = InAppPurchaseManager.Instance.GetInAppPurchasesByGroupName(StringTable.SwiftPlayText());
				foreach (var pack in packs)
				{
					menuGroup.AddMenuItem(pack);
				}
			}
			
			// Added even without IAP; the hardcore item under it needs IAP.
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.HardcorePlayText(), StringTable.UpgradeIconText()));
			if (SettingsManager.Instance.useIAP)
			{
				menuGroup.AddMenuItem(new ShopItem(StringTable.HardcorePlayText(), StringTable.HardcorePlayText()));
			}
			
			
			MenuManager.Instance.AddMenuGroup(menuGroup);
		}
	}
}
