/*
 * Builds telemetry records about the device, the play session and gameplay events, serializes each
 * as a JSON object with JsonFx and returns it as AES-encrypted bytes. Session records (activation,
 * role creation, login, online, logout) are assembled when their Get method is called. Event
 * records are first serialized by a Save method into a VarManager string and only encrypted later
 * by the matching Get method, so the Save call must come first. Device fields come from parsing
 * RalmeTor.GetDeviceInfo, and InitLogInfo copies the IMEI, MAC address and a screen description
 * into VarManager for reuse. Activation, login, logout and heartbeat timestamps are shared through
 * VarManager keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JsonFx.Json;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// Each record method starts a new Dictionary and fills it with Add, which throws ArgumentException
/// on a repeated key, so every key constant used within one method must be distinct. The instance
/// fields below are read from NEConstants once, when the object is constructed.
/// </summary>
public class LogUtil : Singleton<LogUtil> {
	public const string CONTINUED_RETRY = "CONTINUED_RETRY";

	/// <summary>
	/// Time.time of the last heartbeat stamp; Start seeds it and Update moves it forward each time
	/// checkOnlineTime seconds have passed.
	/// </summary>
	float oldTime;
	/// <summary>
	/// Sent as the account field in most records; it is captured at construction, so later changes
	/// to NEConstants.deviceId are not seen by this instance.
	/// </summary>
	string strDeviceID = NEConstants.deviceId;
	string strVersionNum = NEConstants.version;
	/// <summary>
	/// Sent under key_AppVersionCode in the activation, create-role, login and logout records.
	/// </summary>
	int iAppType = 86;
	/// <summary>
	/// strVersionCode, strScreen and strResolution are used only by GetLogoutInfo, where they go
	/// under key_PlayerBattlePower, key_JobLevel and key_MaxStamina.
	/// </summary>
	string strVersionCode = NEConstants.versionCode;
	string strScreen = NEConstants.funPoint;
	string strResolution = NEConstants.resolution;
	/// <summary>
	/// Measured against Time.time, so 300 gives one heartbeat stamp per 300 seconds of game time.
	/// </summary>
	float checkOnlineTime = 300.0f; //online check time interval

	/// <summary>
	/// Static cache for GetAPPChannel, shared by every instance; while it is empty the plugin is
	/// asked again on each call, including when the plugin itself returned an empty string.
	/// </summary>
	static string channel = string.Empty;

	/// <summary>
	/// login
	/// </summary>
	public void Login() {
		// The flag is read on every call, so login posting can be switched on or off at run time;
		// when it is false nothing is posted.
		if (!Singleton<VarManager>.Instance.GetVar<bool>(NEConstants.logProtocolEnable))
			return;
		Singleton<HttpBusiness>.Instance.PostLoginInfo();
	}
	
	/// <summary>
	/// Initializes log from deviceinfoplugin.
	/// </summary>
	public void InitLogInfo() {
        // Keys missing from the plugin data fall back to NEConstants.unknownStr, so each call
        // overwrites all three stored values rather than leaving older ones in place.
        Dictionary<string, object> dict = GetRalmetorInfo();
        if(dict.ContainsKey(@"IMEI")) {
            Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI, dict["IMEI"].ToString());
        }
        else {
            Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI, NEConstants.unknownStr);
        }

        if(dict.ContainsKey(@"macAddr")) {
            Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr, dict["macAddr"].ToString());
        }
        else {
            Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr, NEConstants.unknownStr);
        }

        // Resolution and screen are not stored on their own; both are merged with Unity's
        // SystemInfo into one stored screen string.
        string resolution = NEConstants.unknownStr;
        string screen = NEConstants.unknownStr;
        if(dict.ContainsKey(@"resolution")) {
            resolution = dict["resolution"].ToString();
        }
        if(dict.ContainsKey(@"screen")) {
            screen = dict["screen"].ToString();
        }
        Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_WXDevInfo_StoreScreen, BuildScreenString(resolution, screen));
    }

    /// <summary>
    /// Builds the screen resolution string.
    /// </summary>
    /// <returns>The screen string.</returns>
    /// <param name="resolution">Resolution.</param>
    /// <param name="screen">Screen.</param>
    string BuildScreenString(string resolution, string screen) {
        // The argument order fixes the placeholders: {0} resolution, {1} device model, {2}
        // processor type, {3} processor count, {4} screen, {5} graphics device name. Which of them
        // appear in the output depends on unknownScreenFormat.
        return string.Format(NEConstants.unknownScreenFormat, resolution, SystemInfo.deviceModel,
            SystemInfo.processorType, SystemInfo.processorCount, screen, SystemInfo.graphicsDeviceName);
    }

    ///-----------------Activation Logic Start--------------///
    public byte[] GetActivationInfo() {   	
		// InitLogInfo runs first so the IMEI and screen read back below are current; InitLogInfo
		// and the next line each call the plugin, so the device info is fetched twice.
		InitLogInfo();
		Dictionary<string, object> dict = GetRalmetorInfo();

		// The activation time stored here is later sent as the create-role time by
		// GetCreateRoleInfo, GetLoginInfo and GetLogoutInfo; building activation again replaces
		// it.
		Singleton<VarManager>.Instance.SetVar<int>(NEConstants.key_ActivationTime, GetTimeStamp());
		
		Dictionary<string, object> activationInfo = new Dictionary<string, object>();
		// No method in this class sets the terminal-type key, so this field carries whatever
		// VarManager already holds for it.
		activationInfo.Add(NEConstants.key_AppActiveTerminalType, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreAppActiveTerminalType));
		activationInfo.Add(NEConstants.key_AppActiveTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ActivationTime));
		AddRalmetorParameter(activationInfo, dict, NEConstants.ralmetorParam_deviceID);
		AddRalmetorParameter(activationInfo, dict, NEConstants.ralmetorParam_androidID);
		activationInfo.Add(NEConstants.key_ActiveScreen, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreScreen));
		AddRalmetorParameter(activationInfo, dict, NEConstants.ralmetorParam_sdCardId);
		AddRalmetorParameter(activationInfo, dict, NEConstants.ralmetorParam_macAddr);
		AddRalmetorParameter(activationInfo, dict, NEConstants.ralmetorParam_androidVersion);
		activationInfo.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		activationInfo.Add(NEConstants.key_AppVersionCode, iAppType);
		activationInfo.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		activationInfo.Add(NEConstants.key_AppVersionNum, strVersionNum);
		
		// The JSON text is encrypted in CBC mode with the fixed IV and PKCS7 padding; see
		// AESEncrypt for the resulting sizes.
		string output = JsonWriter.Serialize(activationInfo);
		return AESEncrypt(output, CipherMode.CBC, false);
	}
	///-----------------Activation Logic End----------------///


	public Dictionary<string, object> GetRalmetorInfo(){
		Dictionary<string, object> deviceInfo;
		// The plugin is queried on every call and nothing is cached, so each record method that
		// calls this sees the device values as they are now.
		string ralmetorDeviceInfo = RalmeTor.GetDeviceInfo();
		// Both an empty reply and the NEConstants.na marker select the fallback dictionary below.
		if (!string.IsNullOrEmpty(ralmetorDeviceInfo) && ralmetorDeviceInfo != NEConstants.na) {
			// Values are whatever objects JsonFx produced for the JSON types, so callers either
			// call ToString on them or copy them across unchanged.
			deviceInfo = JsonReader.Deserialize<Dictionary<string, object>>(ralmetorDeviceInfo);
		}else {
			//json or ralmetor plugin error
			deviceInfo = new Dictionary<string, object>();
			// The fallback fills the device keys the record methods read with txtUnknown. A key
			// not listed here, such as key_upgradedEquipInfo, instead gets unknownStr from
			// AddRalmetorParameter, so two different unknown markers can reach the server.
			deviceInfo.Add(NEConstants.ralmetorParam_deviceID, NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.ralmetorParam_androidID,  NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.ralmetorParam_androidVersion, NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.ralmetorParam_sdCardId, NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.ralmetorParam_macAddr, NEConstants.txtUnknown);
			deviceInfo.Add(@"resolution", NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.unicomSDKsdkVersion, NEConstants.txtUnknown);
			deviceInfo.Add(@"IMEI", NEConstants.txtUnknown);
			deviceInfo.Add(@"macAddr", NEConstants.txtUnknown);
			deviceInfo.Add(@"screen", NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.key_WXDevInfo_StoreIMSI, NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.ralmetorParam_imsi, NEConstants.txtUnknown);
			deviceInfo.Add(NEConstants.phoneType, NEConstants.txtUnknown);
			deviceInfo.Add(@"channelID", NEConstants.txtUnknown);
			// This message is logged only on the fallback path; a successful parse logs nothing.
			NELogger.Log(NEConstants.upperCaseRalmetorJSONErrorMsg);
		}
        return deviceInfo;
    }

	/// <summary>
	/// Returns the seconds elapsed since 1970-01-01 UTC as an integer.
	/// </summary>
	public int GetTimeStamp() {
		// Whole seconds since the Unix epoch, truncated by the int cast: an elapsed span of
		// 1500000000.7 seconds becomes 1500000000. The epoch value has unspecified kind, but
		// subtraction compares ticks only, so the difference is taken directly from UtcNow.
		return (int)(DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}  
	
	/// <summary>
	/// Adds the paramter to the dictionary.
	/// </summary>
	/// <param name="dst">Destination.</param>
	/// <param name="src">Source.</param>
	/// <param name="keyName">Key name.</param>
	public void AddRalmetorParameter(Dictionary<string, object> dst, Dictionary<string, object> src, string keyName) {
		// Copies the source value unchanged when it is present and writes unknownStr otherwise, so
		// the destination always gains keyName; dst.Add throws if keyName is already in dst.
		if(src.ContainsKey(keyName))
			dst.Add(keyName, src[keyName]);
		else {
			dst.Add(keyName, NEConstants.unknownStr);
		}
	}

	public byte[] GetCreateRoleInfo() {
		// Unlike GetLoginInfo, this method does not call InitLogInfo. The IMEI, MAC address and
		// screen therefore come from the last stored values, and the role time is the stored
		// activation time rather than now.
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_deviceID);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidID);
		output.Add(NEConstants.key_ActiveScreen, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreScreen));
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_sdCardId);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_macAddr);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_AppVersionCode, iAppType);
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_AppVersionNum, strVersionNum);
		output.Add(NEConstants.key_Account, strDeviceID);
		// The stored MAC address is sent as both the UUID and the device ID.
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		// The nickname is read from SettingsManager at call time, so it reflects any rename made
		// before this call.
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ActivationTime));
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
	
	/// <summary>
	/// Gets the login info.
	/// </summary>
	/// <returns>The login info.</returns>
	public byte[] GetLoginInfo() {
		// InitLogInfo refreshes the stored device values. The login time is then stored before the
		// dictionary reads it back, so the record carries this call's timestamp.
		InitLogInfo();
		Singleton<VarManager>.Instance.SetVar<int>(NEConstants.key_LastLoginTimeStamp, GetTimeStamp());
		
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_deviceID);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidID);
		output.Add(NEConstants.key_ActiveScreen, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreScreen));
		// Both the imsi parameter and the stored-IMSI key are looked up in the plugin dictionary,
		// not in VarManager.
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_imsi);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.key_WXDevInfo_StoreIMSI);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_sdCardId);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_macAddr);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_AppVersionCode, iAppType);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.unicomSDKsdkVersion);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.phoneType);
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_AppVersionNum, strVersionNum);
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ActivationTime));
		// The deprecated create-role time, the recharge status and the runtime OS version are all
		// sent as a constant 0.
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		output.Add(NEConstants.key_LastLoginTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLoginTimeStamp));
		// The logout time is whatever the previous OnApplicationQuit stored; on a first run it is
		// whatever VarManager holds for a key that was never set.
		output.Add(NEConstants.key_LastLogoutTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLogoutTimeStamp));
		output.Add(NEConstants.key_RechargeStatus, 0);
		output.Add(NEConstants.key_RuntimeOSVersion, 0);
			
		string stringToEncrypt = JsonWriter.Serialize(output);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);	
	}
	
	/// <summary>
	/// Compares the plugin's current IMEI with the stored one. When they differ it dispatches
	/// RESET_STATS and re-runs InitLogInfo, which overwrites the stored IMEI, so the event fires
	/// once per change.
	/// </summary>
	void CheckReinstallApp() {
        string ralmetorPluginDeviceInfoStr = RalmeTor.GetDeviceInfo();
		string storedIMEI = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI);		
		
		// The check is skipped when the plugin gives nothing usable or no real IMEI has been
		// stored yet, so a first activation never counts as a device change.
		if (!string.IsNullOrEmpty(ralmetorPluginDeviceInfoStr) 
		    && ralmetorPluginDeviceInfoStr != NEConstants.na 
		    && !string.IsNullOrEmpty(storedIMEI) 
		    && storedIMEI != NEConstants.txtUnknown) {
			
			Dictionary<string, object> deviceInfo = JsonReader.Deserialize<Dictionary<string, object>>(ralmetorPluginDeviceInfoStr);
			
			// A plugin reply without an IMEI key leaves the stats and the stored values untouched.
			if (deviceInfo.ContainsKey(@"IMEI")) {
				string ralmetorPluginIMEI = deviceInfo[@"IMEI"].ToString();
				// only do the logic below if device was activated before and the current value is valid
				if (ralmetorPluginIMEI != storedIMEI) {
					Singleton<EventManager>.Instance.DispatchEvent(new Tasks.GameEvent(Tasks.GameEvent.RESET_STATS, null));
					InitLogInfo();
				}
			}			
		}
	}
	

	void Start() {
		// Seeds the timer so the first stamp is written checkOnlineTime seconds after Start, not
		// on the first frame.
		oldTime = Time.time; //start counting
	}
	
	void Update(){
		// Runs every frame but writes only once the interval has passed. For example, with oldTime
		// at 100, a frame at Time.time 400.02 writes a stamp and resets oldTime to 400.02, so up
		// to one frame of lag is added per interval.
		if(Time.time - oldTime >= checkOnlineTime){ //online report
			oldTime = Time.time;
		    // Only the stamp is stored here; sending it is left to whatever calls GetOnlineInfo.
		    Singleton<VarManager>.Instance.SetVar<int>(NEConstants.key_LastTimeStampToLog, GetTimeStamp());
		}
	}
	
	/// <summary>
	/// Sends one beat carrying the latest heartbeat stamp. Before Update writes its first stamp in
	/// this run, the log time is a value stored earlier or VarManager's default.
	/// </summary>
	public byte[] GetOnlineInfo() {
		Dictionary<string, object> onlineInfo = new Dictionary<string, object>();
		onlineInfo.Add(NEConstants.key_Account, strDeviceID);
		// The beat count is a constant 1 in every online record.
		onlineInfo.Add(NEConstants.key_OnLineBeatNum, 1);
		onlineInfo.Add(NEConstants.key_LogTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastTimeStampToLog));
		string stringToEncrypt = JsonWriter.Serialize(onlineInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
	
	void OnApplicationQuit() {
		// The logout time is stored before PostLogoutInfo runs. GetLogoutInfo reads this key for
		// both its logout time and its online span.
		Singleton<VarManager>.Instance.SetVar<int>(NEConstants.key_LastLogoutTimeStamp, GetTimeStamp());
		Singleton<HttpBusiness>.Instance.PostLogoutInfo();
	}
	
	public byte[] GetLogoutInfo() {
		// This method does not call InitLogInfo or store any time; it reads the login, logout and
		// activation times already stored.
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_deviceID);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidID);
		output.Add(NEConstants.key_ActiveScreen, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreScreen));
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_imsi);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.key_WXDevInfo_StoreIMSI);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_sdCardId);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_macAddr);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_AppVersionCode, iAppType);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.unicomSDKsdkVersion);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.phoneType);
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_AppVersionNum, strVersionNum);
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_CreateRoleTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ActivationTime));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		output.Add(NEConstants.key_LastLogoutTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLogoutTimeStamp));
		output.Add(NEConstants.key_LastLoginTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLoginTimeStamp));
		// The online span in seconds is stored logout minus stored login; for example, 1600 - 1000
		// gives 600. If the logout stamp is older than the login stamp, the result is negative.
		output.Add(NEConstants.key_onLineTime, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLogoutTimeStamp) - Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_LastLoginTimeStamp));
		// The resolution, version code and screen fields, read at construction, are sent under
		// these three keys.
		output.Add(NEConstants.key_MaxStamina, strResolution);
		output.Add(NEConstants.key_PlayerBattlePower, strVersionCode);
		output.Add(NEConstants.key_JobLevel, strScreen);
		// The create-role function type is read as an int from VarManager and sent under key_VIP.
		output.Add(NEConstants.key_VIP, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_CreateRoleFuncType));
		output.Add(NEConstants.key_totalDevice, 0);
		string stringToEncrypt = JsonWriter.Serialize(output);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
	
	///----------------Upload Max Score Start-------------///

	public byte[] GetNewMaxScoreInfo() {
		// Returns the JSON saved by SaveNewMaxScoreInfo; if the stored value is null or empty,
		// AESEncrypt returns its one-byte array instead.
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogMaxScore);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
		
	public void SaveNewMaxScoreInfo() {
		Dictionary<string, object> output = new Dictionary<string, object>();
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_RoleID, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_RoleIdToLog));
		// Score and accuracy are read as floats and combo as an int; they are sent under
		// key_BattlePower, key_HonourCoinNum and key_JobLevel.
		output.Add(NEConstants.key_BattlePower, Singleton<VarManager>.Instance.GetVar<float>(NEConstants.key_ToLogScore));
		output.Add(NEConstants.key_HonourCoinNum, Singleton<VarManager>.Instance.GetVar<float>(NEConstants.key_ToLogAccuracy));
		output.Add(NEConstants.key_JobLevel, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ToLogCombo));
		// Sends the refresh count minus one: 3 stored refreshes send 2, and 0 sends -1.
		output.Add(NEConstants.key_VIP, (Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ToLogRefreshTimes)) - 1);
		output.Add(NEConstants.key_PlayerLevel, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ToLogResolution));
		string stringToEncrypt = JsonWriter.Serialize(output);
		// Only the JSON text is stored, and each save replaces the previous one, so a record not
		// fetched by GetNewMaxScoreInfo before the next save is lost.
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogMaxScore, stringToEncrypt);
	}
	
	///----------------Upload Max Score End-------------///

	///----------------Upload Sink Reward Start-------------///
	
	public void SaveItemChangeInfo(string itemName, string itemNum, bool isGold) {
		Dictionary<string, object> output = new Dictionary<string, object>();		
		// itemNum is kept as the given string, so it serializes as a JSON string rather than a
		// number.
		output.Add(NEConstants.key_Action, itemName);
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		// The honour-coin rest and money rest fields are fixed at 0.
		output.Add(NEConstants.key_HonourCoinRest, 0);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_Time, GetTimeStamp());
		output.Add(NEConstants.key_Num, itemNum);
		output.Add(NEConstants.key_Account, strDeviceID);
		// isGold only chooses which type constant is sent; all the other fields are the same.
		if (isGold) {
			output.Add(NEConstants.key_Type, NEConstants.itemChangeTypeGold);
		} else {
			output.Add(NEConstants.key_Type, NEConstants.itemChangeOtherPropsType);
		}
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_MoneyRest, 0);		
		string stringToEncrypt = JsonWriter.Serialize(output);
		// Overwrites any pending item-change record that GetItemChangeInfo has not yet fetched.
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogItemChangeInfo, stringToEncrypt);
	}
	
	public byte[] GetItemChangeInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogItemChangeInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
	
	///----------------Upload Sink Reward End-------------///
	
	///----------------Upload Reward Gold Sink Start-------------///	
	
	public void SaveGoldChangeInfo(string rewardName, int rewardGoldNum, int rewardHonourCoinNum) {
		Dictionary<string, object> output = new Dictionary<string, object>();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_Action, rewardName);
		// Gold and honour-coin amounts are sent as given, with the role ID fixed at 0.
		output.Add(NEConstants.key_MoneyNum, rewardGoldNum);
		output.Add(NEConstants.key_HonourCoinNum, rewardHonourCoinNum);
		output.Add(NEConstants.key_Time, GetTimeStamp());
		output.Add(NEConstants.key_RoleID, 0);
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		// Like the other Save methods, this keeps one pending record per key, so a later save
		// replaces an unfetched one.
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogGoldChangeInfo, stringToEncrypt);
	}
	
	public byte[] GetGoldChangeInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogGoldChangeInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}
	
	///----------------Upload Reward Gold Sink End-------------///
	
	/// <summary>
	/// Saves the task events based on if the task was completed or claimed.
	/// Only one is necessary for the class and knows which of them it was.
	/// </summary>
	/// <param name="taskId">Task identifier.</param>
	/// <param name="completed">If set to <c>true</c> completed.</param>
	/// <param name="task">Task reward data.</param>
	public void SaveTaskInfo(int taskId, bool completed, Items.TaskRewardData task) {
		// The record is built the same way whether completed is true or false; only the status
		// constant differs.
		Dictionary<string, object> output = new Dictionary<string, object>();
		output.Add(NEConstants.key_Time, GetTimeStamp());
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_Money, 0);
		output.Add(NEConstants.key_TaskID, taskId);
		
		// use the boolean passed in to determine the integer to associate
		// with the Status key
		if (completed){
			output.Add(NEConstants.key_Status, NEConstants.statusCompleted);
		} else {
			output.Add(NEConstants.key_Status, NEConstants.statusUncompleted);
		}

		// the reward information
		Dictionary<string, object> rewards = new Dictionary<string, object>();
		rewards.Add(NEConstants.key_singalItemNum, task.reward1PotionCount);
		rewards.Add(task.reward2VarName, task.reward2Count);

		// The sign-in coin reward is listed only when the signed-today flag is false; the flag is
		// read here but never changed.
		bool bSignedBefore = Singleton<VarManager>.Instance.GetVar<bool>(NEConstants.key_bSignedToday);
		if(!bSignedBefore) {
			rewards.Add(NEConstants.key_goldNum, task.realSignCoinReward);
		}
		
		output.Add(NEConstants.key_Rewards, rewards);
		output.Add(NEConstants.key_RoleID, 0);
		string stringToEncrypt = JsonWriter.Serialize(output);
		// Replaces any task record that GetTaskInfo has not yet fetched.
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogTaskInfo, stringToEncrypt);
	}
	
	/// <summary>
	/// Gets the task info.
	/// </summary>
	/// <returns>The task info.</returns>
	public byte[] GetTaskInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogTaskInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);
	}

	//--------------Upload Level Start-----------//
	
	public void SaveLevelInfo(bool win, bool usedMagicTime, bool usedReplay) {
		Dictionary<string, object> output = new Dictionary<string, object>();
		// The plugin is queried only for key_upgradedEquipInfo, which the fallback dictionary does
		// not list, so without a plugin reply that field is sent as unknownStr.
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		// Result and type are paired: a win sends 0 with gameResultWin, and a loss sends 1 with
		// gameResultLose.
		if(win) {
			output.Add(NEConstants.key_Result, 0);
			output.Add(NEConstants.key_Type, NEConstants.gameResultWin);
		} else {
			output.Add(NEConstants.key_Result, 1);
			output.Add(NEConstants.key_Type, NEConstants.gameResultLose);
		}
		output.Add(NEConstants.key_Level, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_GateNum));
		// The gate number is sent twice, under key_Level and under the literal stage key.
		output.Add(@"stage", Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_GateNum));
		if(usedMagicTime) {
			output.Add(NEConstants.key_IsUseMagic, 1);
		} else {
			output.Add(NEConstants.key_IsUseMagic, 0);
		}
		output.Add(NEConstants.key_Score, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_scoreForGate));
		output.Add(NEConstants.key_equipID, string.Empty);
		
		// A replayed level sends 2 with a consumption of 0; otherwise it sends 1 with the stored
		// replay consumption.
		if(usedReplay) {
			output.Add(NEConstants.key_IsReplayLevel, 2);
			output.Add(NEConstants.key_ReplayConsumNum, 0);
		} else {
			output.Add(NEConstants.key_IsReplayLevel, 1);
			output.Add(NEConstants.key_ReplayConsumNum, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ReplayConsumNum));
		}
		output.Add(NEConstants.key_MedicineId, string.Empty);
		output.Add(NEConstants.key_winOrLoseEquip, string.Empty);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.key_upgradedEquipInfo);
		// The duration is now minus the stored gate start stamp; for example, a start of 5000 and
		// an end of 5090 give 90 seconds. The start key therefore has to be set when the gate
		// begins.
		int actionStartTime = Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_GateStartTimestamp);
		int actionEndTime = GetTimeStamp();
		output.Add(NEConstants.key_GateStartTime, actionStartTime);
		output.Add(NEConstants.key_GateEndTime, actionEndTime);
		output.Add(NEConstants.key_ActionTimes, actionEndTime - actionStartTime);
		output.Add(NEConstants.key_magicIncreaseNumber, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_MagicTimeCount));
		// The logged score float is sent as star, and the refresh count minus one is sent as VIP,
		// as in SaveNewMaxScoreInfo.
		output.Add(@"star", Singleton<VarManager>.Instance.GetVar<float>(NEConstants.key_ToLogScore));
		output.Add(NEConstants.key_VIP, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_ToLogRefreshTimes)-1);
		output.Add(NEConstants.key_RoleID, 0);
        
        string stringToEncrypt = JsonWriter.Serialize(output);
        Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogLevelInfo, stringToEncrypt);     
	}
	
	public byte[] GetLevelInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogLevelInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);			
	}
	//--------------Upload Level End-------------//
	public void SavePrepaidInfo(string orderName, int orderType, float orderPayment, string productName, int productGold, string serialNumber, string sessionId = ""){
		Dictionary<string, object> output = new Dictionary<string, object>();
		// The plugin dictionary is used here only for the Android version.
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_OrderName, orderName);
		output.Add(NEConstants.key_OrderType, orderType);
		output.Add(NEConstants.key_RechargeStatus, 0);
		output.Add(NEConstants.key_Payment, orderPayment);
		output.Add(NEConstants.key_PaymentChannel, NEConstants.paymentChannel);
		// key_Gold carries the stored single-item count, not productGold; productGold goes under
		// key_ProductsNumber.
		output.Add(NEConstants.key_Gold, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_singalItemNum));
		output.Add(NEConstants.key_RechargeTime, 0);
		output.Add(NEConstants.key_LogTime, GetTimeStamp());
		output.Add(NEConstants.key_ProductName, productName);
		output.Add(NEConstants.key_ProductsNumber, productGold);
		output.Add(NEConstants.key_SerialNumber, serialNumber);
		// sessionId defaults to an empty string, which is still added under its key.
		output.Add(NEConstants.key_SessionID, sessionId);
		output.Add(NEConstants.key_PaymentText, string.Empty);
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogPrepaidInfo, stringToEncrypt);
	}
	
	public byte[] GetPrepaidInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogPrepaidInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);		
	}
	
	/// <summary>
	/// isMaintain is sent under key_ItemNum, while the item source, recharge status, recharge time
	/// and level are fixed at 0.
	/// </summary>
	public void SaveItemBuyInfo(string itemName, string equipId, int itemConsume, int isMaintain, int itemType) {
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_ItemName, itemName);
		output.Add(NEConstants.key_equipID, equipId);
		output.Add(NEConstants.key_Time, GetTimeStamp());
		output.Add(NEConstants.key_equipSource, 0);
		output.Add(NEConstants.key_Money, itemConsume);
		output.Add(NEConstants.key_ItemNum, isMaintain);		
		output.Add(NEConstants.key_ItemType, itemType);
		output.Add(NEConstants.key_Gold, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_singalItemNum));
		output.Add(NEConstants.key_RechargeStatus, 0);
		output.Add(NEConstants.key_RechargeTime, 0);
		output.Add(NEConstants.key_Level, 0);
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogItemBuyInfo, stringToEncrypt);			
	}
	
	public byte[] GetItemBuyInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogItemBuyInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);			
	}
	
	
	/// <summary>
	/// The use and gain records share one shape and differ only in the VarManager key they are
	/// saved under, so each has its own pending slot.
	/// </summary>
	public void SaveYuanbaoUseInfo(string itemName, int yuanbaoUsed) {
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_Action, itemName);
		output.Add(NEConstants.key_Money, yuanbaoUsed);
		output.Add(NEConstants.key_Gold, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_singalItemNum));
		output.Add(NEConstants.key_RechargeStatus, 0);		
		output.Add(NEConstants.key_RechargeTime, 0);
		output.Add(NEConstants.key_Time, GetTimeStamp());
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogYuanbaoUseInfo, stringToEncrypt);				
	}
	
	public byte[] GetYuanbaoUseInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogYuanbaoUseInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);					
	}
	
	public void SaveYuanbaoGainInfo(string itemName, int yuanbaoUsed) {
		Dictionary<string, object> output = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
		output.Add(NEConstants.key_Account, strDeviceID);
		output.Add(NEConstants.key_UUID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_AppChannelCode, GetAPPChannel());
		output.Add(NEConstants.key_DeviceID, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreMacAddr));
		output.Add(NEConstants.key_UserName, Singleton<SettingsManager>.Instance.nickname);
		output.Add(NEConstants.key_CreateRoleTimeDeprecated, 0);
		AddRalmetorParameter(output, ralmetorInfo, NEConstants.ralmetorParam_androidVersion);
		output.Add(NEConstants.key_IMEI, Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_WXDevInfo_StoreIMEI));
		output.Add(NEConstants.key_Action, itemName);
		output.Add(NEConstants.key_Money, yuanbaoUsed);
		output.Add(NEConstants.key_Gold, Singleton<VarManager>.Instance.GetVar<int>(NEConstants.key_singalItemNum));
		output.Add(NEConstants.key_RechargeStatus, 0);		
		output.Add(NEConstants.key_RechargeTime, 0);
		output.Add(NEConstants.key_Time, GetTimeStamp());
		
		string stringToEncrypt = JsonWriter.Serialize(output);
		// Each gain save replaces the previous gain record; it does not touch the pending use
		// record.
		Singleton<VarManager>.Instance.SetVar<string>(NEConstants.key_LogYuanbaoGainInfo, stringToEncrypt);						
	}
	
	public byte[] GetYuanbaoGainInfo() {
		string stringToEncrypt = Singleton<VarManager>.Instance.GetVar<string>(NEConstants.key_LogYuanbaoGainInfo);
		return AESEncrypt(stringToEncrypt, CipherMode.CBC, false);					
	}
	
	/// <summary>
	/// aes encrypt about content
	/// </summary>
	/// <returns>The encrypted bytes.</returns>
	/// <param name="logText">Log text.</param>
	public byte[] AESEncrypt(string logText, CipherMode mode, bool randomIV = false) {
		// For null or empty text the method returns this one-byte array holding 0 instead of
		// ciphertext, so callers always get a non-null array.
		byte[] encrypted = new byte[1];
		
		if(string.IsNullOrEmpty(logText)) {
			return encrypted;
		}
		
		using(Aes aesAlg = Aes.Create()) {
			// The key and IV are the ASCII bytes of constants. AES accepts only 16, 24 or 32 key
			// bytes and a 16-byte IV, so constants of other lengths make these assignments throw.
			aesAlg.Key = System.Text.Encoding.ASCII.GetBytes(NEConstants.aseKey); //16bytes
			// Every call in this class passes randomIV as false, so the fixed-IV, PKCS7 branch is
			// the one in use.
			if(randomIV) {
				aesAlg.GenerateIV(); //random iv
				// Zero padding adds no length marker, so trailing zero bytes in the text cannot be
				// told apart from padding when decrypting.
				aesAlg.Padding = PaddingMode.Zeros;
				aesAlg.Mode = mode;
			} else {
				aesAlg.IV = System.Text.Encoding.ASCII.GetBytes(NEConstants.aseIV); //16byts
				// PKCS7 always adds 1 to 16 bytes: a 20-byte UTF-8 text gives 32 bytes of
				// ciphertext, and a 16-byte text also gives 32.
				aesAlg.Padding = PaddingMode.PKCS7;
				aesAlg.Mode = mode;	
			}
			ICryptoTransform encryptor = aesAlg.CreateEncryptor();
			using(MemoryStream msEncrypt = new MemoryStream()) { 
				using(CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write)) { 
					// StreamWriter writes UTF-8. Disposing it closes the CryptoStream, which
					// flushes the final padded block, so ToArray must come after this statement or
					// the last block would be missing.
					using(StreamWriter swEncrypt = new StreamWriter(csEncrypt)) 
						swEncrypt.Write(logText); 
					// MemoryStream.ToArray still works after the writer's disposal has closed the
					// stream.
					encrypted = msEncrypt.ToArray();
				} 
			}
			// With a random IV the output is the 16 IV bytes followed by the ciphertext, which is
			// the layout AESDecrypt splits apart.
			if(randomIV) {
				byte[] traffic = new byte[encrypted.Length + aesAlg.IV.Length];
				aesAlg.IV.CopyTo(traffic, 0);
				encrypted.CopyTo(traffic, aesAlg.IV.Length);
				return traffic;
			}
		}
		return encrypted;
	}
    
    /// <summary>
    /// get APP channel.
    /// </summary>
    public string GetAPPChannel() {    	
        // The plugin is called only while the cache is empty; a non-empty channel is returned
        // without touching Android.
        if(channel.Equals(string.Empty)) {
			// AndroidJavaObject needs the Android player. The instance is only logged here, and
			// the channel comes from the static method call on the next line.
			AndroidJavaObject jo=new AndroidJavaObject(NEConstants.classNameOfPlugin); 
			Debug.Log(NEConstants.preLog + jo.ToString());
			channel = jo.CallStatic<string>(NEConstants.methodNameOfPlugin);
        }     
		return channel;
    }

	/// <summary>
	/// aes decrypt log content.
	/// </summary>
	public string AESDecrypt(byte[] ciphertext, CipherMode mode, bool randomIV = false)
	{
		// Returned unchanged as empty when randomIV input is shorter than 16 bytes.
		string plaintext = string.Empty;
		using (Aes aesAlg = Aes.Create())
		{
			byte[] src = null;
			aesAlg.Key = System.Text.Encoding.ASCII.GetBytes(NEConstants.aseKey); //16bytes
			if (randomIV) {
				int jj = 0;
				// Input shorter than 16 bytes cannot hold the IV, so the result is empty; exactly
				// 16 bytes leaves an empty ciphertext.
				if(ciphertext.Length < 16)
					return string.Empty;
				src = new byte[ciphertext.Length - 16];
				byte[] iv = new byte[16];
				// Copies the leading 16 bytes as the IV; jj ends at 16, and the loop below
				// continues from there.
				for(; jj < ciphertext.Length && jj < 16; jj++) {
					iv[jj] = ciphertext[jj];
				}
				aesAlg.IV = iv;
				
				int kk = 0;
				// Copies the remaining bytes in order; for example, 48 input bytes give a 32-byte
				// ciphertext.
				while(jj < ciphertext.Length) {
					src[kk++] = ciphertext[jj++];
				}
				aesAlg.Padding = PaddingMode.Zeros;
				aesAlg.Mode = mode;
			}else {
				aesAlg.IV = System.Text.Encoding.ASCII.GetBytes(NEConstants.aseIV); //16byts
				aesAlg.Padding = PaddingMode.PKCS7;
				aesAlg.Mode = mode;
				// The fixed-IV path decrypts the whole array, matching AESEncrypt with randomIV
				// false.
				src = ciphertext;
			}
			
			// The key and IV are passed explicitly, but they equal the values just set on aesAlg.
			ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
			using (MemoryStream msDecrypt = new MemoryStream(src))
			{
				using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
				{
					using (StreamReader srDecrypt = new StreamReader(csDecrypt))
					{
						// StreamReader decodes as UTF-8 by default, matching the writer. With
						// PKCS7, a wrong key or IV or corrupted input usually shows up as a
						// CryptographicException from the padding check during this read.
						plaintext = srDecrypt.ReadToEnd();
					}
				}
			}
		}
		
		return plaintext;
	}
}
