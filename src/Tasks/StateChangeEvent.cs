namespace Tasks {
    /// <summary>
    /// Dispatched by StateManager when the game enters a state.
    /// </summary>
    public class StateChangeEvent : Social.EventData {
        public const string CHANGE = "CHANGE";

        public StateChangeEvent(string type, string stateName) : base(type, stateName) {
            this.stateName = stateName;
        }

        public string stateName;
    }
}
