/*
 * Shows the flag for life number `life`, driven by a variable through UIVarOutput. The flag hides
 * when its number exceeds lifeLimit. It drops into place when the value reaches its number. It
 * drifts away along a short curve while fading when the value falls below. targetY records which
 * end state the flag is heading for, so a repeated value does not restart a tween. Listeners
 * re-evaluate on lifeLimit changes and restore full alpha at game start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Social;
using Tasks;

public class UILifeFlag : UIVarOutput {
	
	const int FLAG_DOWN_POS_Y = -30;
	const int FLAG_UP_POS_Y = 90;
	
	public int life;
	
	/// <summary>
	/// FLAG_UP_POS_Y marks a flag that is gone or going, and FLAG_DOWN_POS_Y marks one that is
	/// shown. _SetValue compares against these to avoid repeating a transition.
	/// </summary>
	float targetY;
	float baseRot;
	
	protected override void _Init() {
		base._Init();
		
		targetY = FLAG_UP_POS_Y;
		
		Singleton<EventManager>.Instance.AddEventListener(VariableDefinitions.lifeLimit, _LifeLimitChangeEventListener);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _StartGameEventListener);
	}
	
	protected override void _Cleanup() {
		base._Cleanup();
		
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(VariableDefinitions.lifeLimit, _LifeLimitChangeEventListener);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _StartGameEventListener);
		}
	}
	
	void _StartGameEventListener(EventData e) {
		Color color = gameObject.GetComponent<UISprite>().color;
		color.a = 1;
		gameObject.GetComponent<UISprite>().color = color;
		
		// While this life is held, the object named life_flag_ plus the index is pulled to y -54,
		// as _FlagRaise does.
		if (life <= _val) {
			GameObject parent = GameObject.Find("life_flag_" + life);
			if (parent != null) {
				Vector3 targetVec = parent.transform.localPosition;
				targetVec.y = -54;
				parent.transform.localPosition = targetVec;
			}
		}
	}
	
	protected override void _SetValue(float val) {
		// For example, with lifeLimit 3 and value 2, flags 1 and 2 raise, flag 3 drifts away, and
		// flag 4 is hidden.
		if (life > Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.lifeLimit)) {
			gameObject.SetActive(false);
			
			Vector3 transVec = transform.localPosition;
			transVec.y = FLAG_UP_POS_Y;
			transform.localPosition = transVec;
			
			targetY = FLAG_UP_POS_Y;
		} else if (life > val) {
			gameObject.SetActive(true);
			if (targetY != FLAG_UP_POS_Y) {
				_FlagDisappear();
			}
		} else {
			gameObject.SetActive(true);
			if (targetY != FLAG_DOWN_POS_Y) {
				_FlagRaise();
			}
		}
	}
	
	void _LifeLimitChangeEventListener(EventData e) {
		_SetValue(_val);
	}
	
	void _disappearUpdate() {
		// fnDistort swings between 0 and 8, so the z rotation wobbles between 0 and 20 degrees,
		// phased by baseRot.
		float fnDistort = 8 * (1 + Mathf.Sin(2 * (0.8f * Time.time + baseRot))) / 2;
		transform.localRotation = Quaternion.Euler(0, 0, 2.5f * fnDistort);
	}
	
	void _FlagDisappear() {
		iTween.Stop(gameObject);
		targetY = FLAG_UP_POS_Y;
		
		Vector3 startPosition = transform.localPosition;
		Vector3 endPosition = startPosition;
		
		endPosition.x -= 23;
		endPosition.y += 38;
		
		List<Vector3> moveVecs = new List<Vector3>();
		moveVecs.Add(startPosition);
		// The middle waypoint sits a third of the way along x and a quarter along y. With offsets
		// of -23 and +38 it lies at about (-7.7, +9.5) from the start, which bends the path.
		moveVecs.Add(new Vector3((startPosition.x + (endPosition.x - startPosition.x) / 3), (startPosition.y + (endPosition.y - startPosition.y) / 4), 0));
		moveVecs.Add(endPosition);
		
		baseRot = Time.time;
		
		// A one-second linear move that calls _disappearUpdate each frame for the wobble and
		// _disappearComplete at the end.
		iTween.MoveTo(gameObject, iTween.Hash("path", moveVecs.ToArray(), "orienttopath", false, "time", 1f, "islocal", true, "isLocal", false, "onupdate", "_disappearUpdate", "easetype", iTween.EaseType.linear, "looptype", "none", "oncomplete", "_disappearComplete", "oncompletetarget", gameObject));
		
		// Fades alpha from 1 to 0.5 over the same second. _disappearComplete sets it back to 1.
		TweenAlpha tween = TweenAlpha.Begin(gameObject, 1.0f, 1.0f);
		tween.to = 0.5f;
		tween.from = 1.0f;
	}
	
	void _FlagRaise() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_TRAIL_TARGET_CREATED, gameObject));
		
		iTween.Stop(gameObject);
		gameObject.transform.localEulerAngles = Vector3.zero;
		
		// Flags are spaced 60 units apart by number, so life 3 sits at x -120. _disappearComplete
		// uses the same spacing.
		gameObject.transform.localPosition = new Vector3(-60 * (life - 1), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
		targetY = FLAG_DOWN_POS_Y;
		
		GameObject parent = GameObject.Find("life_flag_" + life);
		Hashtable hash = new Hashtable();
		if (parent != null) {
			Vector3 targetVec = parent.transform.localPosition;
			targetVec.y = -54;
			parent.transform.localPosition = targetVec;
		}
		
		hash = new Hashtable();
		hash.Add("time", 0.5f);
		hash.Add("islocal", true);
		hash.Add("y", FLAG_DOWN_POS_Y);
		hash.Add("easetype", "easeOutElastic");
		iTween.MoveTo(gameObject, hash);
	}
	
	/// <summary>
	/// Snaps straight to the shown height with no tween.
	/// </summary>
	void _FlagDown() {
		Vector3 flagPosition = gameObject.transform.localPosition;
		flagPosition.y = FLAG_DOWN_POS_Y;
		gameObject.transform.localPosition = flagPosition;
	}
	
	void _disappearComplete() {
		Vector3 transVec = gameObject.transform.localPosition;
		transVec.y = FLAG_UP_POS_Y;
		transVec.x = -60 * (life - 1);
		gameObject.transform.localPosition = transVec;
		
		// Clears the rotation left by the wobble so the next raise starts upright.
		transform.localRotation = transform.rotation = Quaternion.Euler(0, 0, 0);
		Color color = gameObject.GetComponent<UISprite>().color;
		color.a = 1;
		gameObject.GetComponent<UISprite>().color = color;
	}
	
}
