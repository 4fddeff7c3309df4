/// <summary>
/// Names of the player's variables; each value is its own name, but for the coins the badges count
/// against, which are the one coin variable.
/// </summary>
public class VariableName
{
	public const string GAME_PLAY_COUNT = "GAME_PLAY_COUNT";
	public const string MAX_COINS = VarKey.COINS;
}
