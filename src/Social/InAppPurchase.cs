/*
 * Represents a shop item bound to a store product id. MakePurchase raises Purchase so that a
 * purchasing service buys it, and EffectPurchase broadcasts a PURCHASE event with its currency and
 * price once it has been bought. Availability and enablement come from the InAppPurchaseManager
 * singleton, and subclasses override these hooks.
 */
using System;
using Tasks;

namespace Social {
	public class InAppPurchase : ShopItem {
		public string title;

		public string description;

		public string price;

		public string currencySymbol;

		public string currencyCode;

		public string formattedPrice;

		public InAppPurchase(string productId, string title, string description, string groupName = null) : base(title, description) {
			this.productId = productId;
			this.groupName = groupName;
			
			// Registers a per-product bool var named productId plus "_MANUAL_RESTORE", starting
			// false.
			VarManager.Instance.RegisterVar(new VarEntry<bool>(productId + "_MANUAL_RESTORE", false));
		}
		
		public event Action<string> Purchase;

		public string productId { get; private set; }

		public string groupName { get; private set; }
		
		public bool isAvailable => _GetIsAvailable();

		public bool isEnabled => _GetIsEnabled();

		public void MakePurchase() {
			if (Purchase != null) {
				Purchase(productId);
			}
		}

		public virtual void EffectPurchase() {
			// Turns the analytics tracking var on at the first purchase; later purchases leave it
			// true.
			if (!VarManager.Instance.GetVar<bool>(Constants.TRACK_ANALYTICS_VAR_NAME)) {
				VarManager.Instance.SetVar(Constants.TRACK_ANALYTICS_VAR_NAME, true);
			}
			
			EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.PURCHASE, currencyCode, price, productId));
		}
		
		public virtual void UndoPurchase() { }

		protected virtual bool _GetIsAvailable() {
			return InAppPurchaseManager.exists && InAppPurchaseManager.Instance.isAvailable;
		}

		protected virtual bool _GetIsEnabled() {
			return InAppPurchaseManager.exists && InAppPurchaseManager.Instance.isEnabled;
		}
	} 
}
