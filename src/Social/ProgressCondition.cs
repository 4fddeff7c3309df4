namespace Social {
	/// <summary>
	/// Compares the progress a variable holds (a world's completed levels, say) with a target value.
	/// </summary>
	public class ProgressCondition : Condition {
		private string _varName;

		private float _target;

		private CompareOperator _comparison;

		public ProgressCondition(string varName, float target, CompareOperator comparison, bool flag, string id, SortOrder sortOrder) : base(id) {
			_varName = varName;
			_target = target;
			_comparison = comparison;
		}

		/// <summary>
		/// The share of the target reached, from 0 to 1; a met condition is 1.
		/// </summary>
		public override float progress {
			get {
				if (isCompleted || _target <= 0f) {
					return isCompleted ? 1f : 0f;
				}
				return UnityEngine.Mathf.Clamp01(VarManager.Instance.GetVarFloat(_varName) / _target);
			}
		}

		public override void Initialize(ProgressItem item) {
			base.Initialize(item);
			EventManager.Instance.AddEventListener(_varName, _HandleVarChange);
			_HandleVarChange(null);
		}

		private void _HandleVarChange(EventData e) {
			_Report(Compare(VarManager.Instance.GetVarFloat(_varName), _target, _comparison));
		}
	}
}
