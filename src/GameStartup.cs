using UnityEngine;

/// <summary>
/// The start object of the main-menu scene: it runs the startup steps of App.Menus, then enters the
/// first state.
/// </summary>
public class GameStartup : MonoBehaviour
{
	void Start()
	{
		Singleton<StateManager>.Instance.state = "mainState";
	}
}
