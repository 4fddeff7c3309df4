/*
 * On start, sets the child label named "Label" to the localized LOADING_HIGHSCORES text.
 */
using UnityEngine;

using Social;

public class LeaderboardSpinnerRenderer : MonoBehaviour {
	public LeaderboardSpinnerRenderer () {}

	private void Start() {
		UILabel label = ObjectFinder.FindChildByName(gameObject, "Label").GetComponent<UILabel>();
		if (label != null) {
			label.text = LanguageManager.Gets("LOADING_HIGHSCORES");
		}
	}
}
