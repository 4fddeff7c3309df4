/// <summary>
/// Names of the game's variables and items.
/// </summary>
public class Constants
{
	public const string TRACK_ANALYTICS_VAR_NAME = "TRACK_ANALYTICS_VAR_NAME";
}
