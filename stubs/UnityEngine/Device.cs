// Stand-ins for the device calls: SystemInfo and AndroidJavaObject answer as a device with nothing
// special installed (unknown values, no plug-in classes), and the Java calls are logged.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "unknown"; } }

		public static string processorType { get { return "unknown"; } }

		public static int processorCount { get { return System.Environment.ProcessorCount; } }

		public static string graphicsDeviceName { get { return "unknown"; } }
	}

	public class AndroidJavaObject
	{
		private readonly string _className;

		public AndroidJavaObject(string className, params object[] args)
		{
			_className = className;
			Debug.Log("[Android] new " + className + ": no such class on this device");
		}

		/// <summary>The class isn't there: an empty answer.</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("[Android] " + _className + "." + methodName + ": no answer");
			return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("[Android] " + _className + "." + methodName + ": no such method on this device");
		}

		public override string ToString() { return _className; }
	}
}
