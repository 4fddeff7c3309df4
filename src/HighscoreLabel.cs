/*
 * Cycles the attached UILabel through four fixed colours, moving to the next colour every few
 * frames and wrapping back to the first.
 */
using UnityEngine;

public class HighscoreLabel : MonoBehaviour {
	
	UILabel _label;
	
	Color _color1;
	Color _color2;
	Color _color3;
	Color _color4;
	
	int _toggle = 0;
	int _counter = 0;
	/// <summary>
	/// _counter runs from 0 up to _cycle before the colour advances, so with _cycle 4 each colour
	/// is held for five Update calls.
	/// </summary>
	int _cycle = 4;
	int _numColors = 4;
	
	// Use this for initialization
	void Start () {
		_color1 = new Color(0.94509804f, 0.34117648f, 0.5647059f, 1);
		_color2 = new Color(0.94509804f, 0.34117648f, 0.8392157f, 1);
		_color3 = new Color(0.34117648f, 0.6117647f, 0.94509804f, 1);
		_color4 = new Color(0.6117647f, 0.34117648f, 0.94509804f, 1);
		
		_label = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if (_counter == _cycle) {
			// With four colours, _toggle goes 0, 1, 2, 3 and then back to 0. It never leaves the
			// range the switch covers.
			if (_toggle >= _numColors - 1) {
				_toggle = 0;
			} else {
				_toggle++;
			}
			_counter = 0;
		} else {
			_counter++;
		}
		
		switch (_toggle) {
			case 0:
				_label.color = _color1;
				break;
			case 1:
				_label.color = _color2;
				break;
			case 2:
				_label.color = _color3;
				break;
			case 3:
				_label.color = _color4;
				break;
		}
	}
}
