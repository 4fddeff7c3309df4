/*
 * Compares two variables' current values and reports success or failure to the base class:
 * Initialize listens for changes under both names and checks once.
 */
namespace Social {
	/// <summary>
	/// Compares the values of two variables, checked again whenever either changes.
	/// </summary>
	public class VarVsVarCondition : Condition {
		private string _varName;

		private string _otherVarName;

		private CompareOperator _comparison;

		public VarVsVarCondition(string varName, string otherVarName, CompareOperator comparison = CompareOperator.EQUAL, string id = null) : base(id) {
			_varName = varName;
			_otherVarName = otherVarName;
			_comparison = comparison;
		}

		public override void Initialize(ProgressItem item) {
			base.Initialize(item);
			EventManager.Instance.AddEventListener(_varName, _HandleVarChange);
			EventManager.Instance.AddEventListener(_otherVarName, _HandleVarChange);
			_HandleVarChange(null);
		}

		private void _HandleVarChange(EventData e) {
			// A string or bool on either side compares as text, so 10 against "9" counts as less.
			_Report(Compare(VarManager.Instance.GetVarGeneric(_varName), VarManager.Instance.GetVarGeneric(_otherVarName), _comparison));
		}
	}
}
