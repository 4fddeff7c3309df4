// Stand-in for the RalmeTor SDK: a signed-out, empty service that logs what it was asked.
using System;
using UnityEngine;

public static class RalmeTor
{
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

	/// <summary>A share with the SDK's players: logged, nothing is posted while signed out.</summary>
	public static void ShareWithRalmetor(bool withImage, int type, bool toWall, string imagePath, string text, Action<string> onSuccess, Action<string> onFailure)
	{
		Debug.Log("[RalmeTor] ShareWithRalmetor " + imagePath + " \"" + text + "\": signed out, nothing posted");
	}
}
