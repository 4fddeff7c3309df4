using UnityEngine;

/// <summary>
/// The scene's objects by name.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
	public GameObject GetObject(string name)
	{
		return GameObject.Find(name);
	}

	public T GetComponent<T>(string name)
	{
		return GetObject(name).GetComponent<T>();
	}
}
