/*
 * Ties a purchase to a saved bool var named after its product id, set true on purchase and false
 * on undo, so an owned product reports itself unavailable. The product id is also passed to the
 * base as the title.
 */
namespace Social {
	public class PersistentInAppPurchase : InAppPurchase {
		public PersistentInAppPurchase(string productId, string description, string groupName) : base(productId, productId, description, groupName) {
			VarManager.Instance.RegisterVar(new VarEntry<bool>(productId, false));
			SaveDataManager.Instance.RegisterVar(productId);
			SaveDataManager.Instance.RegisterSaveEvent(productId);
		}

		public override void EffectPurchase() {
			VarManager.Instance.SetVar(productId, true);
			base.EffectPurchase();
		}

		public override void UndoPurchase() {
			VarManager.Instance.SetVar(productId, false);
			base.UndoPurchase();
		}

		protected override bool _GetIsAvailable() {
			return !VarManager.Instance.GetVar<bool>(productId) && base._GetIsAvailable();
		}
	} 
}
