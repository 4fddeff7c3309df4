/*
 * Builds the wardrobe group with masks, outfits and hats, in that order. Each section has a spacer
 * followed by the matching WardrobeManager collection, read through
 * Singleton<WardrobeManager>.Instance.
 */
using UnityEngine;
using Common;
using Services;
using Text;
using Tooling;

namespace App.Menus
{
	/*
	 * Builds the wardrobe menu with masks, outfits and hats
	 */
	public class WardrobeMenuCommand : ActionBase
	{
		public WardrobeMenuCommand() : base(null, null)
		{
		}

		public override void Execute()
		{
			MenuGroup menuGroup = new MenuGroup(StringTable.ItemsText(), -1);
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.MasksText(), StringTable.UpgradePurchaseText()));
			
			// var takes its type from masks, so outfits and hats must be assignable to the same
			// type for the later reassignments.
			var itemsList = Singleton<WardrobeManager>.Instance.masks;
			// Each loop casts its elements to its own item type, so a stray element of another
			// type throws.
			foreach (MaskItem menuElement in itemsList)
			{
				menuGroup.AddMenuItem(menuElement);
			}
			
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.GarmentsText(), StringTable.UpgradeIconText()));
			
			itemsList = Singleton<WardrobeManager>.Instance.outfits;
			foreach (OutfitItem menuElement in itemsList)
			{
				menuGroup.AddMenuItem(menuElement);
			}
			
			menuGroup.AddMenuItem(new MenuSpacer(StringTable.HeadItems(), StringTable.SectionText()));
			
			itemsList = Singleton<WardrobeManager>.Instance.hats;
			foreach (HatItem menuElement in itemsList)
			{
				menuGroup.AddMenuItem(menuElement);
			}
			
			MenuManager.Instance.AddMenuGroup(menuGroup);
		}
	}
}
