/// <summary>
/// Names of the game's variables and items.
/// </summary>
public class Constants
{
	public const string TRACK_ANALYTICS_VAR_NAME = "TRACK_ANALYTICS_VAR_NAME";
	public const string CONSUMABLES = "CONSUMABLES";
	public const string CONSUMABLE_TYPE = "CONSUMABLE_TYPE";
	public const string EXTRO_POINTS = "EXTRO_POINTS";
	public const string SELECTED_HOUSE = "SELECTED_HOUSE";
	public const string DEFAULT_HOUSE = "DEFAULT_HOUSE";
	public const string HOUSE_A = "HOUSE_A";
}
