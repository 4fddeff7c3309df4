using System.Collections;
using Callbacks;
using Common;
using UnityEngine;

/// <summary>
/// Posts the log protocol's records, as LogUtil builds them, to the log server; the record's type
/// goes in the address. Sends gift codes to the gift server through its routine.
/// </summary>
public class HttpBusiness : Singleton<HttpBusiness>
{
	public const string LOG_SERVER_URL = "http://log.example/log?type=";

	public void PostLoginInfo()
	{
		_Post(EventNames.Login, LogUtil.Instance.GetLoginInfo());
	}

	public void PostLogoutInfo()
	{
		_Post(EventNames.Logout, LogUtil.Instance.GetLogoutInfo());
	}

	public void PostGoldChangeInfo()
	{
		_Post(EventNames.GoldChange, LogUtil.Instance.GetGoldChangeInfo());
	}

	public void PostItemChangeInfo()
	{
		_Post(EventNames.ItemChange, LogUtil.Instance.GetItemChangeInfo());
	}

	public void PostPrepaidInfo()
	{
		_Post(EventNames.Prepaid, LogUtil.Instance.GetPrepaidInfo());
	}

	public void PostTaskInfo()
	{
		_Post(EventNames.Task, LogUtil.Instance.GetTaskInfo());
	}

	public void PostLevelInfo()
	{
		_Post(EventNames.Level, LogUtil.Instance.GetLevelInfo());
	}

	public void PostYuanbaoUseInfo()
	{
		_Post(EventNames.YuanbaoUse, LogUtil.Instance.GetYuanbaoUseInfo());
	}

	/// <summary>
	/// The gift server's answer, the rewards already added, goes to the handler.
	/// </summary>
	public void HttpSendAndroidGiftRoutine(string code, ResultHandler handler)
	{
		HttpAndroidGiftRoutine routine = GetComponent<HttpAndroidGiftRoutine>();
		if (routine == null)
		{
			routine = gameObject.AddComponent<HttpAndroidGiftRoutine>();
		}
		routine.SendGiftQueryInfo(code, handler);
	}

	/// <summary>
	/// Sends the player's power, the score record of the best round.
	/// </summary>
	public void HttpSendGiftRoutine()
	{
		_Post(EventNames.MaxScore, LogUtil.Instance.GetNewMaxScoreInfo());
	}

	private void _Post(string type, byte[] record)
	{
		StartCoroutine(_Send(new WWW(LOG_SERVER_URL + type, record)));
	}

	private IEnumerator _Send(WWW www)
	{
		yield return www;
		if (www.error != null)
		{
			NELogger.LogWarning("Log not sent to " + www.url + ": " + www.error);
		}
	}
}
