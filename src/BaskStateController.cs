/*
 * Runs the end-of-round results screen. Enable announces the game end and builds the "_Bask" panel
 * off to the left. It fills the panel's labels from VarManager values and logs and posts gold
 * data. In task mode it then shows the task outcome at once; otherwise, after 0.75 s, it counts
 * the score up with an iTween value tween and starts a self-rescheduling wave loop for the
 * floating character. Sharing uses _shareInProgress and _shareReady: the first request waits for
 * ScreenshotManager's saved callback, and later requests reuse the saved file. Next closes the
 * curtain, and when the curtain is closed the controller resets and picks the next state.
 */
using UnityEngine;
using System.Collections;
using Game;
using Social;
using Tasks;
using Text;

public class BaskStateController : BaseStateController
{
	/// <summary>
	/// Local X offset at which the panel is placed to the left on Enable; the same value is passed
	/// to _MoveUIElement for the text container.
	/// </summary>
	private const int SCREEN_X_OUT = 850;

	private GameObject _bask;
	private UILabel _txtScore;

	/// <summary>
	/// Set from a share request until the share popup closes; while set, next presses and further
	/// share requests are ignored.
	/// </summary>
	private bool _shareInProgress;
	/// <summary>
	/// Set once a screenshot has been saved for this results screen, so later share requests skip a
	/// new capture and reuse ScreenshotManager's file path.
	/// </summary>
	private bool _shareReady;

	/// <summary>
	/// Looked up in the scene on Enable and may be null, so each use is wrapped in a Unity
	/// truthiness check.
	/// </summary>
	private FloatingCharacterPositioner _characterWarper;

	/// <summary>
	/// Flash object spawned under the camera container when a screenshot is ready; Disable destroys
	/// it.
	/// </summary>
	private GameObject _screenshotEffect; 

