using Game;

/// <summary>
/// The mode of the rounds the player starts (infinite unless a task or the main mode is chosen) and
/// whether the round is paused.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public GameMode gameType = GameMode.INFINITE;

	public bool paused;
}
