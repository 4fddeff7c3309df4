using System;
using UnityEngine;

/// <summary>
/// Tells when its label types a new text: StartTyping when the text changes, StopTyping once the text
/// would be typed out at charactersPerSecond. The label shows the whole text at once.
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
				if (StartTyping != null)
				{
					StartTyping();
				}
			}
		}
		else if (_typing && Time.time >= _typedUntil)
		{
			_typing = false;
			if (StopTyping != null)
			{
				StopTyping();
			}
		}
	}
}
