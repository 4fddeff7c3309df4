/// <summary>
/// The game's settings, set here as its data.
/// </summary>
public class SettingsManager : Singleton<SettingsManager>
{
	/// <summary>
	/// In-app purchases: the pack sections of the shop menus and the purchase steps at start.
	/// </summary>
	public bool useIAP = true;

	/// <summary>
	/// Leaderboards: the report and sync steps at start.
	/// </summary>
	public bool useLeaderboard = true;

	/// <summary>
	/// Social features: when off, start skips the leaderboard steps.
	/// </summary>
	public bool useSocialFeatures = true;

	/// <summary>
	/// A world's height leaderboard is the world's id followed by this.
	/// </summary>
	public string worldHeightLeaderboardBaseId = "_HEIGHT";

	/// <summary>
	/// Score points a metre of height.
	/// </summary>
	public float heightToScoreFactor = 10f;

	public string nickname = string.Empty;
}
