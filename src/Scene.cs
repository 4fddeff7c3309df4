/// <summary>
/// Names of the scene's objects that SceneManager finds; each value is its own name.
/// </summary>
public class Scene
{
	public const string OTHERS = "OTHERS";
}
