using System;
using UnityEngine;

/// <summary>
/// Types its label's text a few characters a frame: a new text starts the typing, and it stops once
/// the whole text is shown.
/// </summary>
public class UITypingLabel : MonoBehaviour
{
	public event Action StartTyping;
	public event Action StopTyping;

	public float charactersPerSecond = 40f;

	private UILabel _label;
	private string _text;
	private float _typedUntil;
	private bool _typing;

	void Awake()
	{
		_label = GetComponent<UILabel>();
		_text = _label.text;
	}

	void Update()
	{
		if (_label.text != _text)
		{
			_text = _label.text;
			_typedUntil = Time.time + _text.Length / charactersPerSecond;
			if (!_typing)
			{
				_typing = true;
				if (StartTyping != null) StartTyping();
			}
		}
		else if (_typing && Time.time >= _typedUntil)
		{
			_typing = false;
			if (StopTyping != null) StopTyping();
		}
	}
}