	public override void Enable(string previousState_p, object data_p = null)
	{
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME, null));
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.NORMAL_GAME_ENDED, null));

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.NEXT, _HandleNextTouched);
		Singleton<EventManager>.Instance.AddEventListener(InteractionEvent.SHARE_REQUEST, _HandleShareRequest);
		_zoomCamera.gameOver();

		_characterWarper = (FloatingCharacterPositioner)FindObjectOfType(typeof(FloatingCharacterPositioner));

		// A fresh panel is instantiated on every Enable, parented to "_PopContainer" at unit
		// scale, and destroyed again in Disable.
		_bask = Singleton<ResourceManager>.Instance.InstantiateByName("_Bask");

		_bask.transform.parent = GameObject.Find("_PopContainer").transform;
		_bask.transform.localPosition = new Vector3(-SCREEN_X_OUT, 0, 0);
		_bask.transform.localScale = new Vector3(1, 1, 1);

		ObjectFinder.AddFontChanger(_bask);

		GameObject screenAnim = ObjectFinder.FindChildByName(_bask, "_ScreenBask");

		// The label joins the localized score caption, the "score" int, a newline, "Rank:" with
		// the "rank" float, and a StringTable suffix; ResizeFreely lets the label grow to fit all
		// of it.
		screenAnim.GetComponent<UILabel>().text = LanguageManager.Gets("txt_score") + ": " + Singleton<VarManager>.Instance.GetVar<int>("score") + "\n" + "Rank:" + Singleton<VarManager>.Instance.GetVar<float>("rank") + StringTable.UO();
		screenAnim.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
		// Nudges the label 0.05 world units down from its prefab position.
		screenAnim.transform.position = new Vector3(screenAnim.transform.position.x, screenAnim.transform.position.y - 0.05f, screenAnim.transform.position.z);
		_txtScore = ObjectFinder.FindChildByName(_bask, "_TxtScore").GetComponent<UILabel>();
		_txtScore.effectStyle = UILabel.Effect.Outline;
		_txtScore.effectDistance = new Vector2(2,2);
		_txtScore.effectColor = new Color(1,1,1);
		_txtScore.gradientTop = new Color(0, 0, 0);
		_txtScore.gradientBottom = new Color(0, 0, 0);



		// Both share flags are cleared on each Enable, so a screenshot from an earlier results
		// screen is not reused.
		_shareInProgress = false;
		_shareReady = false;

		Singleton<LogUtil>.Instance.SaveGoldChangeInfo(StringTable.UP(), Singleton<VarManager>.Instance.GetVar<int>("score"), Singleton<VarManager>.Instance.GetVar<int>("player_gold"));
		Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();

		// The power-up tag is only ever switched on here when "key" is positive; it is never
		// switched off, so otherwise it keeps its prefab state.
		if(Singleton<VarManager>.Instance.GetVar<int>("key") > 0){
			GameObject powerUpTag = ObjectFinder.FindChildByName(_bask, "_PowerUp");
			if(!powerUpTag.activeSelf){
				powerUpTag.SetActive(true);
			}
		}

		// Task rounds slide the text in immediately and skip the count-up, the max-score check and
		// the wave loop; other modes start that sequence after 0.75 s.
		if (Singleton<GameManager>.Instance.gameType == GameMode.TASK)
		{
			UILabel txtTaskComplete = ObjectFinder.FindChildByName(_bask, "_TxtTaskComplete").GetComponent<UILabel>();
			if (!txtTaskComplete.gameObject.activeSelf)
			{
				txtTaskComplete.gameObject.SetActive(true);
			}

			string taskCompleteString = string.Empty;

			// CompleteTask picks which key string goes into the label, and failure also recolours
			// it. "_TxtTopEnough" is hidden in both cases.
			if (Singleton<TaskManager>.Instance.CompleteTask())
			{
				taskCompleteString = "_topEnough";
			}
			else
			{
				taskCompleteString = "_nextTime";
				txtTaskComplete.color = new Color32(57, 85, 122, 255);
			}

			ObjectFinder.FindChildByName(_bask, "_TxtTopEnough").SetActive(false);
			txtTaskComplete.text = taskCompleteString;

			_MoveUIElement(ObjectFinder.FindChildByName(_bask, "_ContainerText"), SCREEN_X_OUT);
			Singleton<AudioManager>.Instance.PlayMusic("music_ingame_hip", 1f);
		}
		else
		{
			Invoke("_StartEndSequence", 0.75f);
		}
	}

	private void _StartEndSequence()
	{
		_MoveUIElement(ObjectFinder.FindChildByName(_bask, "_ContainerText"), SCREEN_X_OUT);

		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpCastEvent(PowerUpCastEvent.SHOW_DRIFTING_MESSAGE, null));

		// iTween calls the named methods on this gameObject. Start fires START_SCORE_LOOP, each
		// update writes the current value into _txtScore, and complete stops the loop. With a
		// score of 120, the label counts from 0 up to 120 over about 1 s.
		Hashtable args = new Hashtable();
		args.Add("from", 0);
		args.Add("to", Singleton<VarManager>.Instance.GetVar<int>(StringTable.le()));
		args.Add("time", 1);
		// An extra option under a StringTable key is set to 0.3.
		args.Add(StringTable.qs(), 0.3f);
		args.Add("onstart", "_ScoreTweenStartCallBack");
		args.Add("onstarttarget", gameObject);
		args.Add("onupdate", "_ScoreTweenUpdateCallBack");
		args.Add("onupdatetarget", gameObject);
		args.Add("oncomplete", "_ScoreTweenCompleteCallBack");
		args.Add("oncompletetarget", gameObject);

		iTween.ValueTo(gameObject, args);

		// Starts the wave loop, which keeps rescheduling itself until a CancelInvoke.
		_CharacterWave();

		// The new-score medal appears 1.6 s later, only when UpdateMaxScore reports true.
		if (Singleton<ScoreManager>.Instance.UpdateMaxScore())
		{
			Invoke("_ShowNewScore", 1.6f);
		}
	}

	private void _ShowNewScore()
	{
		UISprite sprNewScore = ObjectFinder.FindChildByName(_bask, "_NewScore").GetComponent<UISprite>();
		sprNewScore.enabled = true;
		// The medal starts at 8x scale and shrinks to 0.5 over 0.25 s with easeInCirc; when it
		// finishes, particles and the shine sprite are turned on.
		sprNewScore.transform.localScale = new Vector3(8, 8, 1);

		Hashtable args = new Hashtable();
		args.Add("time", 0.25f);
		args.Add("islocal", true);
		args.Add("ignoretimescale", false);
		args.Add("easetype", iTween.EaseType.easeInCirc);
		args.Add("scale", new Vector3(0.5f, 0.5f, 1));
		args.Add("oncompletetarget", gameObject);
		args.Add("oncomplete", "_OnCompleteMetalAnim");

		iTween.ScaleTo(sprNewScore.gameObject, args);
	}

	private void _OnCompleteMetalAnim()
	{
		ObjectFinder.FindChildByName(_bask, "_CounterAnimation").GetComponent<ParticleSystem>().Play();
		ObjectFinder.FindChildByName(_bask, "_ShiningShape").GetComponent<UISprite>().enabled = true;
	}

	/// <summary>
	/// Waves when the character exists, then re-invokes itself after Random.Range(6, 9), an int
	/// from 6 to 8 seconds. _OpenSharePopup and Disable cancel it.
	/// </summary>
	private void _CharacterWave()
	{
		if (_characterWarper)
		{
			CharacterAnimator anim = _characterWarper.gameObject.GetComponent<CharacterAnimator>();
			anim.Wave();
		}

		Invoke("_CharacterWave", Random.Range(6, 9));
	}

	private void _ScoreTweenStartCallBack()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpCastEvent(PowerUpCastEvent.START_SCORE_LOOP, null));
	}

	private void _ScoreTweenUpdateCallBack(int score)
	{
		_txtScore.text = score.ToString();
	}

	private void _ScoreTweenCompleteCallBack()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpCastEvent(PowerUpCastEvent.STOP_SCORE_LOOP, null));

		ObjectFinder.FindChildByName(_bask, "_CounterStopped").GetComponent<ParticleSystem>().Play();
		Singleton<AudioManager>.Instance.PlayMusic("music_ingame_hip", 1f);
	}

	/// <summary>
	/// Listeners are removed only while the EventManager singleton exists. CLOSED and
	/// CURTAIN_CLOSED are removed too, because a share popup or curtain close may still be pending.
	/// </summary>
	public override void Disable(string nextState_p)
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.NEXT, _HandleNextTouched);
			Singleton<EventManager>.Instance.RemoveEventListener(InteractionEvent.SHARE_REQUEST, _HandleShareRequest);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.CLOSED, _HandlePopupClosed);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleReset);
		}

		if (_characterWarper)
		{
			_characterWarper = null;
		}

		if (_bask != null)
		{
			Destroy(_bask);
			_bask = null;
		}

		if (_screenshotEffect != null)
		{
			Destroy(_screenshotEffect);
			_screenshotEffect = null;
		}

		if (Singleton<ScreenshotManager>.exists)
		{
			Singleton<ScreenshotManager>.Instance.CleanUpScreenshot();
		}

		// With no argument, CancelInvoke stops every pending Invoke on this behaviour: the end
		// sequence, the medal, the wave loop and the share popup.
		CancelInvoke();
	}

	/// <summary>
	/// Subscribes to CURTAIN_CLOSED before dispatching CLOSE_CURTAIN, so the reset waits until the
	/// curtain is shut.
	/// </summary>
	private void _HandleNextTouched(EventData ev)
	{
		if (_shareInProgress)
		{
			return;
		}

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, _HandleReset);
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CLOSE_CURTAIN, null));
		NELogger.TagLog("ButtonClicked", "Next");
	}

	private void _HandleReset(EventData ev)
	{
		// Unsubscribes first so that one curtain close triggers only one reset.
		Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _HandleReset);
		_Reset();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME, null));
		// Non-task rounds go to "nomoneyState" while missions remain, otherwise to main. Task
		// rounds always go to main and switch the mode back to INFINITE.
		if (Singleton<GameManager>.Instance.gameType != GameMode.TASK)
		{
			if (Singleton<MissionManager>.Instance.hasMissionsToFinish)
			{
				Singleton<StateManager>.Instance.state = "nomoneyState";
			}
			else
			{
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACK_MAIN, null));
				Singleton<StateManager>.Instance.state = "mainState";
			}
		}
		else
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BACK_MAIN, null));
			Singleton<StateManager>.Instance.state = "mainState";
			Singleton<GameManager>.Instance.gameType = GameMode.INFINITE;
		}
	}

	private void _TakeScreenshot(System.Action<string> callback_p)
	{
		if (_characterWarper)
		{
			CharacterAnimator anim = _characterWarper.gameObject.GetComponent<CharacterAnimator>();
			anim.Wave();
		}
		// The callback is attached before TakeScreenshot, so a save raised during that call is
		// still delivered.
		Singleton<ScreenshotManager>.Instance.screenshotSaved += callback_p;
		Singleton<ScreenshotManager>.Instance.TakeScreenshot(string.Empty);
	}

	/// <summary>
	/// Reached either from the screenshotSaved callback or directly when a screenshot already
	/// exists. It marks sharing ready, spawns the flash and opens the popup 0.8 s later.
	/// </summary>
	private void _HandleScreenshotReady(string file_p)
	{
		Singleton<ScreenshotManager>.Instance.screenshotSaved -= _HandleScreenshotReady;
		_shareReady = true;
		_TakeScreenshotEffect();
		Invoke("_OpenSharePopup", 0.8f);
	}

	/// <summary>
	/// Acts only while the current state is "baskState", and only once per open popup, because the
	/// flag stays set until _HandlePopupClosed.
	/// </summary>
	private void _HandleShareRequest(EventData ev)
	{
		if (Singleton<StateManager>.Instance.state != "baskState")
		{
			return;
		}
		if (!_shareInProgress)
		{
			_shareInProgress = true;

			if (_shareReady)
			{
				_HandleScreenshotReady(Singleton<ScreenshotManager>.Instance.screenshotFilePath);
			}
			else
			{
				_TakeScreenshot(_HandleScreenshotReady);
			}
		}
	}

	/// <summary>
	/// Listens for the popup closing before opening "popPhotoShare", and pauses the wave loop while
	/// it is open.
	/// </summary>
	private void _OpenSharePopup()
	{
		Singleton<EventManager>.Instance.AddEventListener(GameEventName.CLOSED, _HandlePopupClosed);
		Singleton<PopupManager>.Instance.openPopup("popPhotoShare");
		CancelInvoke("_CharacterWave");
	}

	private void _TakeScreenshotEffect()
	{
		GameObject cameraContainer = GameObject.Find(StringTable.Ux());
		_screenshotEffect = Singleton<ResourceManager>.Instance.InstantiateByName("HUD_ScreenshotEffect",
		                                                                           new Vector3(),
		                                                                           cameraContainer); 

		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpCastEvent(PowerUpCastEvent.PHOTO_FLASH, null));
	}

	/// <summary>
	/// Re-enables next and share, and restarts the wave loop after 3 to 6 s, but only when no popup
	/// at all remains open.
	/// </summary>
	private void _HandlePopupClosed(EventData ev)
	{
		_shareInProgress = false;
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.CLOSED, _HandlePopupClosed);

		if (Singleton<PopupManager>.Instance.openPopupCount == 0)
		{
			Invoke("_CharacterWave", Random.Range(3, 7));
		}
	}
}
