/*
 * Runs the world-select menu. Enable plays music, updates the bonus, and steps the selection to a
 * newly unlocked world if there is one. It then listens for world buttons, swipes, world-var
 * changes and unlock-shown events. Each world change moves the start, shop, settings and
 * score-board elements by StringTable-named movements, chosen by the world's unlock state. It also
 * tweens a float index from the last shown world to the current one into
 * WorldSelectManager.worldIndex. When the tween ends, it plays the unlock animation or enters the
 * state named by StringTable.ma() if the final tutorial is pending.
 */
using UnityEngine;
using System.Collections;
using Game;
using Items;
using Social;
using Tasks;
using Text;

public class MainStateController : BaseStateController
{
	/// <summary>
	/// Set while stepping to a newly unlocked world and cleared only by WORLD_UNLOCK_SHOWN;
	/// next/prev events and swipes are ignored meanwhile.
	/// </summary>
	private bool _isMoving;
	private GameObject _startButton;
	private GameObject _shopButton;
	private GameObject _settingsButton;
	private GameObject _worldScoreBoard;

	/// <summary>
	/// Start value of the index tween: -1 until _Init copies currentWorldIndex, then the last
	/// tweened value, so each new tween starts where the carousel actually is.
	/// </summary>
	private float _currentIndex = -1f;

	/// <summary>
	/// Makes the first visible-world update use the Uz movement and later ones rQ; Enable resets
	/// it.
	/// </summary>
	private bool _introMovementComplete;

	/// <summary>
	/// True only in infinite mode when all worlds are completed and
	/// "hasPlayerPassedFinalWorldTutorial" is not yet set.
	/// </summary>
	private bool _isFinalTutorialPending
	{
		get
		{
			if (Singleton<GameManager>.Instance.gameType != GameMode.INFINITE)
				return false;

			return Singleton<WizardLevelManager>.Instance.allWorldsCompleted && !Singleton<VarManager>.Instance.GetVar<bool>("hasPlayerPassedFinalWorldTutorial");
		}
	}

	protected override void _Init()
	{
		base._Init();
		_startButton = Singleton<WorldSelectManager>.Instance.startButton;
		_shopButton = Singleton<WorldSelectManager>.Instance.shopButton;
		_settingsButton = Singleton<WorldSelectManager>.Instance.settingButtons;
		_worldScoreBoard = Singleton<WorldSelectManager>.Instance.worldScoreBoardContainer.gameObject;
		_currentIndex = Singleton<WorldManager>.Instance.currentWorldIndex;
	}

