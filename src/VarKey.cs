using Text;

/// <summary>
/// Names of the player's variables; each value is its own name, but for the current world and the
/// tower's height, which are the names the game's code reads them by.
/// </summary>
public class VarKey
{
	public const string COINS = "COINS";
	public const string TOTAL_COINS = "TOTAL_COINS";
	public static readonly string WORLD = StringTable.var_currentWorldName();
	public static readonly string DISTANCE = StringTable.aI();
	public const string HOUSE_NAME = "HOUSE_NAME";
}
