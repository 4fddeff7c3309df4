/*
 * Shows a per-world variable as text on every UILabel on the object. The value read is the one
 * stored under the current world's name followed by the picked variable name. Labels refresh when
 * the current world changes, when the plain variable changes, or when any world's copy of it
 * changes.
 */
using System;
using UnityEngine;
using Social;
using Text;

public class UIVarPerWorldLabelOutput : UIVarOutput {

    protected UILabel[] _labels;
    public bool showZero = true;
    public string preFix = string.Empty;
    public string postFix = string.Empty;

    protected override void _Init() {
        // Must run before base._Init, because that call already reaches _SetValue and so iterates
        // _labels.
        _labels = gameObject.GetComponents<UILabel>();
        base._Init();
        Singleton<EventManager>.Instance.AddEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
        // One listener per world, because each world's copy raises an event named world name plus
        // variable name. A change to a world that is not current still redraws, using the current
        // world's value.
        foreach (string w in Singleton<WorldManager>.Instance.worldNames) {
            Singleton<EventManager>.Instance.AddEventListener( w + varPicker.selected, _HandleVarChanged );
        }
    }

    protected override void _Cleanup() {
        base._Cleanup();
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
            if (Singleton<WorldManager>.exists) {
                foreach (string w in Singleton<WorldManager>.Instance.worldNames) {
                    Singleton<EventManager>.Instance.RemoveEventListener( w + varPicker.selected, _HandleVarChanged );
                }
            }
        }
    }

    private void _HandleCurrentWorldChange(EventData e) {
        _UpdateLabels(_val);
    }

    protected override void _SetValue(float f) {
        _UpdateLabels(f);
    }

    protected void _UpdateLabels(float f) {
        foreach (UILabel label in _labels) {
            // With showZero off, a zero hides each label through alpha and leaves its previous
            // text in place.
            if (!showZero && f == 0) {
                label.alpha = 0.0f;
            }
            else {
                label.alpha = 1.0f;
                label.text = preFix + f.ToString() + postFix;
            }
        }
    }

    protected override float _GetVal() {
        // For world name W and picked variable V, the variable read is the one named "WV".
        string worldName = Singleton<VarManager>.Instance.GetVar<string>(StringTable.var_currentWorldName());
        return Convert.ToSingle(Singleton<VarManager>.Instance.GetVarGeneric(worldName + varPicker.selected));
    }

}
