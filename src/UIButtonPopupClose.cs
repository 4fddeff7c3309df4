/*
 * Closes the assigned popup through PopupManager when one chosen NGUI interaction arrives: click,
 * hover in or out, press, release or double click. Each message handler checks that the component
 * is enabled and the trigger matches before calling Send.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupClose : MonoBehaviour
{
	public GameObject popup;
	public enum PopupCloseTrigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public PopupCloseTrigger trigger = PopupCloseTrigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;
	bool mHighlighted = false;

	void Start () { mStarted = true; }

	/// <summary>
	/// After the first Start, hover is re-checked on enable if the button was highlighted. This
	/// lets a hover-out trigger fire for a pointer that left while the button was disabled.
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
			if (isOver && trigger == PopupCloseTrigger.OnMouseOver ||
				!isOver && trigger == PopupCloseTrigger.OnMouseOut) Send();
			mHighlighted = isOver;
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == PopupCloseTrigger.OnPress ||
				!isPressed && trigger == PopupCloseTrigger.OnRelease)
				Send();
		}
	}

	void OnClick () { if (enabled && trigger == PopupCloseTrigger.OnClick) Send(); }
	void OnDoubleClick () { if (enabled && trigger == PopupCloseTrigger.OnDoubleClick) Send(); }

	void Send ()
	{
		// With no popup assigned, the trigger does nothing.
		if (popup == null){
			return;
		}

		Singleton<PopupManager>.Instance.ClosePopup(popup);
	}
}
