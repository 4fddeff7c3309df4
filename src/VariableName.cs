/// <summary>
/// Names of the player's variables; each value is its own name.
/// </summary>
public class VariableName
{
	public const string GAME_PLAY_COUNT = "GAME_PLAY_COUNT";
	public const string IS_CUSTOM_NICKNAME = "IS_CUSTOM_NICKNAME";
}
