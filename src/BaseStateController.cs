using UnityEngine;

/// <summary>
/// One named state of StateManager: enabled when the game enters it, disabled when it leaves, and
/// updated each frame while it is current.
/// </summary>
public class BaseStateController : MonoBehaviour
{
	/// <summary>
	/// The main camera's zoom.
	/// </summary>
	protected ZoomCamera _zoomCamera;

	void Awake()
	{
		_zoomCamera = Singleton<SceneManager>.Instance.GetComponent<ZoomCamera>(Common.SceneObjectNames.MAIN_CAMERA);
		_Init();
	}

	/// <summary>
	/// Starts a round: START_GAME.
	/// </summary>
	protected void _StartGame()
	{
		Singleton<GameManager>.Instance.paused = false;
		Singleton<EventManager>.Instance.DispatchEvent(new Tasks.GameEvent(Tasks.GameEvent.START_GAME));
	}

	/// <summary>
	/// Ends a round's pause before the round is reset.
	/// </summary>
	protected void _Reset()
	{
		Singleton<GameManager>.Instance.paused = false;
	}

	/// <summary>
	/// Slides an element of the screen sideways by x.
	/// </summary>
	protected void _MoveUIElement(GameObject element, float x)
	{
		iTween.MoveTo(element, iTween.Hash("x", element.transform.localPosition.x + x, "islocal", true, "time", 0.5f));
	}

	protected virtual void _Init()
	{
	}

	public virtual void Enable(string previousState_p, object data_p = null)
	{
	}

	public virtual void Disable(string nextState_p)
	{
	}

	public virtual void UpdateController()
	{
	}
}
