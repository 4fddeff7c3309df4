/*
 * Slides the panel horizontally with iTween. Start places it at local x 400 at once. Each change
 * to the START or MENU state moves it over one second to local x -400.
 */
using System.Collections;
using UnityEngine;

using Social;
using Tasks;

public class LoadingPanel : MonoBehaviour
{
	public LoadingPanel () {}

	private const int hideLeftX = -400;
	private const int hideRightX = 400;

	private void Start ()
	{
		this._HideLeft(true);
		EventManager.Instance.AddEventListener(StateChangeEvent.CHANGE, this._HandleStateChange);
	}
	
	private void OnDestroy() {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(StateChangeEvent.CHANGE, this._HandleStateChange);
		}
	}
	
	private void _HandleStateChange(EventData msg) {
		string state = (msg as StateChangeEvent).stateName;
		// Every other state leaves the panel where it is.
		switch (state) {
		case DuckJumpState.START:
		case DuckJumpState.MENU:
			this._ShowRight();
			break;
		}
	}

	private void _ShowRight(bool instant = false) {
		Hashtable tweenParams = new Hashtable();
		// instant moves at once (time 0) instead of over 1 s.
		tweenParams.Add(iT.MoveTo.time, instant ? 0f : 1f);
		tweenParams.Add(iT.MoveTo.isLocal, true);
		tweenParams.Add(iT.MoveTo.x, LoadingPanel.hideLeftX);
		
		iTween.MoveTo(gameObject, tweenParams);
	}

	private void _HideLeft(bool instant = false) {
		Hashtable tweenParams = new Hashtable();
		tweenParams.Add(iT.MoveTo.time, instant ? 0f : 1f);
		tweenParams.Add(iT.MoveTo.isLocal, true);
		// _HideLeft moves the panel to +400, the hideRightX value.
		tweenParams.Add(iT.MoveTo.x, LoadingPanel.hideRightX);
		
		iTween.MoveTo(gameObject, tweenParams);
	}
}
