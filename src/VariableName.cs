/// <summary>
/// Names of the player's variables; each value is its own name, but for a world's best height, which
/// follows the world's id as ScoreManager writes it.
/// </summary>
public class VariableName
{
	public const string GAME_PLAY_COUNT = "GAME_PLAY_COUNT";
	public static readonly string MAX_DISTANCE = Text.StringTable.Height();
}
