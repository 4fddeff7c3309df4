/// <summary>
/// Names of the round's variables; each value is its own name.
/// </summary>
public class VariableDefinitions
{
	public const string lifeLimit = "lifeLimit";
	public const string mana = "mana";
	public const string manaLimit = "manaLimit";
}
