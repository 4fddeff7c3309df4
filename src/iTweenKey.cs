/// <summary>
/// iTween's keys, as iTween names them.
/// </summary>
public class iTweenKey
{
	/// <summary>
	/// These strings are hashtable keys compared as written, so each must stay in lower case; MOVE
	/// holds "position" and LOCAL "islocal", not their identifiers.
	/// </summary>
	public const string DELAY = "delay";
	public const string EASE_TYPE = "easetype";
	public const string FROM = "from";
	public const string LOCAL = "islocal";
	public const string LOOP_TYPE = "looptype";
	public const string MOVE = "position";
	public const string ONUPDATE = "onupdate";
	public const string ONUPDATE_PARAMS = "onupdateparams";
	public const string ON_COMPLETE = "oncomplete";
	public const string ON_COMPLETE_TARGET = "oncompletetarget";
	public const string ON_UPDATE_TARGET = "onupdatetarget";
	public const string TIME = "time";
	public const string TO = "to";
}
