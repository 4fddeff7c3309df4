namespace Tasks {
    /// <summary>
    /// An effect an event brings: its name.
    /// </summary>
    public class EffectData {
        public string name;
    }
}
