/*
 * On click, opens the language popup through PopupManager, passing false.
 */
using UnityEngine;

public class OpenLanguagePopupButton : MonoBehaviour
{
	public OpenLanguagePopupButton () {}

	protected virtual void OnClick ()
	{
		PopupManager.Instance.openPopup(DuckJumpPopup.LANGUAGE, false);
	}
}
