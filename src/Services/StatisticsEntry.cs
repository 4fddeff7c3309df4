using Social;

namespace Services {
	/// <summary>
	/// A line of the statistics menu: the variable it shows, its id names the renderer prefab.
	/// </summary>
	public class StatisticsEntry : BaseEntry {
		public StatisticsEntry(string varName, bool useLightBackground, bool highlight) : base(varName) {
			this.varName = varName;
			this.useLightBackground = useLightBackground;
			this.highlight = highlight;
		}

		public string varName { get; private set; }

		public bool useLightBackground { get; private set; }

		/// <summary>
		/// Set for ROOF_PLACED's count alone; read by nothing.
		/// </summary>
		public bool highlight { get; private set; }
	}
}
