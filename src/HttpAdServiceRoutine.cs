/*
 * Reports the device once to an ad-tracking server. It takes a machine id from LogUtil and the
 * advertising id from a native iOS call, and sends both in a GET request. On success it marks the
 * machine active and removes itself; on failure it retries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

class HttpAdServiceRoutine : MonoBehaviour
{
	[DllImport ("__Internal")]
	private static extern string GetDeviceInfoIdfa();

	private byte[] swData;

	public void SendMessage()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();

		Dictionary<string, object> ralmetorInfo = LogUtil.Instance.GetRalmetorInfo();
		LogUtil.Instance.AddRalmetorParameter(dictionary, ralmetorInfo, VarConsts.RALMETOR_MACHINE_ID);
		dictionary.Add(VarConsts.RALMETOR_IDFA, GetDeviceInfoIdfa());

		string userId = dictionary[VarConsts.RALMETOR_MACHINE_ID] as string;
		string idfv = dictionary[VarConsts.RALMETOR_IDFA] as string;

		string query = string.Format("http://tracker.example/tracker?muid={0}&idfv={1}&ctype=ios_ad", userId, idfv);
		NELogger.LogWarning(query);

		WWW www = new WWW(query);
		StartCoroutine(_SendMessage(www));
	}

	private IEnumerator _SendMessage(WWW www)
	{
		yield return www;
		if (www.error == null)
		{
			Singleton<VarManager>.Instance.SetVar<bool>(VarConsts.RALMETOR_MACHINE_ACTIVE, true);
			Destroy(this, 1f);
		}
		else
		{
			// Invoke calls the parameterless SendMessage by name, so a failed request is repeated
			// every 60 seconds until one succeeds.
			Invoke("SendMessage", 60.0f);
		}
	}
}
