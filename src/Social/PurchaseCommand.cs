using System;
using Callbacks;
using Tooling;

#if UNITY_ANDROID
namespace Social {
	public class PurchaseCommand : ActionBase {
		public PurchaseCommand(string productId, int quantity, Action<bool> callback, ObjectCallback nextCommand = null, ObjectCallback failCommand = null) : base(nextCommand, failCommand) {
			_productId = productId;
			_quantity = quantity;
			_callback = callback;
		}
		
		private string _productId;

		private int _quantity;

		private Action<bool> _callback;
		
		private int _actualQuantity;

		public override void Execute() {
			GoogleIABManager.purchaseSucceededEvent += _HandlePurchaseSuccess;
			GoogleIABManager.purchaseFailedEvent += _HandlePurchaseFailed;
			_actualQuantity = 0;
			
			for (int i = 0; i < _quantity; i++) {
				GoogleIAB.purchaseProduct(_productId);
			}
		}

		private void _HandlePurchaseSuccess(GooglePurchase info) {
			if (info.productId != _productId) {
				return;
			}
			_actualQuantity++;
			if (_actualQuantity == _quantity) {
				_Complete(true);
			}
		}
		
		private void _HandlePurchaseFailed(string info) {
			_Complete(false);
		}
		
		private void _Complete(bool success) {
			GoogleIABManager.purchaseSucceededEvent -= _HandlePurchaseSuccess;
			GoogleIABManager.purchaseFailedEvent -= _HandlePurchaseFailed;
			
			if (success) {
				if (_callback != null) {
					_callback(true);
				}
				_CommandDone(CommandState.SUCCESS);
			} else {
				if (_callback != null) {
					_callback(false);
				}
				_CommandDone(CommandState.FAIL);
			}
		}
	}
}
#endif
