/*
 * Shows one life slot by number. The slot is hidden above lifeLimit, shows a cross once that life
 * is lost, and shows a dot while it is held. It is re-evaluated whenever lifeLimit changes.
 */
using UnityEngine;
using Social;

public class UILifeMeter : UIVarOutput {
	
	public int life;
	public GameObject cross;
	public GameObject dot;
	
	protected override void _Init() {
		base._Init();
		
		Singleton<EventManager>.Instance.AddEventListener(VariableDefinitions.lifeLimit, _LifeLimitChangeEventListener);
	}
	
	protected override void _Cleanup() {
		base._Cleanup();

		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(VariableDefinitions.lifeLimit, _LifeLimitChangeEventListener);
		}
	}
			
	protected override void _SetValue(float val) {
		if (life > Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.lifeLimit)) {
			gameObject.SetActive(false);
		} else if ((Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.lifeLimit) - val) >= life) {
			gameObject.SetActive(true);
			cross.SetActive(true);
			dot.SetActive(false);
		} else {
			gameObject.SetActive(true);
			cross.SetActive(false);
			dot.SetActive(true);
		}
	}
	
	void _LifeLimitChangeEventListener(EventData e) {
		_SetValue(_val);
	}
	
}
