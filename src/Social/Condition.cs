using System;

namespace Social {
	public enum CheckResult {
		NONE,
		SUCCESS,
		FAIL
	}

	/// <summary>
	/// One target of a ProgressItem: it is completed once it reports success and stays so until it
	/// reports failure.
	/// </summary>
	public abstract class Condition : BaseEntry {
		private bool _completed;

		public Condition(string id) : base(id) { }

		public event Action<Condition> targetCompleted;

		public event Action<Condition> targetFailed;

		public virtual bool isCompleted => _completed;

		public virtual float progress => _completed ? 1f : 0f;

		public virtual void Initialize(ProgressItem item) {
		}

		protected void _TargetCompleted() {
			_completed = true;
			if (targetCompleted != null) {
				targetCompleted(this);
			}
		}

		/// <summary>
		/// Numbers compare by value, anything else by its text.
		/// </summary>
		public static bool Compare(object value, object other, CompareOperator comparison) {
			int order;
			if (value is string || other is string || value is bool || other is bool) {
				order = string.CompareOrdinal(System.Convert.ToString(value), System.Convert.ToString(other));
			} else {
				order = System.Convert.ToDouble(value ?? 0).CompareTo(System.Convert.ToDouble(other ?? 0));
			}
			switch (comparison) {
			case CompareOperator.EQUAL: return order == 0;
			case CompareOperator.NOT_EQUAL: return order != 0;
			case CompareOperator.LESS_THAN: return order < 0;
			case CompareOperator.LESS_THAN_OR_EQUAL: return order <= 0;
			case CompareOperator.GREATER_THAN: return order > 0;
			default: return order >= 0;
			}
		}

		/// <summary>
		/// Reports success or failure, as the check came out.
		/// </summary>
		protected void _Report(bool success) {
			if (success) {
				_TargetCompleted();
			} else {
				_TargetFailed();
			}
		}

		protected void _TargetFailed() {
			_completed = false;
			if (targetFailed != null) {
				targetFailed(this);
			}
		}
	}
}
