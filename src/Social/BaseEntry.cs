namespace Social {
	/// <summary>
	/// Anything the game keeps by id: menu entries, levels, worlds, conditions.
	/// </summary>
	public class BaseEntry {
		public BaseEntry(string id) {
			this.id = id;
		}

		public string id { get; private set; }

		public override string ToString() {
			return GetType().Name + " " + id;
		}
	}
}
