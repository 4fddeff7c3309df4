/*
 * Plain data for one ranking row, filled from network or demo data.
 */
namespace Tasks {
    public class RankEntry {
        public int rank;
        public string name;
        public int score;
        public string account;
    }
}
