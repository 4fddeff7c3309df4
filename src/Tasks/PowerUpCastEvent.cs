namespace Tasks {
    /// <summary>
    /// Events of power-ups and their effects; each name is its own value. value is the effect's
    /// amount, when it has one.
    /// </summary>
    public class PowerUpCastEvent : Social.EventData {
        public const string NOT_ENOUGH_COINS = "NOT_ENOUGH_COINS";

        public const string PHOTO_FLASH = "PHOTO_FLASH";

        public const string POWER_UP_CAST_STARTED = "POWER_UP_CAST_STARTED";

        public const string SHOW_DIPLOMA = "SHOW_DIPLOMA";

        public const string SHOW_DRIFTING_MESSAGE = "SHOW_DRIFTING_MESSAGE";

        public const string START_SCORE_LOOP = "START_SCORE_LOOP";

        public const string STOP_SCORE_LOOP = "STOP_SCORE_LOOP";

        public const string UNDO_CAST_STARTED = "UNDO_CAST_STARTED";

        public float value;

        public PowerUpCastEvent(string type, object data, float value = 0f) : base(type, data) {
            this.value = value;
        }
    }
}
