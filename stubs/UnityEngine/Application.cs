// Stand-in for UnityEngine.Application: scenes load by name from what the host registers, the
// persistent data path is the host's data folder, and a screenshot, as nothing renders here, is a blank
// image.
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

		/// <summary>Writes the screen as a PNG: a blank 1x1 image.</summary>
		public static void CaptureScreenshot(string path)
		{
			System.IO.File.WriteAllBytes(path, System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}
}
