/*
 * Opens the picked popup through PopupManager when the chosen NGUI interaction arrives, using the
 * same trigger checks as the close buttons. Send can refuse: with onlyInState set, the
 * StateManager must be in the picked state.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonPopupOpen : MonoBehaviour
{
	public PopupPicker popupPicker;
	public StatePicker statePicker;
	public bool onlyInState;
	public bool onlyAsFirstPopup;

	public enum PopupOpenTrigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public PopupOpenTrigger trigger = PopupOpenTrigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;
	bool mHighlighted = false;

	void Start () { mStarted = true; }

	void OnEnable ()
	{
		if (mStarted && mHighlighted)
			OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == PopupOpenTrigger.OnMouseOver ||
				!isOver && trigger == PopupOpenTrigger.OnMouseOut) Send();
			mHighlighted = isOver;
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == PopupOpenTrigger.OnPress ||
				!isPressed && trigger == PopupOpenTrigger.OnRelease)
				Send();
		}
	}

	void OnClick () { if (enabled && trigger == PopupOpenTrigger.OnClick) Send(); }
	void OnDoubleClick () { if (enabled && trigger == PopupOpenTrigger.OnDoubleClick) Send(); }

	void Send ()
	{
		if (onlyInState && Singleton<StateManager>.Instance.state != statePicker.selected){
			return;
		}

		// For example, with onlyAsFirstPopup set and one popup already open, this returns and
		// nothing opens.
		if (onlyAsFirstPopup && Singleton<PopupManager>.Instance.openPopupCount != 0){
			return;
		}

		Singleton<PopupManager>.Instance.openPopup(popupPicker.selected, false);
	}
}
