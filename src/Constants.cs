/// <summary>
/// Names of the game's variables and items.
/// </summary>
public class Constants
{
	/// <summary>
	/// Variable and item names; apart from the aliases and HOUSE_A below, each value equals its
	/// constant's name.
	/// </summary>
	public const string TRACK_ANALYTICS_VAR_NAME = "TRACK_ANALYTICS_VAR_NAME";
	public const string CONSUMABLES = "CONSUMABLES";
	public const string CONSUMABLE_TYPE = "CONSUMABLE_TYPE";
	public const string EXTRO_POINTS = "EXTRO_POINTS";
	public const string SELECTED_HOUSE = "SELECTED_HOUSE";
	public const string DEFAULT_HOUSE = "DEFAULT_HOUSE";
	// The first house: the first world's.
	public static readonly string HOUSE_A = Text.StringTable.WorldMountainsContentFile();
	public const string LINE_ANIMATED = "LINE_ANIMATED";
	public const string PLAYER_MOVE = "PLAYER_MOVE";
	public const string STAGE = "STAGE";
	public const string RUIN_PLATFORM = "RUIN_PLATFORM";
	public const string BUSHES_FORE = "BUSHES_FORE";
	/// <summary>
	/// TOP and BOTTOM take ColorName's background colour names, so a change there follows here.
	/// </summary>
	public const string TOP = ColorName.BACKGROUND_TOP;
	public const string BOTTOM = ColorName.BACKGROUND_BOTTOM;
	/// <summary>
	/// Method names handed over as strings and called by name, so they must match the handler
	/// methods exactly, with the leading underscore and the letter case; handlePlayerMove starts in
	/// lower case.
	/// </summary>
	public const string HANDLECOLORUPDATE = "_HandleColorUpdate";
	public const string HANDLELIGHTNINGUPDATE = "_HandleLightningUpdate";
	public const string LIGHNINGINCOMPLETE = "_LightningInComplete";
	public const string LIGHTNINGOUTCOMPLETE = "_LightningOutComplete";
	public const string HANDLEPLAYERMOVE = "handlePlayerMove";

	// iTween's keys, as iTween names them.
	public const string AMOUNT = "amount";
	/// <summary>
	/// These carry the same values as ConstData's c_ keys, so either set builds the same hash.
	/// </summary>
	public const string TIME = "time";
	public const string EASETYPE = "easetype";
	public const string LOOPTYPE = "looptype";
	public const string DELAY = "delay";
	public const string FROM = "from";
	public const string TO = "to";
	public const string ONUPDATE = "onupdate";
	public const string ONUPDATETARGET = "onupdatetarget";
	public const string ONCOMPLETE = "oncomplete";
	public const string ONCOMPLETETARGET = "oncompletetarget";
}
