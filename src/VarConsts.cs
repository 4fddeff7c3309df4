/// <summary>
/// Names the shop and the services use; each value is its own name, but for the separator char.
/// </summary>
public class VarConsts
{
	public const string DOT_CHAR = ".";
	public const string QUEST_TARGET_SUFFIX = "QUEST_TARGET_SUFFIX";
	public const string VAR_NAME_LAST_BOUGHT_POWERUP = "VAR_NAME_LAST_BOUGHT_POWERUP";
	public const string CONFIG_LAST_NAME = "CONFIG_LAST_NAME";
}
