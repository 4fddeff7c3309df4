/// <summary>
/// Reward keys read from the data dictionary of a gift-redemption reply.
/// </summary>
public class GiftType
{
	public const string COIN = "coin";

	public const string DIAMOND = "diamond";

	public const string BRICKDASH = "brick_dash";

	public const string SCORE = "more_score";

	public const string ENERGY = "more_energy";
}
