// Stand-in for NGUI's UIToggle: holds whether it is checked, and whether it starts so; a click flips
// it and a change tells onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	private bool _value;

	public bool startsActive;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool value
	{
		get { return _value; }
		set
		{
			if (_value == value) return;
			_value = value;
			foreach (EventDelegate handler in onChange.ToArray()) handler.Execute();
		}
	}

	void OnClick()
	{
		value = !value;
	}
}
