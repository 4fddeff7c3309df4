/*
 * Counts its label up from 0 to the score variable chosen by scoreValuePicker, starting in Start,
 * and exposes when the count-up has finished so NewHighscoreToggler can wait for it.
 */
using UnityEngine;


public class ScoreItem : MonoBehaviour {
	
	public UIVarIncrementerLabel uiVarIncrementLabel;
	public UILabel nameLabel;
	public UILabel valueLabel;
	
	public VarPicker scoreValuePicker;
	public VarPicker scoreNewHighscorePicker;
	
	private bool _started;
    public bool incrementFinished {get {
            return uiVarIncrementLabel.incrementFinished;
        }
    }


	// Use this for initialization
	void Start () {
		_started = true;
		// The float value is truncated, so 12.9 counts up to 12.
		uiVarIncrementLabel.startIncrement(0, (int)Singleton<VarManager>.Instance.GetVarFloat(scoreValuePicker.selected));
	}

	// Update is called once per frame
	void Update () {
		if(_started) {
			if(uiVarIncrementLabel.incrementFinished) {
				_started = false;
			}
		}
	}
}
