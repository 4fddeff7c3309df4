// Stand-in for UnityEngine.Resources: a file under the resources folder loads as a TextAsset; any other
// path gives a blank placeholder prefab named by the path, the same one each time.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Engine.resourcesPath, Path.GetDirectoryName(path) ?? string.Empty);
			if (systemTypeInstance != typeof(GameObject) && Directory.Exists(dir))
			{
				foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
					return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			}
			GameObject prefab;
			if (!_prefabs.TryGetValue(path, out prefab))
			{
				prefab = GameObject.Placeholder(path, true);
				_prefabs[path] = prefab;
			}
			return typeof(Component).IsAssignableFrom(systemTypeInstance) ? prefab.GetComponent(systemTypeInstance) : prefab;
		}

		internal static void Forget() { _prefabs.Clear(); }
	}

	public class TextAsset : Object
	{
		private readonly byte[] _bytes;

		internal TextAsset(byte[] bytes) { _bytes = bytes; }

		public string text { get { return System.Text.Encoding.UTF8.GetString(_bytes); } }
	}
}
