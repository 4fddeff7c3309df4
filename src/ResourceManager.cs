using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefabs by key: a key is registered with the path Resources.Load takes.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	private Dictionary<string, string> _resources = new Dictionary<string, string>();

	public void RegisterResource(string name, string path)
	{
		_resources[name] = path;
	}

	public bool ResourceExists(string name)
	{
		return _resources.ContainsKey(name);
	}

	/// <summary>
	/// The registered path, or null for an unknown key.
	/// </summary>
	public string GetResourceByName(string name)
	{
		string path;
		if (_resources.TryGetValue(name, out path))
		{
			return path;
		}
		NELogger.LogWarning("No resource registered as " + name);
		return null;
	}

	public GameObject GetByName(string name)
	{
		string path = GetResourceByName(name);
		return path == null ? null : (GameObject)Resources.Load(path, typeof(GameObject));
	}

	public GameObject InstantiateByName(string name, Vector3 position, GameObject parent)
	{
		GameObject prefab = GetByName(name);
		if (prefab == null)
		{
			return null;
		}
		GameObject instance = (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
		if (parent != null)
		{
			instance.transform.parent = parent.transform;
		}
		return instance;
	}
}
