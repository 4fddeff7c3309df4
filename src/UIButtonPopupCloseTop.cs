/*
 * Uses the same trigger handling as the popup close button, but closes whichever popup is on top
 * in PopupManager instead of an assigned one.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupCloseTop : MonoBehaviour
{
	public enum PopupCloseTopTrigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public PopupCloseTopTrigger trigger = PopupCloseTopTrigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;
	bool mHighlighted = false;

	void Start () { mStarted = true; }

	/// <summary>
	/// Re-checks hover only after Start has run and the button was last highlighted, so enabling a
	/// button that was never hovered sends nothing.
	/// </summary>
	void OnEnable ()
	{
		if (mStarted && mHighlighted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == PopupCloseTopTrigger.OnMouseOver ||
				!isOver && trigger == PopupCloseTopTrigger.OnMouseOut) Send();
			// Recorded only while enabled, since OnEnable relies on it.
			mHighlighted = isOver;
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == PopupCloseTopTrigger.OnPress ||
				!isPressed && trigger == PopupCloseTopTrigger.OnRelease)
				Send();
		}
	}

	void OnClick () { if (enabled && trigger == PopupCloseTopTrigger.OnClick) Send(); }
	void OnDoubleClick () { if (enabled && trigger == PopupCloseTopTrigger.OnDoubleClick) Send(); }

	void Send ()
	{
        Singleton<PopupManager>.Instance._CloseTopPopup();
	}
}
