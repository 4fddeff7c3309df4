/// <summary>
/// Names of the player's preference variables; each value is its own name.
/// </summary>
public class PlayerPrefVars
{
	public const string LOW_GRAPHICS_QUALITY = "LOW_GRAPHICS_QUALITY";
}
