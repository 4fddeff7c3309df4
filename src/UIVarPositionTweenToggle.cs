/*
 * Moves the object between two local positions according to the variable's value. Exactly 1 picks
 * varTruePosition, and any other value, such as 0 or 2, picks varFalsePosition, each with its own
 * duration.
 */
using UnityEngine;
using System.Collections;
using Text;

public class UIVarPositionTweenToggle : UIVarOutput {

    public Vector3 varTruePosition;
    public Vector3 varFalsePosition;

    public float tweenToTrueDuration = 1.0f;
    public float tweenToFalseDuration = 1.0f;

    protected override void _SetValue(float f) {

        Vector3 tweenPosition;
        float tweenDuration;
        if (f == 1.0f) {
            tweenPosition = varTruePosition;
            tweenDuration = tweenToTrueDuration;
        }
        else {
            tweenPosition = varFalsePosition;
            tweenDuration = tweenToFalseDuration;
        }

        // Nothing starts when the object already sits at the chosen position.
        if (tweenPosition != transform.localPosition) {
            // A zero duration places the object immediately instead of tweening.
            if (tweenDuration == 0.0f) {
                transform.localPosition = tweenPosition;
            }
            else {
                // Builds the iTween option table. Its keys come from StringTable, and its values
                // are the chosen duration, the target position and two true flags.
                Hashtable options = new Hashtable();
                options.Add(StringTable.islocal(), true);
                options.Add(StringTable.time(), tweenDuration);
                options.Add(StringTable.position(), tweenPosition);
                options.Add(StringTable.ignoretimescale(), true);
                iTween.MoveTo(this.gameObject, options);
            }
        }
    }
}
