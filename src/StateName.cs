/// <summary>
/// Names of the states the popups switch to; each value is its own name.
/// </summary>
public class StateName
{
	public const string Statistics = "Statistics";
}
