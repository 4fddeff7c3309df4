using System.Collections.Generic;
using Social;

namespace Services {
	/// <summary>
	/// A staff member of the shop. Chosen, it sets its selection variable to the selected value (the
	/// unselected value when another is chosen); its conditions lock it until they are met.
	/// </summary>
	public class StaffItem : BuyableShopItem {
		private int _price;

		private ProgressItem _lock;

		public StaffItem(string varName, int price, string selectionVarName, object selectedValue, object unselectedValue, List<Condition> conditions, bool isInAppPurchaseItem) : base(varName, "StaffItem") {
			_price = price;
			this.selectionVarName = selectionVarName;
			this.selectedValue = selectedValue;
			this.unselectedValue = unselectedValue;
			this.isInAppPurchaseItem = isInAppPurchaseItem;
			if (conditions != null) {
				_lock = new ProgressItem(varName, true);
				foreach (Condition condition in conditions) {
					_lock.AddTarget(condition);
				}
			}
		}

		public string selectionVarName { get; private set; }

		public object selectedValue { get; private set; }

		public object unselectedValue { get; private set; }

		public bool isInAppPurchaseItem { get; private set; }

		public override bool locked {
			get { return _lock != null && !_lock.isCompleted; }
		}

		public override int GetPrice() {
			return _price;
		}
	}
}
