/*
 * A condition that watches a bool var, using the var's name as the EventManager event name. It
 * completes or fails depending on whether the current value matches expectedValue under EQUAL or
 * NOT_EQUAL.
 */
namespace Social {
	public class VarFlagCondition : Condition {
		public VarFlagCondition(string varName, bool expectedValue, CompareOperator comparison = CompareOperator.EQUAL, string id = null) : base(id) {
			targetVarName = varName;
			this.expectedValue = expectedValue;
			this.comparison = comparison;
		}

		protected string targetVarName;

		protected bool expectedValue;

		protected CompareOperator comparison;

		public string varName => targetVarName;

		public override void Initialize(ProgressItem item) {
			base.Initialize(item);
			_InitializeVar();
			// Checks the current value at once, so a var already in the wanted state completes
			// during initialization.
			_HandleVarChange(null);
		}

		protected void _InitializeVar() {
			EventManager.Instance.AddEventListener(targetVarName, _HandleVarChange);
		}

		/// <summary>
		/// EQUAL succeeds on a match and fails otherwise, and NOT_EQUAL is the reverse; any other
		/// operator returns NONE, which reports nothing. For example, expected true, NOT_EQUAL and
		/// value false give SUCCESS.
		/// </summary>
		protected CheckResult _CheckValue(bool value) {
			if (value.Equals(expectedValue)) {
				if (comparison == CompareOperator.EQUAL) {
					return CheckResult.SUCCESS;
				}
				if (comparison == CompareOperator.NOT_EQUAL) {
					return CheckResult.FAIL;
				}
			} else {
				if (comparison == CompareOperator.EQUAL) {
					return CheckResult.FAIL;
				}
				if (comparison == CompareOperator.NOT_EQUAL) {
					return CheckResult.SUCCESS;
				}
			}
			return CheckResult.NONE;
		}

		protected void _HandleVarChange(EventData e) {
			bool currentValue = VarManager.Instance.GetVar<bool>(targetVarName);
			CheckResult result = _CheckValue(currentValue);
			if (result == CheckResult.SUCCESS) {
				_TargetCompleted();
			} else if (result == CheckResult.FAIL) {
				_TargetFailed();
			}
		}
	}
}
