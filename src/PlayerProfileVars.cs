/// <summary>
/// Names of the player's profile variables: the coins are the one coin variable.
/// </summary>
public class PlayerProfileVars
{
	public const string COINS = VarKey.COINS;
}
