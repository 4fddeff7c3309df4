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

		protected ProgressItem _item;

		public Condition(string id) : base(id) { }

		public event Action<Condition> targetCompleted;

		public event Action<Condition> targetFailed;

		public virtual bool isCompleted => _completed;

		public virtual float progress => _completed ? 1f : 0f;

		public virtual void Initialize(ProgressItem item) {
			_item = item;
		}

		protected void _TargetCompleted() {
			_completed = true;
			if (targetCompleted != null) {
				targetCompleted(this);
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
