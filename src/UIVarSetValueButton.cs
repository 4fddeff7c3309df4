/*
 * On NGUI's OnClick message, stores valueToSet as a float in the variable chosen by varPicker.
 */
using UnityEngine;

public class UIVarSetValueButton : MonoBehaviour {

    public VarPicker varPicker;
    public float valueToSet;

    void OnClick() {
        Singleton<VarManager>.Instance.SetVar<float>(varPicker.selected, valueToSet);
    }
}
