/// <summary>
/// Names the shop and the services use; each value is its own name, but for the separator char,
/// the gift codes' two-letter type prefixes and the coin and diamond variables the gifts add to.
/// </summary>
public class VarConsts
{
	public const string DOT_CHAR = ".";
	public const string QUEST_TARGET_SUFFIX = "QUEST_TARGET_SUFFIX";
	public const string VAR_NAME_LAST_BOUGHT_POWERUP = "VAR_NAME_LAST_BOUGHT_POWERUP";
	public const string GIFT_XS = "XS";
	public const string GIFT_YW = "YW";
	public const string GIFT_XD = "XD";
	public const string GIFT_SD = "SD";
	public const string GIFT_PY = "PY";
	public const string GIFT_MP = "MP";
	public const string GIFT_ZM = "ZM";
	public const string GIFT_YL = "YL";
	public const string GIFT_SL = "SL";
	public const string GIFT_HC = "HC";
	public const string GIFT_ZT = "ZT";
	public const string GIFT_LH = "LH";
	public const string EUF_KEY = "EUF_KEY";
	public const string ERROR_RETURN_DATA_RETCODE = "ERROR_RETURN_DATA_RETCODE";
	public const string GOT_RETURN_DATA = "GOT_RETURN_DATA";
	public const string VAR_NAME_CUR_USER_COINS = VarKey.COINS;
	public const string VAR_NAME_CUR_USER_DIAMONDS = VarConstants.DIAMOND_COUNT;
	public const string VAR_NAME_CUR_USER_MORE_SCORE = "VAR_NAME_CUR_USER_MORE_SCORE";
	public const string VAR_NAME_CUR_USER_MORE_WAIT = "VAR_NAME_CUR_USER_MORE_WAIT";
	public const string VAR_NAME_CUR_USER_BRICKDASH = "VAR_NAME_CUR_USER_BRICKDASH";
	public const string VAR_NAME_CUR_USER_ZENVALOR_ID = "VAR_NAME_CUR_USER_ZENVALOR_ID";
	public const string RALMETOR_MACHINE_ID = "RALMETOR_MACHINE_ID";
	public const string RALMETOR_IDFA = "RALMETOR_IDFA";
	public const string RALMETOR_MACHINE_ACTIVE = "RALMETOR_MACHINE_ACTIVE";
	public const string CONFIG_LAST_NAME = "CONFIG_LAST_NAME";
}
