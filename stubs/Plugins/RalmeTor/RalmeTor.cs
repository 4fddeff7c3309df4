// Stand-in for the RalmeTor SDK: a signed-out, empty service that logs what it was asked. Its
// ranking requests answer, a frame later, with its error for nobody signed in.
using System;
using System.Collections;
using UnityEngine;

public static class RalmeTor
{
	/// <summary>The ranking answers' error code: nobody is signed in.</summary>
	private const int NOT_SIGNED_IN = -1;

	/// <summary>No device information: the game falls back to its "unknown" values.</summary>
	public static string GetDeviceInfo()
	{
		Debug.Log("[RalmeTor] GetDeviceInfo: none");
		return string.Empty;
	}

	/// <summary>Nobody is signed in: no account.</summary>
	public static string GetAccountInfo()
	{
		Debug.Log("[RalmeTor] GetAccountInfo: signed out");
		return string.Empty;
	}

	/// <summary>The SDK's own screen: nothing is shown while signed out.</summary>
	public static void Show(int page)
	{
		Debug.Log("[RalmeTor] Show " + page + ": signed out, nothing shown");
	}

	/// <summary>The player's rank and the rows around it (answer OpCode 6).</summary>
	public static void GetMyRank(int rankId, int page, int count, MonoBehaviour owner, Action<string> callback)
	{
		_AnswerSignedOut("GetMyRank " + rankId, 6, owner, callback);
	}

	/// <summary>The top list (answer OpCode 5).</summary>
	public static void GetWholeRank(int rankId, int type, int from, int to, MonoBehaviour owner, Action<string> callback)
	{
		_AnswerSignedOut("GetWholeRank " + rankId, 5, owner, callback);
	}

	private static void _AnswerSignedOut(string request, int opCode, MonoBehaviour owner, Action<string> callback)
	{
		Debug.Log("[RalmeTor] " + request + ": signed out");
		owner.StartCoroutine(_Answer("{\"ErrCode\":" + NOT_SIGNED_IN + ",\"OpCode\":" + opCode + "}", callback));
	}

	private static IEnumerator _Answer(string json, Action<string> callback)
	{
		yield return null;
		callback(json);
	}

	/// <summary>A share with the SDK's players: logged, nothing is posted while signed out.</summary>
	public static void ShareWithRalmetor(bool withImage, int type, bool toWall, string imagePath, string text, Action<string> onSuccess, Action<string> onFailure)
	{
		Debug.Log("[RalmeTor] ShareWithRalmetor " + imagePath + " \"" + text + "\": signed out, nothing posted");
	}
}
