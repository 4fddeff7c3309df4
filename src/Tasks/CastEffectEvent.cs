namespace Tasks {
    /// <summary>
    /// Events of the companion's cast effects; each name is its own value.
    /// </summary>
    public class CastEffectEvent : Social.EventData {
        public const string CAST_EFFECT_COMPLETE = "CAST_EFFECT_COMPLETE";

        public const string CAST_EFFECT_STARTED = "CAST_EFFECT_STARTED";

        public const string DARK_CLOUDS = "DARK_CLOUDS";

        public const string DARK_CLOUDS_DONE = "DARK_CLOUDS_DONE";

        public const string DARK_SKY = "DARK_SKY";

        public const string DARK_SKY_DONE = "DARK_SKY_DONE";

        public CastEffectEvent(string type, object data = null) : base(type, data) { }
    }
}
