/*
 * Drives the in-play state. Enable registers popup open and close handlers, plus a quit handler in
 * task mode, and marks "first_play". UpdateController checks every frame for the end of a round,
 * and skips the check while paused, while rewarding, or after a task end is handled. A task round
 * ends when TaskManager says so: success goes to "normalTKOState", and failure places the roof and
 * switches to "baskState" 1.7 s later. An infinite round ends once "health" is 0 or below.
 */
using Game;
using Social;
using Tasks;
using Text;

public class GameStateController : BaseStateController
{
	/// <summary>
	/// Latches after a task end so that GAME_OVER and the state change happen once; Enable clears
	/// it.
	/// </summary>
	private bool _taskEndHandled;

	public override void Enable(string previousState_p, object data_p = null)
	{
		base.Enable(previousState_p, data_p);

		_taskEndHandled = false;

		Singleton<EventManager>.Instance.AddEventListener(GameEventName.OPEN, _HandlePopupOpen);
		Singleton<EventManager>.Instance.AddEventListener(GameEventName.CLOSED, _HandlePopupClosed);

		if (Singleton<GameManager>.Instance.gameType == GameMode.TASK)
		{
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.GAME_QUIT_FOR_TASK, _HandleQuitForTask);
		}

		Singleton<VarManager>.Instance.SetVar<int>("first_play", 1);
	}

	public override void Disable(string nextState_p)
	{
		// Cancels a pending switch to "baskState" so it cannot fire after this state is left.
		CancelInvoke("_ChangeToBask");
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.OPEN, _HandlePopupOpen);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.CLOSED, _HandlePopupClosed);

			if (Singleton<GameManager>.Instance.gameType == GameMode.TASK)
			{
				Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.GAME_QUIT_FOR_TASK, _HandleQuitForTask);
			}
		}
	}

	public override void UpdateController()
	{
		if (Singleton<GameManager>.Instance.paused || Singleton<RewardStage>.Instance.rewarding || _taskEndHandled)
		{
			return;
		}

		if (Singleton<GameManager>.Instance.gameType == GameMode.TASK)
		{
			if (Singleton<TaskManager>.Instance.EndGame())
			{
				_taskEndHandled = true;
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER, null));

				// On a failed task, brick spawning is paused and a roof prepared before the
				// delayed switch to the results screen.
				if (Singleton<TaskManager>.Instance.CompleteTask())
				{
                    Singleton<StateManager>.Instance.state = "normalTKOState";
				}
				else
				{
					Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, null));
					Singleton<BrickManager>.Instance.PauseSpawn();
					Singleton<BrickManager>.Instance.PrepareRoofSpawn();

					Invoke("_ChangeToBask", 1.7f);
				}
			}
		}
		else if (Singleton<GameManager>.Instance.gameType == GameMode.INFINITE && Singleton<VarManager>.Instance.GetVar<int>("health") <= 0)
		{
			// Infinite rounds go straight to game over unless this is the first time and
			// "first_brick" is 10 or less. For example, is_first_time with first_brick 4
			// dispatches the END_GAME popup event instead, while first_brick 11 ends the game.
			if (!Singleton<VarManager>.Instance.GetVar<bool>("is_first_time") || Singleton<VarManager>.Instance.GetVar<int>("first_brick") > 10)
			{
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER, null));
				Singleton<StateManager>.Instance.state = "normalTKOState";
			}
			else
			{
				Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.END_GAME));
			}
		}
	}

	private void _ChangeToBask()
	{
		Singleton<StateManager>.Instance.state = "baskState";
	}

	private void _HandlePopupOpen(EventData ev)
	{
		// An open popup pauses the game, which also stops UpdateController's end checks.
		Singleton<GameManager>.Instance.paused = true;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.HIDE_PAUSE_BUTTON, null));
	}

	private void _HandlePopupClosed(EventData ev)
	{
		if (Singleton<PopupManager>.Instance.openPopupCount <= 0)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SHOW_PAUSE_BUTTON, null));
		}
	}

	/// <summary>
	/// Quitting a task dispatches the end and abort events, resets, returns to "mainState" and
	/// restores INFINITE mode.
	/// </summary>
	private void _HandleQuitForTask(EventData ev)
	{
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.END_GAME, null));
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.ABORT_GAME_ENDED, null));
		_Reset();
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_GAME, null));
		Singleton<StateManager>.Instance.state = "mainState";
		Singleton<GameManager>.Instance.gameType = GameMode.INFINITE;
	}
}
