/*
 * Binds a UIToggleButton to a variable in both directions: a value of exactly 1 selects the
 * toggle, and toggling writes 1 or 0 back as an int.
 */
using UnityEngine;
using Text;

public class UIVarToggleButton : UIVarOutput {

    private UIToggleButton _toggle;

    protected override void _Init() {
        // Fetched before base._Init, because that call already runs _SetValue.
        _toggle = gameObject.GetComponent<UIToggleButton>();
        if (_toggle == null) {
            NELogger.Log(StringTable.logger_UIToggleButtonNotExist());
        }
        else {
            _toggle.OnSelectedChange += _HandleToggleButtonChange;
        }
        base._Init();
    }

    protected override void _Cleanup() {
        base._Cleanup();
        if (_toggle) {
            _toggle.OnSelectedChange -= _HandleToggleButtonChange;
        }
    }

    protected override void _SetValue(float f) {
        bool selected = f == 1.0f;
        // Without a toggle this does nothing. Assigning only on a difference avoids re-setting a
        // toggle already in that state.
        if (_toggle && _toggle.selected != selected) {
            _toggle.selected = selected;
        }
    }

    private void _HandleToggleButtonChange(UIToggleButton button) {
        // Wraps the write so that the variable's own change event does not run _SetValue back onto
        // the toggle.
        _ignoreEvents = true;
        Singleton<VarManager>.Instance.SetVar<int>(varPicker.selected, button.selected ? 1 : 0);
        _ignoreEvents = false;
    }
}
