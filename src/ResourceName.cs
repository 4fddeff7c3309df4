/// <summary>
/// Keys of the prefabs the popups build from; each value is its own name.
/// </summary>
public class ResourceName
{
	public const string STATISTICS_LAYOUT = "STATISTICS_LAYOUT";

	/// <summary>
	/// A row of the statistics menu, which every statistic uses.
	/// </summary>
	public const string STATISTICS_ITEM = "STATISTICS_ITEM";
}
