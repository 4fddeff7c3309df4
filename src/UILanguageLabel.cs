/*
 * Sets a label's text from LanguageManager by languageID at start and on each SELECTED_LANGUAGE
 * change, and adds a UIFontChanger when the object has none.
 */
using UnityEngine;
using Social;

public class UILanguageLabel : MonoBehaviour {
	
	public string languageID;

	private UILabel label;
	
	private void Start() {
		label = GetComponent<UILabel>();
		EventManager.Instance.AddEventListener(Var.SELECTED_LANGUAGE, _HandleLanguageUpdated);

		_HandleLanguageUpdated(null);
		// The font changer is added after the first text update, so it applies its font to the
		// translated text.
		if (gameObject.GetComponent<UIFontChanger>() == null) {
			gameObject.AddComponent<UIFontChanger>();
		}
	}

	private void OnDestroy() {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(Var.SELECTED_LANGUAGE, _HandleLanguageUpdated);
		}
	}

	public void UpdateLabel() {
		_UpdateLabel();
	}
	
	private void _HandleLanguageUpdated(EventData e) {
		_UpdateLabel();
	}
	
	private void _UpdateLabel() {
		if (label != null) {
			label.text = LanguageManager.Instance.GetById(languageID);
		}
	}
}
