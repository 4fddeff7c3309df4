using System.Collections.Generic;
using Social;

namespace Services {
	/// <summary>
	/// A staff member of the shop, bought for its price; its conditions lock it until they are met.
	/// </summary>
	public class StaffItem : BuyableShopItem {
		private int _price;

		private ProgressItem _lock;

		public StaffItem(string varName, int price, string selectionVarName, object selectedValue, object unselectedValue, List<Condition> conditions, bool isInAppPurchaseItem) : base(varName, "StaffItem") {
			_price = price;
			if (conditions != null) {
				_lock = new ProgressItem(varName, true);
				foreach (Condition condition in conditions) {
					_lock.AddTarget(condition);
				}
			}
		}

		public override bool locked {
			get { return _lock != null && !_lock.isCompleted; }
		}

		public override int GetPrice() {
			return _price;
		}
	}
}
