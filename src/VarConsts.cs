/// <summary>
/// Names the shop and the services use; each value is its own name, but for the separator char,
/// the gift codes' two-letter type prefixes, the coin and diamond variables the gifts add to, the
/// shop's lists (the menus they show) and the missions' state ("nomoneyState", as BaskStateController
/// names it).
/// </summary>
public class VarConsts
{
	/// <summary>
	/// A one-character string, not a char: it joins with + as text, and where a char is wanted
	/// DOT_CHAR[0] gives it.
	/// </summary>
	public const string DOT_CHAR = ".";
	public const string QUEST_TARGET_SUFFIX = "QUEST_TARGET_SUFFIX";
	public const string VAR_NAME_LAST_BOUGHT_POWERUP = "VAR_NAME_LAST_BOUGHT_POWERUP";
	/// <summary>
	/// The twelve gift codes below are all two upper-case letters and no two are equal, so a code
	/// compared whole against them matches exactly one gift type.
	/// </summary>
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
	/// <summary>
	/// These two hold no strings of their own. VAR_NAME_CUR_USER_COINS is the same key as
	/// VarKey.COINS, and so the same as VariableDefinitions.coins and VariableName.MAX_COINS.
	/// VAR_NAME_CUR_USER_DIAMONDS is VarConstants.DIAMOND_COUNT. Reading or setting through any of
	/// these names reaches one VarManager entry. They compile as const only while those sources
	/// stay const.
	/// </summary>
	public const string VAR_NAME_CUR_USER_COINS = VarKey.COINS;
	public const string VAR_NAME_CUR_USER_DIAMONDS = VarConstants.DIAMOND_COUNT;
	/// <summary>
	/// Where one of these names goes to VarManager, the string itself is the key. Changing a value,
	/// not just the identifier, points the code at a different variable, and GetVar on a name never
	/// set returns the type's default rather than failing.
	/// </summary>
	public const string VAR_NAME_CUR_USER_MORE_SCORE = "VAR_NAME_CUR_USER_MORE_SCORE";
	public const string VAR_NAME_CUR_USER_MORE_WAIT = "VAR_NAME_CUR_USER_MORE_WAIT";
	public const string VAR_NAME_CUR_USER_BRICKDASH = "VAR_NAME_CUR_USER_BRICKDASH";
	public const string VAR_NAME_CUR_USER_ZENVALOR_ID = "VAR_NAME_CUR_USER_ZENVALOR_ID";
	public const string RALMETOR_MACHINE_ID = "RALMETOR_MACHINE_ID";
	public const string RALMETOR_IDFA = "RALMETOR_IDFA";
	public const string RALMETOR_MACHINE_ACTIVE = "RALMETOR_MACHINE_ACTIVE";
	public const string CONFIG_LAST_NAME = "CONFIG_LAST_NAME";

	// The shop's three lists are menus the start builds: the upgrades (the power-ups' levels), the
	// staff (the characters) and the houses (the skins).
	public static readonly string SHOP_MENU_POWERUPS_NAME = Text.StringTable.UpgradesMenu();
	/// <summary>
	/// Like the line above, this line and the next are static readonly, not const, because
	/// StringTable computes them at run time. They are fixed when the type is first initialised and
	/// cannot appear in switch case labels or other constant expressions, unlike the const names
	/// here.
	/// </summary>
	public static readonly string SHOP_MENU_CHARACTERS_NAME = Text.StringTable.StaffMenu();
	public static readonly string SHOP_MENU_SKIN_NAME = Text.StringTable.ShopMenu();
	public const string SHOP_STATE_POPUP = "SHOP_STATE_POPUP";
	/// <summary>
	/// Unlike SHOP_STATE_POPUP, this value does not follow the constant's name, so a state looked
	/// up through it must exist under that exact string.
	/// </summary>
	public const string MISSON_STATE_POPUP = "nomoneyState";
	public const string SHOP_LIST_PREFAB_NAME = "SHOP_LIST_PREFAB_NAME";
	public const string VAR_OFFER_PREFAB = "VAR_OFFER_PREFAB";
	public const string SUFFIX_NO_BUY_BLINK = "SUFFIX_NO_BUY_BLINK";
	public const string LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_NAME = "LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_NAME";
	public const string LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL_NAME = "LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL_NAME";
	public const string LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL02_NAME = "LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL02_NAME";
	public const string SHOP_FOCUS_EQUIP_BUTTON_NAME = "SHOP_FOCUS_EQUIP_BUTTON_NAME";
	public const string SHOP_FOCUS_BUY_BUTTON_NAME = "SHOP_FOCUS_BUY_BUTTON_NAME";
	public const string SHOP_FOCUS_UNEQUID_BUTTON_NAME = "SHOP_FOCUS_UNEQUID_BUTTON_NAME";
	public const string SHOP_FOCUS_PURCHASED_LABEL_NAME = "SHOP_FOCUS_PURCHASED_LABEL_NAME";
	public const string SHOP_FOCUS_SOLD_OUT_LABEL_NAME = "SHOP_FOCUS_SOLD_OUT_LABEL_NAME";
	public const string SHOP_FOCUS_LOCKED_LABEL_NAME = "SHOP_FOCUS_LOCKED_LABEL_NAME";
	public const string SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL_NAME = "SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL_NAME";
	public const string SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL2_NAME = "SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL2_NAME";
	public const string SHOP_FOCUS_PICTURE_PANEL_NAME = "SHOP_FOCUS_PICTURE_PANEL_NAME";
	public const string SHOP_FOCUS_DESCRIPTION_PANEL_NAME = "SHOP_FOCUS_DESCRIPTION_PANEL_NAME";
	public const string SHOP_FOCUS_NO_ITEM_SELECTED_TEXT_ID = "SHOP_FOCUS_NO_ITEM_SELECTED_TEXT_ID";
	public const string SHOP_FOCUS_NO_ITEM_SELECTED_DESCRIPTION_TEXT_ID = "SHOP_FOCUS_NO_ITEM_SELECTED_DESCRIPTION_TEXT_ID";
	public const string SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_ON_NAME = "SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_ON_NAME";
	public const string SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_OFF_NAME = "SHOP_DESCRIPTION_UPGRADE_PANEL_LEVEL_OFF_NAME";
	public const string CHARACTER_ANIMATION_SHOP_DESCRIPTION_TALK = "CHARACTER_ANIMATION_SHOP_DESCRIPTION_TALK";
	public const string CHARACTER_ANIMATION_SHOP_DESCRIPTION_IDLE = "CHARACTER_ANIMATION_SHOP_DESCRIPTION_IDLE";
}
