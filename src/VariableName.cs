/// <summary>
/// Names of the player's variables; each value is its own name.
/// </summary>
public class VariableName
{
	public const string GAME_PLAY_COUNT = "GAME_PLAY_COUNT";
}
