/*
 * Builds the character products group. Without IAP it holds only the character header. With IAP it
 * puts a packs spacer first, then adds up to three character products looked up by product id.
 */
using UnityEngine;
using System.Collections;
using Common;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the character products menu
	 */
	public class ProductShopMenuCommand : ActionBase {
		public ProductShopMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup shopMenuGroup = new MenuGroup(StringTable.CharacterMenu(), -1);
			if (SettingsManager.Instance.useIAP)
			{
				shopMenuGroup.AddMenuItem(new MenuSpacer(StringTable.PacksText(), StringTable.PacksText()));
			}
			shopMenuGroup.AddMenuItem(new MenuSpacer(StringTable.CharacterMenu(), StringTable.UpgradeIconText()));
			
			if (SettingsManager.Instance.useIAP)
			{
				ArrayList products = new ArrayList();
				products.Add(InAppPurchaseManager.Instance.GetInAppPurchaseByProductId(StringTable.BasePlayer()));
				products.Add(InAppPurchaseManager.Instance.GetInAppPurchaseByProductId(StringTable.PotatoPlayer()));
				products.Add(InAppPurchaseManager.Instance.GetInAppPurchaseByProductId(StringTable.WoodyPlayer()));
				// A lookup that returns null is skipped, so an unknown product id drops that entry
				// instead of adding a null item.
				foreach (InAppPurchase product in products)
				{
					if (product != null)
					{
						shopMenuGroup.AddMenuItem(product);
					}
				}
			}
			
			MenuManager.Instance.AddMenuGroup(shopMenuGroup);
		}
	}
}
