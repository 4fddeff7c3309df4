/*
 * Keeps a label's font suited to the current language. It remembers the label's starting font and
 * size, and asks FontManager for a replacement whenever SELECTED_LANGUAGE or an event named after
 * the original font is dispatched.
 */
using UnityEngine;
using Social;

public class UIFontChanger : MonoBehaviour {
	private UILabel _label;
	private Object _originalFont;
	private int _originalFontSize;
	void Awake () {
		_label = GetComponent<UILabel>();
		// Stored once, so every update starts from the original font and size rather than from a
		// replacement.
		_originalFont = _label.ambigiousFont;
		_originalFontSize = _label.fontSize;
		EventManager.Instance.AddEventListener("SELECTED_LANGUAGE", _HandleLanguageUpdated);
		EventManager.Instance.AddEventListener(_originalFont.name, _HandleLanguageUpdated);
		_HandleLanguageUpdated(null);
	}

	private void OnDestroy() {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener("SELECTED_LANGUAGE", _HandleLanguageUpdated);
			EventManager.Instance.RemoveEventListener(_originalFont.name, _HandleLanguageUpdated);
		}
	}
	
	private void _HandleLanguageUpdated(EventData e) {
		_UpdateLabel();
	}

	public void UpdateLabel() {
		_UpdateLabel();
	}
	
	private void _UpdateLabel() {
		if (_label != null) {
			FontManager.Instance.GetReplacementFont(_label, _originalFont, _originalFontSize);
		}
	}
}
