using UnityEngine;

/// <summary>
/// A popup PopupManager opens by id: each opening is a new copy of the scene's popup, set up by
/// _Init when it wakes and cleaned up by _Cleanup when it is destroyed on close.
/// </summary>
public class BasePopup : MonoBehaviour
{
	void Awake()
	{
		_Init();
	}

	void OnDestroy()
	{
		_Cleanup();
	}

	protected virtual void _Init()
	{
	}

	protected virtual void _Cleanup()
	{
	}

	public virtual void HandlePopupOpened()
	{
	}

	public virtual void HandlePopupClose()
	{
	}
}
