/*
 * Counts the buyable items of one sub menu that the player can afford, and shows that number on
 * the badge. The sub menu name comes from the nearest parent UISubMenuButton. Consumables and
 * in-app-purchase selectables are left out.
 */
using Common;
using Social;
using System.Collections.Generic;

public class UISubMenuNotificationIcon : UINotificationIcon
{
	private List<BuyableShopItem> _buyableItems;

	protected override void _Init () {
		base._Init();

		// Needs a UISubMenuButton above this object and a menu group with the selected name.
		string selectedSubMenu = ObjectFinder.FindComponentInParent<UISubMenuButton>(this.gameObject, false).subMenu.selected; 
		
		MenuGroup subMenu = MenuManager.Instance.GetMenuByName(selectedSubMenu);
		
		this._buyableItems = new List<BuyableShopItem>();
		foreach (BaseEntry item in subMenu.menuItems) {
			if (item is BuyableShopItem) {
				this._buyableItems.Add(item as BuyableShopItem);
			}
		}

		EventManager.Instance.AddEventListener(VariableName.MAX_COINS, this._ItemSeen);
		
		this._ItemSeen ();
	}
	
	public override void Cleanup ()
	{
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(VariableName.MAX_COINS, this._ItemSeen);
		}

		base.Cleanup ();
	}
	
	private void _ItemSeen (EventData msg = null) {
		// The coin count is read fresh on every recount.
		int maxCoins = VarManager.Instance.GetVar<int>(VariableName.MAX_COINS);
		int affordable = 0;
		foreach (BuyableShopItem item in this._buyableItems) {
			if (item is ConsumableShopItem || (item is SelectableShopItem && (item as SelectableShopItem).isInAppPurchaseItem)) {
				continue;
			}
			
			// Counts unlocked items priced from 0 up to the coin count. With 500 coins, a price of
			// 500 counts and 501 does not. Only MAX_COINS changes trigger a recount.
			if (!item.locked && item.GetPrice () >= 0 && item.GetPrice() <= maxCoins) {
				affordable++;
			}
		}
		this.count = affordable;
	}
}
