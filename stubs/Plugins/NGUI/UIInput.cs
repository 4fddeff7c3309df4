// Stand-in for NGUI's UIInput: holds the text typed into it, and tells onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	private string _value = string.Empty;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public string value
	{
		get { return _value; }
		set
		{
			if (_value == value) return;
			_value = value;
			foreach (EventDelegate handler in onChange.ToArray()) handler.Execute();
		}
	}
}
