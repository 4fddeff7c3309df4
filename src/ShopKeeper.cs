/// <summary>
/// The no-ads offer: the variable that holds whether it was bought, and the event of its change.
/// </summary>
public class ShopKeeper
{
	public const string VAR_NAME_BOUGHT = "VAR_NAME_BOUGHT";
}
