/*
 * One day slot in the sign-in reward strip. Init applies the normal 35×35 look, SetToday applies
 * the larger 50×50 look with the today text, and SetActive toggles the active icon.
 */
using UnityEngine;
using Utility;

public class SignReward : MonoBehaviour {

    public UISprite activeIconSprite;

	public UILabel dayLabel;

	public UILabel coinLabel;

    public void Init() {
        dayLabel.height = 35;
        dayLabel.width = 35;
        dayLabel.color = new Color32(83, 19, 8, 255);
    }

    public void SetActive(bool activeVar) {
        activeIconSprite.enabled = activeVar;
    }

    public void SetToday() {
        dayLabel.height = 50;
        dayLabel.width = 50;
        dayLabel.color = new Color32(176, 71, 51, 255);
        dayLabel.text = SignConstants.TODAY_TEXT;
    }
}
