/*
 * Keeps a world id and a leaderboard id built by putting the world id in front, so "w1" and "lb"
 * give "w1lb"; the score string goes to BaseEntry.
 */
namespace Common {
    public class WorldEntry : Social.BaseEntry {
        private string _worldId;
        private string _leaderboardId;

        public WorldEntry(string worldId, string leaderboardId, string scoreStr):base(scoreStr) {
            _worldId = worldId;
            _leaderboardId = worldId + leaderboardId;
        }

        public string worldId {get { return _worldId; }}
        public string leaderboardId {get { return _leaderboardId; }}
    }
}
