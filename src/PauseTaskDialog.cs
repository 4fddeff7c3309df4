/*
 * Reuses the daily-task dialog as a pause screen. Open pauses the game, hides the task-start and
 * switch buttons, shows the first message container and refreshes the task text. It then rebinds
 * closeDialogBtn to the SwitchTaskButton child so that it resumes play like resumeBtn. Quitting
 * closes the curtain and saves and posts level info. Only after CURTAIN_CLOSED does it close the
 * dialog and enter GAME_QUIT_FOR_TASK.
 */
using UnityEngine;
using Tasks;
using Callbacks;
using Social;

public class PauseTaskDialog : DailyTaskDialog {

    public UIDialogButton quitBtn;
    public UIDialogButton resumeBtn;

    private void OnDisplayPause() {
        startTaskGameBtn.gameObject.SetActive(false);
        switchTaskBtn.gameObject.SetActive(false);

        GameObject task = 
            gameObject.transform.FindChild("ScriptHolder/TaskClientSide/messageContainer1").gameObject;

        task.SetActive(true);
    }

    public override void Open() {
        OnSimulatePause();
        OnDisplayPause();
        _UpdateTaskText();

        // closeDialogBtn is looked up here, so Close should run only after Open; otherwise it
        // unhooks from whatever the base class held.
        closeDialogBtn =
            gameObject.transform.FindChild("ScriptHolder/SwitchTaskButton").GetComponent<UIDialogButton>();
		closeDialogBtn.OnClickEvent += OnCloseDialogBtnClicked;

        resumeBtn.OnClickEvent += OnCloseDialogBtnClicked;
        quitBtn.OnClickEvent += OnQuitBtnClicked;
    }

    public override void Close() {
        closeDialogBtn.OnClickEvent -= OnCloseDialogBtnClicked;
        resumeBtn.OnClickEvent -= OnCloseDialogBtnClicked;
        quitBtn.OnClickEvent -= OnQuitBtnClicked;

        OnSimulatePlay();
    }

    private void OnCloseDialogBtnClicked() {
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    private void OnSimulatePause() {
        Singleton<GameManager>.Instance.paused = true;
    }
    
    private void OnSimulatePlay() {
        Singleton<GameManager>.Instance.paused = false;
    }

    private void OnQuitBtnClicked() {
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.CLOSE_CURTAIN, null));
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, new ItemHandler(OnQuitGameHandler));

		// The current "score" variable is copied to key_scoreForGate before the level info is
		// saved and posted.
		Singleton<VarManager>.Instance.SetVar<int>(NEConstants.key_scoreForGate, Singleton<VarManager>.Instance.GetVar<int>("score"));
		Singleton<LogUtil> .Instance.SaveLevelInfo (false, false, true);
		Singleton<HttpBusiness> .Instance.PostLevelInfo ();
    }

	/// <summary>
	/// Removing with a new ItemHandler works because delegates for the same method on the same
	/// instance compare equal. The removal is skipped when the EventManager singleton no longer
	/// exists.
	/// </summary>
	private void OnQuitGameHandler(EventData obj) {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(
                GameEvent.CURTAIN_CLOSED, new ItemHandler(OnQuitGameHandler));
		}
		
		OnCloseDialogBtnClicked ();
		Singleton<EventManager>.Instance.DispatchEvent(
			new GameEvent(GameEvent.GAME_QUIT_FOR_TASK, null));
        Singleton<StateManager>.Instance.state = StateConstants.GAME_QUIT_FOR_TASK;
    }
}
