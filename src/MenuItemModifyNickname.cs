/*
 * Binds a toggle to the IS_CUSTOM_NICKNAME variable. The toggle starts from the stored value, and
 * each toggle event writes the new state back.
 */
using UnityEngine;

public class MenuItemModifyNickname : MonoBehaviour {
	public MenuItemModifyNickname () {}

	public UIEventToggle toggle;

	void Start () {
		this.toggle.OnToggleEvent += HandleOnToggleEvent;
		this.toggle.GetComponent<UIToggle>().value = VarManager.Instance.GetVar<bool>(VariableName.IS_CUSTOM_NICKNAME);
	}

	void OnDestroy () {
		this.toggle.OnToggleEvent -= HandleOnToggleEvent;
	}

	private void HandleOnToggleEvent (bool isOn)
	{
		VarManager.Instance.SetVar<bool>(VariableName.IS_CUSTOM_NICKNAME, isOn);
	}
}
