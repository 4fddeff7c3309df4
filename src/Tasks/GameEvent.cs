/*
 * Names the game's own events as string constants and carries a dispatched one. Listeners register
 * for a name and get every event whose type equals it. Two constants with the same text, here or
 * in another EventData class, would reach the same listeners. So would a variable of that name,
 * since its change event is dispatched under it.
 */
namespace Tasks {
    /// <summary>
    /// The game's own events; each name is its own value.
    /// </summary>
    public class GameEvent : Social.EventData {
        /// <summary>
        /// data defaults to null, so a listener of an event sent without a payload must not read
        /// it; the constants below are the type strings passed here.
        /// </summary>
        public GameEvent(string type, object data = null) : base(type, data) { }

        public const string ABORT_GAME_ENDED = "ABORT_GAME_ENDED";

        public const string ACTIVITY_START = "ACTIVITY_START";

        public const string BACK = "BACK";

        /// <summary>
        /// On this event TaskManager switches to the next task and opens the reward popup, but only
        /// when a completed task round left a reward pending.
        /// </summary>
        public const string BACK_MAIN = "BACK_MAIN";

        public const string BRICK_DISCARDED = "BRICK_DISCARDED";

        public const string BRICK_DROPPED = "BRICK_DROPPED";

        public const string BRICK_LIMIT = "BRICK_LIMIT";

        public const string BRICK_MOVED = "BRICK_MOVED";

        /// <summary>
        /// TutorialsManager listens for this while a tutorial runs; the first one dispatched ends
        /// that tutorial and sets its flag variable.
        /// </summary>
        public const string BRICK_PLACED = "BRICK_PLACED";

        public const string BRICK_SPAWNED = "BRICK_SPAWNED";

        public const string BUTTON_DOWN = "BUTTON_DOWN";

        public const string CHECKPOINT_END = "CHECKPOINT_END";

        public const string CHECKPOINT_REACHED = "CHECKPOINT_REACHED";

        public const string CHECKPOINT_SOLIDIFIED = "CHECKPOINT_SOLIDIFIED";

        public const string CLOSE_CURTAIN = "CLOSE_CURTAIN";

        public const string COLOR_CHANGE = "COLOR_CHANGE";

        public const string CURTAIN_CLOSED = "CURTAIN_CLOSED";

        public const string DARKEN_ALPHA_CHANGED = "DARKEN_ALPHA_CHANGED";

        public const string END_GAME = "END_GAME";

        public const string EXTRA_LIFE = "EXTRA_LIFE";

        /// <summary>
        /// TaskManager acts on this only in task mode: it saves and posts the round's record, then
        /// pays the rewards if the tower reached the task's height.
        /// </summary>
        public const string GAME_OVER = "GAME_OVER";

        /// <summary>
        /// Not the same as StateConstants.GAME_QUIT_FOR_TASK, a state name whose text is
        /// "mainState"; states are looked up by StateManager, events by their type string.
        /// </summary>
        public const string GAME_QUIT_FOR_TASK = "GAME_QUIT_FOR_TASK";

        public const string HIDE_PAUSE_BUTTON = "HIDE_PAUSE_BUTTON";

        public const string INGAME_EVENT_ENDED = "INGAME_EVENT_ENDED";

        public const string INGAME_EVENT_STARTED = "INGAME_EVENT_STARTED";

        public const string LEVEL_UP = "LEVEL_UP";

        public const string LEVEL_UP_COMPLETED = "LEVEL_UP_COMPLETED";

        public const string LEVEL_UP_READY = "LEVEL_UP_READY";

        public const string NEXT = "NEXT";

        public const string NEXT_WORLD = "NEXT_WORLD";

        /// <summary>
        /// An ordinary event name whose text is "NONE"; a listener registered for it is called
        /// whenever an event of that type is dispatched.
        /// </summary>
        public const string NONE = "NONE";

        public const string NORMAL_GAME_ENDED = "NORMAL_GAME_ENDED";

        public const string OBSTACLE_HIT = "OBSTACLE_HIT";

        public const string POWERUP_ACQUIRED = "POWERUP_ACQUIRED";

        public const string POWERUP_TRAIL_TARGET_CREATED = "POWERUP_TRAIL_TARGET_CREATED";

        public const string POWERUP_UPGRADED = "POWERUP_UPGRADED";

        public const string POWERUP_UPGRADED_TO_MAX = "POWERUP_UPGRADED_TO_MAX";

        public const string POWERUP_USED = "POWERUP_USED";

        public const string PREV_WORLD = "PREV_WORLD";

        public const string REFRESH_DAILY_TASK = "REFRESH_DAILY_TASK";

        public const string RESET_GAME = "RESET_GAME";

        public const string RESET_STATS = "RESET_STATS";

        public const string REWARD_STAGE_ANIM_END = "REWARD_STAGE_ANIM_END";

        public const string REWARD_STAGE_ENTER = "REWARD_STAGE_ENTER";

        public const string REWARD_STAGE_EXIT = "REWARD_STAGE_EXIT";

        public const string REWARD_STAGE_LAST_BRICK = "REWARD_STAGE_LAST_BRICK";

        public const string REWARD_STAGE_START_LIGHTNING = "REWARD_STAGE_START_LIGHTNING";

        public const string ROOF_PLACED = "ROOF_PLACED";

        public const string ROOF_SPAWNED = "ROOF_SPAWNED";

        public const string ROTATE = "ROTATE";

        public const string SELECTABLE_SHOP_ITEM_EQUIPPED = "SELECTABLE_SHOP_ITEM_EQUIPPED";

        public const string SHOW_NEXT_STAR = "SHOW_NEXT_STAR";

        public const string SHOW_PAUSE_BUTTON = "SHOW_PAUSE_BUTTON";

        public const string START_GAME = "START_GAME";

        public const string START_WORLD = "START_WORLD";

        public const string SWOOSH = "SWOOSH";

        public const string TERMINATION_STAGE_ENTER = "TERMINATION_STAGE_ENTER";

        public const string TERMINATION_STAGE_EXIT = "TERMINATION_STAGE_EXIT";

        public const string UNDO_USED = "UNDO_USED";

        public const string USE_DEPLETED_MANA = "USE_DEPLETED_MANA";

        public const string WORLD_CHANGE_COMPLETE = "WORLD_CHANGE_COMPLETE";

        public const string WORLD_LEVEL_COMPLETED = "WORLD_LEVEL_COMPLETED";

        public const string WORLD_UNLOCK_SHOWN = "WORLD_UNLOCK_SHOWN";
    }
}
