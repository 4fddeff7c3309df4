namespace Social {
	/// <summary>
	/// A click on a menu entry; data is the entry's renderer.
	/// </summary>
	public class ClickEvent : EventData {
		public const string CLICK = "CLICK";

		public ClickEvent(string type, object data) : base(type, data) { }
	}
}
