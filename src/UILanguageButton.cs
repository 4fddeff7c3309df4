using UnityEngine;

/// <summary>
/// A language of the language popup: a click loads it.
/// </summary>
public class UILanguageButton : MonoBehaviour
{
	public string cite;

	void OnClick()
	{
		LanguageManager.Instance.LoadLanguage(cite);
	}
}
