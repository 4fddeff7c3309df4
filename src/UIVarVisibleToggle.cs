/*
 * Activates the object when the variable is exactly 1 and deactivates it otherwise, with inverse
 * swapping the two cases; the listener persists while the object is inactive.
 */
using UnityEngine;

public class UIVarVisibleToggle : UIVarOutput {

    public bool inverse = false;

    protected override void _SetValue(float f) {
        bool setTo = f == 1.0f;
        if (inverse) {
            setTo = !setTo;
        }
        gameObject.SetActive(setTo);
    }
}
