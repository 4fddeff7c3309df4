/// <summary>
/// String keys for the colors a ColorLevel holds, used in ColorManager lookups such as the
/// CHECKPOINT color read by XPosIndicator.
/// </summary>
public class ColorName {
    public const string BACKGROUND_BOTTOM   = "BACKGROUND_BOTTOM";
    public const string BACKGROUND_TOP      = "BACKGROUND_TOP";
    public const string CLOUD_FRONT         = "CLOUD_FRONT";
    public const string CLOUD_BACK          = "CLOUD_BACK";
    public const string BRICK_BEAM          = "BRICK_BEAM";
    public const string CHECKPOINT          = "CHECKPOINT";
    public const string SUNRAYS             = "SUNRAYS";
    public const string FRIEND_SCORES       = "FRIEND_SCORES";
}
