/// <summary>
/// Names of scene objects the code looks up; each value is its own name.
/// </summary>
public class GameObjects
{
	public const string POWERUPS = "POWERUPS";
}
