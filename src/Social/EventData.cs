namespace Social {
	/// <summary>
	/// An event as EventManager dispatches it: its type is the name listeners registered for.
	/// </summary>
	public class EventData {
		public string type;

		public object data;

		public EventData(string type, object data = null) {
			this.type = type;
			this.data = data;
		}
	}
}
