/// <summary>
/// Names of the menus other than the shop's; each value is its own name.
/// </summary>
public class MenuName
{
	public const string STATISTICS = "STATISTICS";
}
