using UnityEngine;

/// <summary>
/// Base of the game's managers: Instance finds the one in the scene, or makes an object carrying it
/// when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public static bool exists
	{
		get { return _instance != null; }
	}
}
