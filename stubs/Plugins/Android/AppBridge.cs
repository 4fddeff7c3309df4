// Stand-in for the Android activity bridge plug-in: there is no Android activity here, so it logs
// what it was asked and answers as a device with nothing special installed.
using UnityEngine;

namespace Playback
{
	public static class AppBridge
	{
		public static void AddCurrentActivity()
		{
			Debug.Log("[AppBridge] AddCurrentActivity: no Android activity on this device");
		}
	}
}
