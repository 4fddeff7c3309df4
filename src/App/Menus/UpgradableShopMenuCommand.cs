/*
 * Builds the upgrades shop group with two sections. The first holds starting coins and boulders;
 * the second is the scoring section with four items. Starting coins is the only item with a
 * requirement, a VarFlagCondition that the named flag equals true. It also has six ascending
 * values, where every other item has three, and it uses its own string as the last argument
 * instead of the coin icon text.
 */
using UnityEngine;
using Common;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the upgrades shop menu
	 */
	public class UpgradableShopMenuCommand : ActionBase
	{
		public UpgradableShopMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup upgradeMenuGroup = new MenuGroup(StringTable.UpgradesMenu(), -1);
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.UpgradesHeaderText(), StringTable.UpgradeIconText()));
			
			//Starting coins
			var startingCoinsRequirements = new System.Collections.Generic.List<Condition>();
			// The list holds a single condition; items given null have no requirements.
			startingCoinsRequirements.Add(new VarFlagCondition(StringTable.StartingCoinsRequirement(), true, CompareOperator.EQUAL, null));
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.StartingCoins(), new int[]{1000, 2500, 5000, 10000, 15000, 20000}, startingCoinsRequirements, StringTable.StartingCoins()));
			//Boulders
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.Boulder(), new int[]{1000, 5000, 10000}, null, StringTable.CoinIconText()));
			
			// Everything below this spacer belongs to the scoring section.
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ScoringText(), StringTable.UpgradePurchaseText()));
			
			//Scoring
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.BucketOfBags(), new int[]{1750, 4500, 10000}, null, StringTable.CoinIconText()));
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.MontageOfMoney(), new int[]{2000, 5500, 12500}, null, StringTable.CoinIconText()));				
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.ChestOfCheddar(), new int[]{2200, 6500, 15000}, null, StringTable.CoinIconText()));				
			upgradeMenuGroup.AddMenuItem(new UpgradableShopItem(StringTable.GalleonOfGold(), new int[]{2500, 7500, 16500}, null, StringTable.CoinIconText()));				
			
			MenuManager.Instance.AddMenuGroup(upgradeMenuGroup);
		}
	}
}
