/*
 * Builds the power-ups shop group. The group holds a top spacer and shop item, an upgrades section
 * of seven fixed buttons, one button per non-instant power-up, a mana consumable, and an extras
 * section of three spacer and item pairs. Spacers take their texture name from a three-entry array
 * chosen by the cycling _IncStep counter. A left flag alternates after every button, so
 * consecutive buttons get opposite side values.
 */
using UnityEngine;
using Common;
using Items;
using Services;
using Social;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the power-ups shop menu
	 */
	public class PowerUpShopMenuCommand : ActionBase
	{
		/// <summary>
		/// Next index into the textures array; Execute resets it and only _IncStep advances it.
		/// </summary>
		private int _UpgradeStep = 0;
		
		public PowerUpShopMenuCommand() : base(null, null)
		{
		}

		/// <summary>
		/// Returns 0, 1, 2, 0, 1, ... on successive reads. With the field at 3, for example, it
		/// wraps to 0, returns 0 and leaves 1, so the index always stays within the three textures.
		/// </summary>
		private int _IncStep
		{
			get
			{
				_UpgradeStep = _UpgradeStep%3;
				return _UpgradeStep++;
			}
		}
		
		
		public override void Execute()
		{
			bool left = true;
			string[] textures = new string[]{StringTable.UpgradePurchaseText(), StringTable.UpgradeCoinText(), StringTable.UpgradeIconText()};
			// Resetting here makes each build start from the first texture, even when the command
			// runs again.
			_UpgradeStep = 0;
			MenuGroup upgradeMenuGroup = new MenuGroup(StringTable.PowerUpsText(), -1);
			
			// Spacer textures come from the reads at indices 0, 1, 2, 0 and 1, across the five
			// spacers in order.
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ShuffleTutorials(), textures[_IncStep]));
			upgradeMenuGroup.AddMenuItem(new ShopItem(StringTable.ShuffleTutorials(), StringTable.ShuffleTutorials()));
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ShuffleAll(), textures[_IncStep]));
			upgradeMenuGroup.AddMenuItem(new BaseEntry(StringTable.UpgradesMenuText()));
			
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.Height(), StringTable.UpgradeButtonLevel0(), null, left));
			left = !left;
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.UpgradeButton1(), StringTable.UpgradeButtonLevel0(), null, left));
			left = !left;
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.UpgradeButton2(), StringTable.UpgradeButtonLevel0(), null, left));
			left = !left;
			// Only this fourth button gets a ButtonAction; the other buttons pass null.
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.UpgradeButton3(), StringTable.UpgradeButtonLevel0(), new ButtonAction(), left));
			left = !left;
			upgradeMenuGroup.AddMenuItem(new VariableMenuButton(StringTable.UpgradeButton4(), StringTable.UpgradeButton4Variable(), StringTable.UpgradeButtonLevel0(), null, left));
			left = !left;
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.UpgradeButton5(), StringTable.UpgradeButtonLevel0(), null, left));
			left = !left;
			upgradeMenuGroup.AddMenuItem(new MenuButton(StringTable.UpgradeButton6(), StringTable.UpgradeButtonLevel0(), null, left));
			// After seven flips from true, left is false when the power-up buttons begin.
			left = !left;
			
			//Power Ups
			foreach (UiConstants powerUp in PowerUpManager.Instance.powerUps)
			{
				//Skip instant used powerups
				if (powerUp.instant)
				{
					// Skipping comes before the flip, so the left and right alternation continues
					// over shown buttons only.
					continue;
				}
				
				// The button id is the power-up id followed by the suffix string.
				upgradeMenuGroup.AddMenuItem(new MenuButton(powerUp.id + StringTable.PowerUpButtonSuffix(), StringTable.UpgradeButtonLevel0(), null, left));
				left = !left;
			}
			
			// The mana the power-ups and the undo spend, bought with coins.
			upgradeMenuGroup.AddMenuItem(new ConsumableShopItem(VariableDefinitions.mana, 500, "ConsumableShopItem", 3));
			
			upgradeMenuGroup.AddMenuItem(new BaseEntry(StringTable.ExtrasText()));
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ExtraItem1Text(), textures[_IncStep]));
			upgradeMenuGroup.AddMenuItem(new ShopItem(StringTable.ExtraItem1Text(), StringTable.ExtraItem1()));
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ExtraItem2Text(), textures[_IncStep]));
			upgradeMenuGroup.AddMenuItem(new ShopItem(StringTable.ExtraItem2(), StringTable.ExtraItem2()));
			upgradeMenuGroup.AddMenuItem(new MenuSpacer(StringTable.ExtraItem3(), textures[_IncStep]));
			upgradeMenuGroup.AddMenuItem(new ShopItem(StringTable.ExtraItem3(), StringTable.ExtraItem3()));
			
			MenuManager.Instance.AddMenuGroup(upgradeMenuGroup);
		}
	}
}
