namespace Tasks {
    /// <summary>
    /// Events of a level's progress; each name is its own value.
    /// </summary>
    public class LevelEvent : Social.EventData {
        public LevelEvent(string type, object data) : base(type, data) { }

        public const string COMPLETED = "COMPLETED";

        public const string SHOW_COMPLETED_CHECK = "SHOW_COMPLETED_CHECK";
    }
}
