/*
 * Runs the power-up whose id comes from varPicker when the chosen input fires: click, hover in or
 * out, press, release or double click. It slides the button off to x 154 when the power-up becomes
 * unavailable and back to x 0 when it returns. Cast start disables the component and cast stop
 * re-enables it. While disabled, the input handlers and Update do nothing.
 */
using UnityEngine;
using System.Collections;
using Items;
using Social;
using Tasks;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIPerkButton : MonoBehaviour
{
	public enum TriggerMode
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	public VarPicker varPicker = new VarPicker();
	public TriggerMode trigger = TriggerMode.OnClick;
	public bool includeChildren = false;
	
	bool _started = false;
	bool _hovered = false;
	int _hoveredCnt = 0;
	bool _available = true;
		
	void Start()
	{
		Singleton<EventManager>.Instance.AddEventListener(CastEvent.CAST_START, _HidePerkButtonHandler);
		Singleton<EventManager>.Instance.AddEventListener(CastEvent.CAST_STOP, _ShowPerkButtonHandler);
		
		_started = true;
	}
	
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(CastEvent.CAST_START, _HidePerkButtonHandler);
			Singleton<EventManager>.Instance.RemoveEventListener(CastEvent.CAST_STOP, _ShowPerkButtonHandler);
		}
	}
	
	void OnEnable()
	{
		// Re-applies the hover state on re-enable, so hover triggers react to a pointer that moved
		// while disabled. _started skips the enable that comes before Start.
		if (_started && _hovered) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnDisable()
	{
	}
	
	void OnHover(bool _isOver)
	{
		if (enabled)
		{
			if (_isOver && trigger == TriggerMode.OnMouseOver ||
				!_isOver && trigger == TriggerMode.OnMouseOut)
			{
				_activatePower();
			}
			_hovered = _isOver;
		}
	}

	void OnPress(bool _isPressed)
	{
		if (enabled)
		{
			if (_isPressed && trigger == TriggerMode.OnPress ||
				!_isPressed && trigger == TriggerMode.OnRelease)
			{
				_activatePower();
			}
		}
	}
	
	void Update() {
		if (!enabled) {
			return;
		}
		UiConstants powerup = Singleton<PowerUpManager>.Instance.GetPowerUpById(varPicker.selected);
		// _available mirrors whether the button is shown, so each slide runs only on a change. A
		// missing power-up counts as unavailable.
		if (_available) {
			if (powerup == null || !powerup.available) {
				_available = false;
				_hidePerkButton();
			}
		}
		if (!_available && powerup != null && powerup.available) {
			_available = true;
			_showPerkButton("pingPong");
		}
	}

	void OnClick()
	{
		if (enabled && trigger == TriggerMode.OnClick)
		{
			_activatePower();
		}
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == TriggerMode.OnDoubleClick)
		{
			_activatePower();
		}
	}

	void _activatePower() {
		// Availability is checked again here because it can change between Update and the input
		// event.
		UiConstants powerup = Singleton<PowerUpManager>.Instance.GetPowerUpById(varPicker.selected);
		if (powerup != null && powerup.available) {
			powerup.Execute();
		}
	}
	
	void _hidePerkButton() {
		Hashtable targs = new Hashtable();
		targs.Add("time", 0.2f);
		targs.Add("islocal", true);
		targs.Add("x", 154);

		targs.Add("easetype", "easeInExpo");
		iTween.MoveTo(gameObject, targs);
	}
	
	void _showPerkButton(string easeType) {
		Hashtable targs = new Hashtable();
		targs.Add("time", 0.4f);
		targs.Add("islocal", true);
		targs.Add("x", 0);
		targs.Add("easetype", easeType);
		// When the slide-in finishes, reactivateBoost sets enabled back to true.
		targs.Add("oncomplete", "reactivateBoost");
		targs.Add("oncompletetarget", gameObject);
		iTween.MoveTo(gameObject, targs);
	}
	
	void reactivateBoost() {
		enabled = true;
	}
	
	void _HidePerkButtonHandler(EventData e) {
		enabled = false;
	}
	
	void _ShowPerkButtonHandler(EventData e) {
		enabled = true;
	}
}
