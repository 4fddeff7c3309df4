/// <summary>
/// Resource keys of the leaderboard's prefabs; each value is its own name.
/// </summary>
public class LEADERBOARD_ATLAS
{
	public const string SPINNER = "SPINNER";
	public const string LEADERBOARD_ITEM = "LEADERBOARD_ITEM";
}
