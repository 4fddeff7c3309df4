/*
 * Shows this object only while at least one shop item is available, not seen and not bought,
 * leaving out consumables and in-app-purchase selectables. It checks the same items as the menu
 * badge. The check runs at start, on each item's seen event and on MAX_COINS changes.
 */
using System.Collections.Generic;
using UnityEngine;

using Common;
using Social;

public class UIMenuSunRays : MonoBehaviour {
	public UIMenuSunRays () {}

	private List<BuyableShopItem> _buyableItems;
	
	private void Start () {
		this._Init ();
	}

	private void OnDestroy () {
		this.Cleanup ();
	}
	
	protected void _Init () {
		this._buyableItems = new List<BuyableShopItem>();
		
		foreach (MenuGroup group in MenuManager.Instance.menuGroups) {
			foreach (BaseEntry item in group.menuItems) {
				if (item is BuyableShopItem) {
					this._buyableItems.Add(item as BuyableShopItem);
					EventManager.Instance.AddEventListener((item as BuyableShopItem).varName + BuyableShopItem.SEEN, this._ItemSeen);
				}
			}
		}
		
		EventManager.Instance.AddEventListener(VariableName.MAX_COINS, this._ItemSeen);
		
		this._ItemSeen ();
	}
	
	public void Cleanup () {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(VariableName.MAX_COINS, this._ItemSeen);
			
			foreach (BuyableShopItem item in this._buyableItems) {
				EventManager.Instance.RemoveEventListener(item.varName + BuyableShopItem.SEEN, this._ItemSeen);
			}
		}
	}
	
	private void _ItemSeen (EventData msg = null) {
		int notSeen = 0;
		foreach (BuyableShopItem item in this._buyableItems) {
			if (item is ConsumableShopItem || (item is SelectableShopItem && (item as SelectableShopItem).isInAppPurchaseItem)) {
				continue;
			}
			
			if (item.available && !item.seen && !item.bought) {
				notSeen++;
			}
		}

		// Listeners are removed only in OnDestroy, so while hidden the object still recounts and
		// turns itself back on when the count rises.
		this.gameObject.SetActive(notSeen > 0);
	}
}
