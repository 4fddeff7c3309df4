namespace Tasks {
	/// <summary>
	/// Events of the companion's cast effects; each name is its own value.
	/// </summary>
	public class CastEffectEvent : Social.EventData {
		public const string DARK_SKY = "DARK_SKY";

		public const string DARK_SKY_DONE = "DARK_SKY_DONE";

		public CastEffectEvent(string type, object data) : base(type, data) { }
	}
}
