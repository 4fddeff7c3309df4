/// <summary>
/// Names of the daily-task, diamond, continue-cost and payment-agreement variables; each value is
/// its own name.
/// </summary>
public class VarConstants
{
	public const string DIAMOND_COUNT = "DIAMOND_COUNT";
	public const string SIGN_IN_TODAY = "SIGN_IN_TODAY";
	public const string CONTINUED_GAME_COST = "CONTINUED_GAME_COST";
	public const string TASK_INDEX = "TASK_INDEX";
	public const string SIGN_DAY = "SIGN_DAY";
	public const string SIGN_LEVEL = "SIGN_LEVEL";
	public const string AGREE_WITH_USER_PAYMENT_AGREEMENT = "AGREE_WITH_USER_PAYMENT_AGREEMENT";
}
