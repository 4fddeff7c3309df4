/*
 * Models a goal built from Condition targets: it is complete when every target is complete, and
 * its progress is the average of theirs. When a target completes and all targets are done,
 * Completed fires, and unless canRevertToFailed is set the item stops listening to every target.
 * Any target failure raises Failed.
 */
using System;
using System.Collections.Generic;

namespace Social {
	public class ProgressItem : BaseEntry {
		public ProgressItem(string id, bool canRevertToFailed = false) : base(id) {
			_targets = new List<Condition>();
			_canRevertToFailed = canRevertToFailed;
		}

		private bool _canRevertToFailed;

		private List<Condition> _targets;

		public event Action<ProgressItem> Completed;

		public event Action<ProgressItem> Failed;

		public bool isCompleted {
			get { return _GetIsCompleted(); }
			set { _SetIsCompleted(value); }
		}

		public float progress {
			get { return _GetProgress(); }
			set { _SetProgress(value); }
		}

		public bool canRevertToFailed => _canRevertToFailed;

		public Condition[] targets => _targets.ToArray();

		public void AddTarget(Condition target) {
			_AddTargetEventHandlers(target);
			_targets.Add(target);
			// Handlers are attached before Initialize, so a target that reports a result during
			// its own initialization is still heard.
			target.Initialize(this);
		}

		protected virtual void _AddTargetEventHandlers(Condition target) {
			target.targetCompleted += _HandleTargetCompleted;
			target.targetFailed += _HandleTargetFailed;
		}

		protected virtual void _RemoveTargetEventHandlers(Condition target) {
			target.targetCompleted -= _HandleTargetCompleted;
			target.targetFailed -= _HandleTargetFailed;
		}

		protected void _OnCompleted() {
			if (Completed != null) {
				Completed(this);
			}
		}

		protected void _HandleTargetCompleted(Condition target) {
			if (isCompleted) {
				// When revert is allowed the handlers stay attached, so Completed can fire again
				// on later completions.
				if (!_canRevertToFailed) {
					foreach (Condition t in _targets) {
						_RemoveTargetEventHandlers(t);
					}
				}
				_OnCompleted();
			}
		}

		protected void _HandleTargetFailed(Condition target) {
			if (Failed != null) {
				Failed(this);
			}
		}

		protected virtual bool _GetIsCompleted() {
			foreach (Condition target in _targets) {
				if (!target.isCompleted) {
					return false;
				}
			}
			return true;
		}

		protected virtual void _SetIsCompleted(bool value) { }

		protected virtual float _GetProgress() {
			float total = 0f;
			foreach (Condition target in _targets) {
				total += target.progress;
			}
			// For example, targets at 1.0 and 0.5 give 0.75; with no targets this is 0 divided by
			// 0, which gives NaN, while isCompleted is true.
			return total / _targets.Count;
		}

		protected virtual void _SetProgress(float value) { }
	}
}
