using Social;

namespace Services {
	/// <summary>
	/// A tip to show while loading, when all its conditions are met.
	/// </summary>
	public class SuggestionTip : ProgressItem {
		public SuggestionTip(string id, Condition[] conditions) : base(id) {
			foreach (Condition condition in conditions) {
				AddTarget(condition);
			}
		}
	}
}
