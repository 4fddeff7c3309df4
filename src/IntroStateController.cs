/*
 * Extends the play-state controller for the start of a round. After the base setup it starts the
 * game. If a tutorial is active it runs it and moves to "playState" when the tutorial completes,
 * restoring "health" to the configured start value. Otherwise it moves to "playState" on the first
 * brick that is placed, dropped or discarded.
 */
using Social;
using Tasks;

public class IntroStateController : GameStateController
{ 


	public override void Enable(string previousState_p, object data_p = null)
	{
		base.Enable(previousState_p, data_p);
		// The current tutorial is refreshed before hasActiveTutorial is read, so the branch below
		// sees up-to-date state.
		Singleton<TutorialsManager>.Instance.UpdateCurrentTutorial();
		_StartGame();
		if (Singleton<TutorialsManager>.Instance.hasActiveTutorial)
		{
			Singleton<TutorialsManager>.Instance.OnTutorialComplete += _HandleTutorialComplete;
			Singleton<TutorialsManager>.Instance.StartTutorials();
		}
		else
		{
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickCreated);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DROPPED, _HandleBrickCreated);
			Singleton<EventManager>.Instance.AddEventListener(GameEvent.BRICK_DISCARDED, _HandleBrickCreated);
		}
	}

	public override void Disable(string nextState_p)
	{
		base.Disable(nextState_p);

		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickCreated);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DROPPED, _HandleBrickCreated);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BRICK_DISCARDED, _HandleBrickCreated);
		}

		// Tutorials are detached and stopped only if the manager still exists and a tutorial is
		// active.
		if (Singleton<TutorialsManager>.exists && Singleton<TutorialsManager>.Instance.hasActiveTutorial)
		{
			Singleton<TutorialsManager>.Instance.OnTutorialComplete -= _HandleTutorialComplete;
			Singleton<TutorialsManager>.Instance.StopTutorials();
		}
	}

	private void _HandleTutorialComplete(TutorialsManager instance_p)
	{
		// Unsubscribes first so completion runs once, and health is reset before playState begins.
		Singleton<TutorialsManager>.Instance.OnTutorialComplete -= _HandleTutorialComplete;
		Singleton<TutorialsManager>.Instance.StopTutorials();
		Singleton<VarManager>.Instance.SetVar<int>("health", Singleton<SettingsManager>.Instance.startHealth);

		Singleton<StateManager>.Instance.state = "playState";
	}

	
	/// <summary>
	/// Any of the three brick events ends the intro; Disable removes all three listeners.
	/// </summary>
	private void _HandleBrickCreated(EventData ev)
	{
		Singleton<StateManager>.Instance.state = "playState";
	}
}