	public override void Enable(string previousState_p, object data_p = null)
	{
		Singleton<AudioManager>.Instance.PlayMusic("music_ingame_hip", 1f);
		Singleton<ScoreManager>.Instance.UpdateBonus();
		_isMoving = false;

		_CheckForNewWorld();

		_introMovementComplete = false;

		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_WORLD, _HandleStartWorld);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.NEXT_WORLD, _HandleNextWorld);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.PREV_WORLD, _HandlePrevWorld);

	FingerGestures.OnGestureEvent += _HandleGesture;

		Singleton<EventManager>.Instance.AddEventListener(VarKey.WORLD, _HandleWorldSelectUpdate);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleWorldUnlockShown);

		_HandleWorldSelectUpdate(null);

		Singleton<TutorialsManager>.Instance.UpdateCurrentTutorial(true);
	}

	public override void Disable(string nextState_p)
	{
		FingerGestures.OnGestureEvent -= _HandleGesture;

		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_WORLD, _HandleStartWorld);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.NEXT_WORLD, _HandleNextWorld);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.PREV_WORLD, _HandlePrevWorld);
			Singleton<EventManager>.Instance.RemoveEventListener(VarKey.WORLD, _HandleWorldSelectUpdate);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleWorldUnlockShown);
		}
	}

	private void _PrevButtonPressed()
	{
		if (Singleton<WorldManager>.Instance.hasPreviousWorld)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SWOOSH, null));
			Singleton<WorldManager>.Instance.SelectPrevWorld();
		}
	}

	private void _NextButtonPressed()
	{
		if (Singleton<WorldManager>.Instance.hasNextWorld)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SWOOSH, null));
			Singleton<WorldManager>.Instance.SelectNextWorld();
		}
	}

	/// <summary>
	/// Steps one world at a time through the button handlers, so each step dispatches SWOOSH. For
	/// current 1 and new 3, amount is 2 and there are two next steps. The counter moves even if no
	/// step is taken, so the loop ends after the absolute value of amount iterations.
	/// </summary>
	private bool _CheckForNewWorld()
	{
		int newWorldIndex = Singleton<WorldManager>.Instance.newlyUnlockedWorldIndex;

		if (newWorldIndex > -1)
		{
			_isMoving = true;
			int startWorld = Singleton<WorldManager>.Instance.currentWorldIndex;
			int amount = newWorldIndex - startWorld;

			while (startWorld != newWorldIndex)
			{
				if (amount > 0)
				{
					_NextButtonPressed();
					startWorld++;
				}
				else
				{
					_PrevButtonPressed();
					startWorld--;
				}
			}
			return true;
		}

		return false;
	}

	/// <summary>
	/// Three cases: an unlocked and shown world brings the UI in; an unlocked but not yet shown
	/// world moves it all by Rj; a locked world moves only the start button by Rj, plus the intro
	/// move on the first update.
	/// </summary>
	private void _HandleWorldSelectUpdate(EventData ev)
	{
		World currentWorld = Singleton<WorldManager>.Instance.currentWorld;
		if (currentWorld.unlocked && currentWorld.unlockShown)
		{
			if (!_introMovementComplete)
			{
				StateChangeMovement.MoveExternal(_startButton, StringTable.Uz(), false);
				StateChangeMovement.MoveExternal(_shopButton, StringTable.Uz(), false);
				StateChangeMovement.MoveExternal(_settingsButton, StringTable.Uz(), false);
				StateChangeMovement.MoveExternal(_worldScoreBoard, StringTable.Uz(), false);
				_introMovementComplete = true;
			}
			else
			{
				StateChangeMovement.MoveExternal(_startButton, StringTable.rQ(), false);
				StateChangeMovement.MoveExternal(_shopButton, StringTable.rQ(), false);
				StateChangeMovement.MoveExternal(_settingsButton, StringTable.rQ(), false);
				StateChangeMovement.MoveExternal(_worldScoreBoard, StringTable.rQ(), false);
			}
		}
		else {

			StateChangeMovement.MoveExternal(_startButton, StringTable.Rj(), false);
			if (currentWorld.unlocked && !currentWorld.unlockShown)
			{
				StateChangeMovement.MoveExternal(_shopButton, StringTable.Rj(), false);
				StateChangeMovement.MoveExternal(_settingsButton, StringTable.Rj(), false);
				StateChangeMovement.MoveExternal(_worldScoreBoard, StringTable.Rj(), false);
			}
			else if (!_introMovementComplete)
			{
				StateChangeMovement.MoveExternal(_shopButton, StringTable.Uz(), false);
				StateChangeMovement.MoveExternal(_settingsButton, StringTable.Uz(), false);
				StateChangeMovement.MoveExternal(_worldScoreBoard, StringTable.Uz(), false);
				_introMovementComplete = true;
			}
		}

		float current = Singleton<WorldManager>.Instance.currentWorldIndex;

		// Stopping the running tween lets quick world switches restart from the current
		// _currentIndex; for example, a tween from 1.4 to 3 over 0.5 s.
		iTween.Stop(gameObject);
		Hashtable args = new Hashtable();
		args.Add("from", _currentIndex);
		args.Add("to", current);
		args.Add("time", 0.5f);
		args.Add("onupdate", "_HandleIndexUpdate");
		args.Add("onupdatetarget", gameObject);
		args.Add("oncomplete", "_HandleIndexUpdateComplete");
		args.Add("oncompletetarget", gameObject);
		args.Add("easetype", iTween.EaseType.easeInOutCubic);
		iTween.ValueTo(gameObject, args);
	}

	private void _HandleWorldUnlockShown(EventData ev)
	{
		_isMoving = false;
		_HandleWorldSelectUpdate(null);
		// After the reveal, the UI is refreshed, and in infinite mode the state changes if this
		// world's id matches StringTable.cu() and the final tutorial flag is unset.
		if (Singleton<WorldManager>.Instance.currentWorld.id == StringTable.cu() && !Singleton<VarManager>.Instance.GetVar<bool>("hasPlayerPassedFinalWorldTutorial") && Singleton<GameManager>.Instance.gameType == GameMode.INFINITE)
		{
			Singleton<StateManager>.Instance.state = StringTable.ma();
		}
	}

	private void _HandleIndexUpdate(float index)
	{
		_currentIndex = index;
		Singleton<WorldSelectManager>.Instance.worldIndex = index;
	}

	private void _HandleIndexUpdateComplete()
	{
		World currentWorld = Singleton<WorldManager>.Instance.currentWorld;
		if (currentWorld.unlocked && !currentWorld.unlockShown)
		{
			Singleton<WorldSelectManager>.Instance.floor.currentWorldRenderer.PlayUnlockAnimation();
		}
		else if (_isFinalTutorialPending)
		{
			Singleton<StateManager>.Instance.state = StringTable.ma();
		}
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.WORLD_CHANGE_COMPLETE, null));
	}

	/// <summary>
	/// Start is ignored while any popup is open or while the world is locked or its unlock not yet
	/// shown.
	/// </summary>
	private void _HandleStartWorld(EventData ev)
	{
		if (Singleton<PopupManager>.Instance.openPopupCount > 0)
		{
			return;
		}
		World currentWorld = Singleton<WorldManager>.Instance.currentWorld;
		if (!currentWorld.unlocked || !currentWorld.unlockShown)
		{
			return;
		}
		Singleton<StateManager>.Instance.state = StringTable.ma();
	}

	private void _HandleNextWorld(EventData ev)
	{
		if (!_isMoving)
		{
			_NextButtonPressed();
		}
	}

	private void _HandlePrevWorld(EventData ev)
	{
		if (!_isMoving)
		{
			_PrevButtonPressed();
		}
	}

	private void _HandleGesture(Gesture gesture)
	{
		// Swipes count only in infinite mode and, like the buttons, not during an unlock move. Up and
		// down swipes match no case and do nothing.
		if (_isMoving || Singleton<GameManager>.Instance.gameType != GameMode.INFINITE)
			return;

		if (gesture is SwipeGesture)
		{
			SwipeGesture swipeGesture = (SwipeGesture)gesture;

			switch (swipeGesture.Direction)
			{
			// A rightward swipe, including diagonals, goes to the previous world, and a leftward
			// one to the next.
			case FingerGestures.SwipeDirection.Right:
			case FingerGestures.SwipeDirection.UpperRightDiagonal:
			case FingerGestures.SwipeDirection.LowerRightDiagonal:
				_PrevButtonPressed();
				break;
			case FingerGestures.SwipeDirection.Left:
			case FingerGestures.SwipeDirection.UpperLeftDiagonal:
			case FingerGestures.SwipeDirection.LowerLeftDiagonal:
				_NextButtonPressed();
				break;
			}
		}

	}
}
