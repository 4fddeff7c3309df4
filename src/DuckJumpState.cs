/// <summary>
/// Names of the states the game switches to; constants, since they are switched on.
/// </summary>
public class DuckJumpState
{
	/// <summary>
	/// The intro of a round, registered under StringTable.ma().
	/// </summary>
	public const string START = "ma";

	public const string MENU = "mainState";

	public const string GAME = "playState";
}
