/*
 * A persistent purchase that applies a list of var updates on first ownership: int values are
 * added to their var and bool values are assigned.
 */
namespace Social {
	public class MultiVarInAppPurchase : PersistentInAppPurchase {
		private VarValuePair[] _reqVarValues;

		public MultiVarInAppPurchase(string productId, string description, string groupName, VarValuePair[] varsToUpdate) : base(productId, description, groupName) {
			_reqVarValues = varsToUpdate;
		}

		public override void EffectPurchase() {
			if (!VarManager.Instance.GetVar<bool>(productId)) {
				for (int i = 0; i < _reqVarValues.Length; i++) {	
					// The boxed value's runtime type chooses the action; values of any other type
					// are ignored. This whole block is skipped once the ownership flag is true.
					System.Type varType = _reqVarValues[i].varValue.GetType();
					if (varType == typeof(int)) {
						VarManager.Instance.AddToVar(_reqVarValues[i].varName, (int)_reqVarValues[i].varValue);
					} else if (varType == typeof(bool)) {
						VarManager.Instance.SetVar(_reqVarValues[i].varName, (bool)_reqVarValues[i].varValue);
					}
				}
			}
			base.EffectPurchase();
		}
	}
}
