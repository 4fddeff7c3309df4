// Stand-in for the RalmeTor SDK: a signed-out, empty service that logs what it was asked.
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
}
