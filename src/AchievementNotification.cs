/*
 * Queues achievements from level-completed events and shows them one at a time as a sliding
 * banner. Each banner tweens to local x 0, plays its sprite animation, waits, then tweens back to
 * local x 92 before the next queued achievement starts. The _animating flag holds the later
 * entries in the queue while a banner is on screen. _HandleHidden clears that flag and calls
 * _Animate again, which chains through the queue until it is empty. The whole banner object is
 * also hidden while the game state is START.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using Common;
using Social;
using Tasks;

public class AchievementNotification : MonoBehaviour {
	public AchievementNotification () {}

	/// <summary>
	/// Queue of Achievement objects in arrival order; _Animate always takes index 0, so banners
	/// show first-in, first-out.
	/// </summary>
	private ArrayList _notifications;
	/// <summary>
	/// Set from the start of a banner's show tween until _HandleHidden; while set, new achievements
	/// only wait in the queue.
	/// </summary>
	private bool _animating;

	private UILabel notification;
	private UISpriteAnimation anim;

	/// <summary>
	/// Local x that the hide tween moves the banner to; the shown position is x 0.
	/// </summary>
	private static int _notificationTop = 92;
	
	private void Start() {
		EventManager.Instance.AddEventListener (LevelEvent.COMPLETED, this._HandleAchievedEvent);
		EventManager.Instance.AddEventListener (StateChangeEvent.CHANGE, this._HandleStateChange);
		this._notifications = new ArrayList();
		this.notification = this.gameObject.GetComponentInChildren<UILabel>();
		this.anim = this.GetComponentInChildren<UISpriteAnimation>();
	}

	void OnDestroy () {
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener (LevelEvent.COMPLETED, this._HandleAchievedEvent);
			EventManager.Instance.RemoveEventListener (StateChangeEvent.CHANGE, this._HandleStateChange);
		}
	}

	private void _HandleAchievedEvent (EventData msg) {
		Achievement data = (Achievement)msg.data;
		this._notifications.Add (data);
		this._Animate ();
	}

	private void _Animate () {
		if (this._animating) {
			return;
		}
		
		if (this._notifications.Count == 0) {
			return;
		}
		
		this._animating = true;
		
		Achievement item = (Achievement)this._notifications [0];
		this._notifications.Remove (item);
		
		// show notification item
		this.anim.gameObject.SetActive(false);
		this.notification.text = item.GetName();
		NELogger.Log("Achievement banner: " + this.notification.text);
		
		Hashtable tweenParams = new Hashtable ();
		tweenParams.Add(iT.MoveTo.alpha, 0.6f);
		tweenParams.Add(iT.MoveTo.isLocal, true);
		tweenParams.Add(iT.MoveTo.x, 0);
		// iTween calls the completion method by its name on onCompleteTarget, so renaming
		// _HandleShown or _HandleHidden breaks the chain without a compile error.
		tweenParams.Add(iT.MoveTo.onComplete, "_HandleShown");
		tweenParams.Add(iT.MoveTo.onCompleteTarget, this.gameObject);
		iTween.MoveTo(this.gameObject, tweenParams);
	}
	
	private void _HandleShown () {
		this.anim.ResetToBeginning();
		this.anim.gameObject.SetActive(true);
		
		// Also called by name: the hide tween is scheduled 0.3 s after arrival, and its own 1 s
		// delay keeps the banner up about 1.3 s before it starts moving away.
		this.Invoke("_HandleAnimationCompleted", 0.3f);
		EventManager.Instance.DispatchEvent(new LevelEvent(LevelEvent.SHOW_COMPLETED_CHECK, null));
	}

	private void _HandleAnimationCompleted () {
		Hashtable tweenParams = new Hashtable ();
		tweenParams.Add(iT.MoveTo.alpha, 0.6f);
		tweenParams.Add(iT.MoveTo.delay, 1f);
		tweenParams.Add(iT.MoveTo.isLocal, true);
		tweenParams.Add(iT.MoveTo.x, AchievementNotification._notificationTop);
		tweenParams.Add(iT.MoveTo.onComplete, "_HandleHidden");
		tweenParams.Add(iT.MoveTo.onCompleteTarget, this.gameObject);
		iTween.MoveTo(this.gameObject, tweenParams);
	}

	private void _HandleHidden () {
		this._animating = false;
		// Starts the next queued achievement, or stops when the queue is empty.
		this._Animate ();
	}
	
	private void _HandleStateChange (EventData msg) {
		string state = (msg as StateChangeEvent).stateName;
		// Only START hides the banner; every other state name shows it.
		if (state == DuckJumpState.START) {
			this.gameObject.SetActive(false);
		} else {
			this.gameObject.SetActive(true);
		}
	}
}
