/// <summary>
/// Names of the player's variables; each value is its own name, but for a world's best height, which
/// follows the world's id as ScoreManager writes it, and the coins the badges count against, which are
/// the one coin variable.
/// </summary>
public class VariableName
{
	public const string GAME_PLAY_COUNT = "GAME_PLAY_COUNT";
	public static readonly string MAX_DISTANCE = Text.StringTable.Height();
	public const string MAX_COINS = VarKey.COINS;
	public const string IS_CUSTOM_NICKNAME = "IS_CUSTOM_NICKNAME";
}
