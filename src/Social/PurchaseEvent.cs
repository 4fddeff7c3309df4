/*
 * Carries purchase lifecycle events through EventManager under static string names. The
 * four-argument form passes productId as the event data and keeps the currency code and price as
 * fields.
 */
namespace Social {
	public class PurchaseEvent : EventData {
		
		public PurchaseEvent(string name, object data = null) : base(name, data) { }

		/// <summary>
		/// Used by InAppPurchase.EffectPurchase with PURCHASE; price arrives as a string set by the
		/// purchasing service.
		/// </summary>
		public PurchaseEvent(string name, string currencyCode, string price, string productId) : base(name, productId) {
			this.currencyCode = currencyCode;
			this.price = price;
		}

		public string currencyCode;

		public string price;

		public static string PURCHASE = "PURCHASE";
		
		public static string PURCHASE_STARTED = "PURCHASE_STARTED";
		
		public static string PURCHASE_SUCCESS = "PURCHASE_SUCCESS";
		
		public static string PURCHASE_FAILED = "PURCHASE_FAILED";
		
		public static string PURCHASE_CANCELLED = "PURCHASE_CANCELLED";

		public static string RESTORE_PURCHASES_STARTED = "RESTORE_PURCHASES_STARTED";

		public static string RESTORE_PURCHASES_SUCCESS = "RESTORE_PURCHASES_SUCCESS";

		public static string RESTORE_PURCHASES_FAILED = "RESTORE_PURCHASES_FAILED";

		public static string UNDO_PURCHASE = "UNDO_PURCHASE";
	}
}
