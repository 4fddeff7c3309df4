/*
 * Counts shop items across all menu groups that are available, not seen and not bought, and shows
 * that count on the badge. Consumables and in-app-purchase selectables are left out. The count is
 * redone when any item's seen event fires, when MAX_COINS changes, and once at init.
 */
using System.Collections.Generic;

using Common;
using Social;

public class UIMenuNotificationIcon : UINotificationIcon {
	public UIMenuNotificationIcon () {}

	private List<BuyableShopItem> _buyableItems;

	protected override void _Init () {
		base._Init();

		this._buyableItems = new List<BuyableShopItem>();

		foreach (MenuGroup group in MenuManager.Instance.menuGroups) {
			foreach (BaseEntry item in group.menuItems) {
				if (item is BuyableShopItem) {
					this._buyableItems.Add(item as BuyableShopItem);
					// The event name is the item's varName plus the SEEN suffix; Cleanup removes
					// the same names.
					EventManager.Instance.AddEventListener((item as BuyableShopItem).varName + BuyableShopItem.SEEN, this._ItemSeen);
				}
			}
		}

		EventManager.Instance.AddEventListener(VariableName.MAX_COINS, this._ItemSeen);

		this._ItemSeen ();
	}

	public override void Cleanup ()
	{
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(VariableName.MAX_COINS, this._ItemSeen);
			
			foreach (BuyableShopItem item in this._buyableItems) {
				EventManager.Instance.RemoveEventListener(item.varName + BuyableShopItem.SEEN, this._ItemSeen);
			}
		}

		base.Cleanup ();
	}

	private void _ItemSeen (EventData msg = null) {
		int notSeen = 0;
		foreach (BuyableShopItem item in this._buyableItems) {
			// Consumables and in-app-purchase items are never counted.
			if (item is ConsumableShopItem || (item is SelectableShopItem && (item as SelectableShopItem).isInAppPurchaseItem)) {
				continue;
			}

			if (item.available && !item.seen && !item.bought) {
				notSeen++;
			}
		}
		this.count = notSeen;
	}
}
