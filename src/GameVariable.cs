/// <summary>
/// Names of the game's variables; each value is its own name.
/// </summary>
public class GameVariable
{
	public const string LEVEL_HIGHSCORE_REACHED = "LEVEL_HIGHSCORE_REACHED";
}
