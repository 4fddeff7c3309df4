// Stand-in for UnityEngine.Application: scenes load by name from what the host registers, and the
// persistent data path is the host's data folder.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static string persistentDataPath
		{
			get
			{
				System.IO.Directory.CreateDirectory(Engine.dataPath);
				return Engine.dataPath;
			}
		}

		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestSceneAsync(name); }
	}
}
