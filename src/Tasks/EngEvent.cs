namespace Tasks {
    /// <summary>
    /// An event whose data says what it is about, e.g. the PopupType of the dialog to refresh.
    /// </summary>
    public class EngEvent : Social.EventData {
        public EngEvent(string type, object data) : base(type, data) { }
    }
}
