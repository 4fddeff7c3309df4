/*
 * A persistent purchase that also adds increaserAddition to a saved int var, but only while the
 * product's own ownership flag is still false.
 */
namespace Social {
	public class IncrementingInAppPurchase : PersistentInAppPurchase {
		public IncrementingInAppPurchase(string productId, string increaserVarName, int increaserAddition, string description, string groupName) : base(productId, description, groupName) {
			this.increaserVarName = increaserVarName;
			this.increaserAddition = increaserAddition;

			SaveDataManager.Instance.RegisterVar(this.increaserVarName);
			SaveDataManager.Instance.RegisterSaveEvent(this.increaserVarName);
		}

		public string increaserVarName { get; private set; }

		public int increaserAddition { get; private set; }

		public override void EffectPurchase() {
			// Checked before base sets the flag, so restoring an owned product does not add again;
			// with the flag false, the var at 10 and an addition of 5, the var becomes 15 only
			// once.
			if (!VarManager.Instance.GetVar<bool>(productId)) {
				VarManager.Instance.AddToVar(increaserVarName, increaserAddition);
			}
			base.EffectPurchase();
		}
	} 
}
