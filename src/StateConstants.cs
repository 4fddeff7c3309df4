/// <summary>
/// States the dialogs switch to: a game over ends the round as the play state does; a continued game
/// plays on, its lives given back; a task round quit goes back to the menu. Each value is its own
/// name, but the game over's and the quit's.
/// </summary>
public class StateConstants
{
	public const string GAME_OVER = "normalTKOState";
	public const string CONTINUED_GAME = "CONTINUED_GAME";
	public const string GAME_QUIT_FOR_TASK = "mainState";
}
