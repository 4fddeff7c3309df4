/*
 * Resolves prefab keys to Resources.Load paths and instantiates them; a key without a registered
 * path is used as its own path, so registration is only needed where the two differ.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefabs by key: a key is registered with the path Resources.Load takes; a key that isn't
/// registered is its own path.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	private Dictionary<string, string> _resources = new Dictionary<string, string>();

	public void RegisterResource(string name, string path)
	{
		// Registering a key again overwrites its earlier path.
		_resources[name] = path;
	}

	public bool ResourceExists(string name)
	{
		// Reports registrations only; an unregistered key may still load through the fallback
		// path.
		return _resources.ContainsKey(name);
	}

	public string GetResourceByName(string name)
	{
		string path;
		return _resources.TryGetValue(name, out path) ? path : name;
	}

	public GameObject GetByName(string name)
	{
		string path = GetResourceByName(name);
		return (GameObject)Resources.Load(path, typeof(GameObject));
	}

	public GameObject InstantiateByName(string name)
	{
		return InstantiateByName(name, Vector3.zero, null);
	}

	public GameObject InstantiateByName(string name, Vector3 position, GameObject parent)
	{
		GameObject prefab = GetByName(name);
		// A prefab that fails to load yields null instead of throwing.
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
