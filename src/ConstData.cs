/// <summary>
/// Names the figure shop and the camera flash use. The flash's tween keys are iTween's own and its
/// callbacks are CameraFlash's method names, which iTween calls by name.
/// </summary>
public class ConstData
{
	public const string c_From = "from";
	public const string c_To = "to";
	public const string c_Time = "time";
	public const string c_OnUpdate = "onupdate";
	public const string c_OnUpdateTarget = "onupdatetarget";
	public const string c_OnComplete = "oncomplete";
	public const string c_OnCompleteTarget = "oncompletetarget";
	public const string c_OpeningAdUpdate = "_CameraFlashUpdateCallBack";
	public const string c_OpeningAdComplete = "_CameraFlashCompleteCallBack";
}
