using UnityEngine;

/// <summary>
/// A check box that tells OnToggleEvent its new state whenever its UIToggle changes.
/// </summary>
public class UIEventToggle : MonoBehaviour
{
	public delegate void ToggleHandler(bool isOn);

	public event ToggleHandler OnToggleEvent;

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		toggle.onChange.Add(new EventDelegate(() =>
		{
			if (OnToggleEvent != null)
			{
				OnToggleEvent(toggle.value);
			}
		}));
	}
}
