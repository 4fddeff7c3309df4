/// <summary>
/// Names of the player's variables; each value is its own name.
/// </summary>
public class VarKey
{
	public const string COINS = "COINS";
	public const string TOTAL_COINS = "TOTAL_COINS";
	public const string WORLD = "WORLD";
	public const string HOUSE_NAME = "HOUSE_NAME";
}
