/// <summary>
/// The game's music. Sound is the engine's, and nothing plays here: each request is logged.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	public void PlayMusic(string music, float volume)
	{
		NELogger.Log("Music " + music + " at " + volume);
	}

	/// <summary>
	/// Switches between the round's music and the reward stage's.
	/// </summary>
	public void ChangeBackgroundMusic()
	{
		NELogger.Log("Music changes");
	}
}
