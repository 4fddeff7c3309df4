using UnityEngine;

/// <summary>
/// The game's log.
/// </summary>
public static class NELogger
{
	/// <summary>
	/// The tags of TagLog.
	/// </summary>
	public static class TAG
	{
		public const string Socket = "Socket";
	}

	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void TagLog(string tag, object message)
	{
		Debug.Log("[" + tag + "] " + message);
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
