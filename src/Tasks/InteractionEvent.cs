namespace Tasks {
    /// <summary>
    /// Events of the player's interactions with menus and sharing; each name is its own value.
    /// </summary>
    public class InteractionEvent : Social.EventData {
        public InteractionEvent(string type, object data) : base(type, data) { }

        public const string MENU_OPENED = "MENU_OPENED";

        public const string SHARE_FACEBOOK = "SHARE_FACEBOOK";

        public const string SHARE_REQUEST = "SHARE_REQUEST";

        public const string SHARE_TOWER = "SHARE_TOWER";

        public const string SHARE_TWITTER = "SHARE_TWITTER";

        public const string WEBPAGE_OPENED = "WEBPAGE_OPENED";
    }
}
