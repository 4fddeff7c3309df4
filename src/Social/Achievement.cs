namespace Social {
	/// <summary>
	/// A mission: completed when all its targets are.
	/// </summary>
	public class Achievement : ProgressItem {
		public Achievement(string id) : base(id) { }

		public string GetName() {
			return LanguageManager.Instance.GetById(id);
		}
	}
}
