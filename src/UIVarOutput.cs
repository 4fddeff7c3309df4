/*
 * Base for components that mirror one variable. Start subscribes to the event named after the
 * picked variable and pushes its current value through _SetValue. Subclasses override _SetValue,
 * _GetVal, _Init and _Cleanup to change what is read or shown.
 */
using System;
using UnityEngine;
using Social;

public class UIVarOutput : MonoBehaviour {

    protected bool _ignoreEvents = false;

    public VarPicker varPicker = new VarPicker();

	// Use this for initialization
	void Start () {
	   _Init();
	}

    void OnDestroy() {
        _Cleanup();
    }

    protected virtual void _Init() {
        Singleton<EventManager>.Instance.AddEventListener( varPicker.selected, _HandleVarChanged );
        _SetValue(_val);        
    }

    protected virtual void _Cleanup() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener( varPicker.selected, _HandleVarChanged );
        }
    }
	
    protected void _HandleVarChanged(EventData e) {
        // Subclasses set _ignoreEvents while they write the variable themselves, so their own
        // write is not fed back into _SetValue.
        if (_ignoreEvents) {return;}
        _SetValue(_val);
    }

    protected virtual void _SetValue(float f) {}

    protected float _val {
        get {
            return _GetVal();
        }
    }
    protected virtual float _GetVal() {
        // Convert.ToSingle turns a bool into 1 or 0 and a null value into 0.
        return Convert.ToSingle(Singleton<VarManager>.Instance.GetVarGeneric(varPicker.selected));
    }
}
