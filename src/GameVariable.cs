/// <summary>
/// Names of the game's variables; each value is its own name, but for the player's name.
/// </summary>
public class GameVariable
{
	public const string LEVEL_HIGHSCORE_REACHED = "LEVEL_HIGHSCORE_REACHED";
	public const string VAR_RATING_LAST_ASK_TIME = "VAR_RATING_LAST_ASK_TIME";
	public const string VAR_RATING_IS_ALREADY_RATED = "VAR_RATING_IS_ALREADY_RATED";

	/// <summary>
	/// The player's name: the configured name the nickname is taken from.
	/// </summary>
	public const string PLAYER_NAME = VarConsts.CONFIG_LAST_NAME;
}
