/// <summary>
/// Names of the round's variables; each value is its own name, but the coins, the one coin variable.
/// </summary>
public class VariableDefinitions
{
	public const string coins = VarKey.COINS;
	public const string lifeLimit = "lifeLimit";
	public const string mana = "mana";
	public const string manaLimit = "manaLimit";
}
