/// <summary>
/// World ids and the suffixes of each world's variables; each value is its own name.
/// </summary>
public class WorldDataKeys
{
	public const string TOWN = "TOWN";
	public const string CITY = "CITY";
	public const string TOKYO = "TOKYO";
	public const string LONDON = "LONDON";
	public const string PARIS = "PARIS";
	public const string BEYOND = "BEYOND";
	public const string POWER_POINT = "POWER_POINT";
	public const string SHOWN = "SHOWN";
}
