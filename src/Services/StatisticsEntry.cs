using Social;

namespace Services {
	/// <summary>
	/// A line of the statistics menu: the variable it shows. Every line is built from the one
	/// statistics row prefab.
	/// </summary>
	public class StatisticsEntry : BaseEntry {
		public StatisticsEntry(string varName, bool useLightBackground) : base(ResourceName.STATISTICS_ITEM) {
			this.varName = varName;
			this.useLightBackground = useLightBackground;
		}

		public string varName { get; private set; }

		public bool useLightBackground { get; private set; }

		/// <summary>
		/// The statistic's name in the current language: the text of its variable's name.
		/// </summary>
		public string GetName() {
			return LanguageManager.Instance.GetById(varName);
		}

		/// <summary>
		/// The statistic's value, 0 while it has none.
		/// </summary>
		public string GetDescription() {
			string value = VarManager.Instance.GetVarFloat(varName).ToString();
			NELogger.Log("Statistic " + GetName() + ": " + value);
			return value;
		}
	}
}
