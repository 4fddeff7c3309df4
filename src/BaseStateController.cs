using UnityEngine;

/// <summary>
/// One named state of StateManager: enabled when the game enters it, disabled when it leaves, and
/// updated each frame while it is current.
/// </summary>
public class BaseStateController : MonoBehaviour
{
	void Awake()
	{
		_Init();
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
