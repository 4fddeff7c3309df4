/*
 * On click, optionally passes the screenshot to a Java class found through NEResFinder, then
 * always shares the screenshot and message through RalmeTor and opens its view. SharePopup sets
 * shareType and sText; with OnlyRalmeTor the switch only logs before the common RalmeTor steps.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using Common;

public class ShareButton : MonoBehaviour {
    [DllImport("__Internal", EntryPoint = "WXSendReq")]
    static extern void WXSendReq(int scene,int type, string url, string localPath);

    public string sText = string.Empty;
    public ShareTarget shareType;

	void OnClick(){
        AndroidJavaObject jo = new AndroidJavaObject(NEResFinder.FindClass("ns_LSW"));

        switch (shareType)
        {
            case ShareTarget.OnlyRalmeTor:
                NELogger.TagLog("Share", NEResFinder.FindConstString("ns_GUI"));

                break;
            case ShareTarget.WeChatFriend:
                NELogger.TagLog("Share", NEResFinder.FindConstString("ns_Jar_Share_To_WX"));
                if (jo != null)
                {
                    // Both WeChat targets make the same static call and differ only in the first
                    // argument: 0 here, 1 for WeChatFriendCircle. The file path comes from
                    // ScreenshotManager.
                    jo.CallStatic(NEResFinder.FindConstString("ns_shareWXJava"), 0, 0, string.Empty, Singleton<ScreenshotManager>.Instance.screenshotFilePath);
                }
                break;
            case ShareTarget.WeChatFriendCircle:
                NELogger.TagLog("Share", NEResFinder.FindConstString("ns_Jar_Share_To_WX_Frient"));
                if (jo != null)
                {
                    jo.CallStatic(NEResFinder.FindConstString("ns_shareWXJava"), 1, 0, string.Empty, Singleton<ScreenshotManager>.Instance.screenshotFilePath);
                }
                break;
        }


        // Copied before ShareWithRalmetor, so SettingsManager holds the current player name when
        // the share runs.
        Singleton<SettingsManager>.Instance.nickname = Singleton<VarManager>.Instance.GetVar<string>(GameVariable.PLAYER_NAME);
        RalmeTor.ShareWithRalmetor(true, 1, false, Singleton<ScreenshotManager>.Instance.screenshotFilePath, sText, null, null);
        // The popup is closed before RalmeTor.Show, so the share view opens with no popup on top.
        Singleton<PopupManager>.Instance._CloseTopPopup();
        RalmeTor.Show(2); 
    }
}
