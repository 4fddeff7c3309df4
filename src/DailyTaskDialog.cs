/*
 * Open fills the task label and the sign-in rewards from TaskManager, then subscribes the three
 * button handlers; Close unsubscribes them, so Open and Close must alternate or one click runs a
 * handler twice. Start dispatches DIALOG_CLOSED, sets the TASK mode, then switches state to
 * StringTable.ma(). Switch asks TaskManager for another task and rewrites the label.
 */
using Game;
using Text;
using UnityEngine;

/// <summary>
/// The daily task: shows the task's height and the sign-in week; its buttons start the task
/// round, switch to the next task or close the dialog.
/// </summary>
public class DailyTaskDialog : Dialog
{
	/// <summary>
	/// Path below the dialog's transform to the task label; if the hierarchy changes, FindChild
	/// returns null and _UpdateTaskText throws.
	/// </summary>
	private const string TASK_MESSAGE = "ScriptHolder/TaskClientSide/messageContainer1";

	public UIDialogButton startTaskGameBtn;
	public UIDialogButton switchTaskBtn;
	public UIDialogButton closeDialogBtn;

	public override void Open()
	{
		_UpdateTaskText();
		GetComponentInChildren<SignRewardController>().Init(Singleton<TaskManager>.Instance.TaskReward);

		startTaskGameBtn.OnClickEvent += _OnStartTaskGameBtnClicked;
		switchTaskBtn.OnClickEvent += _OnSwitchTaskBtnClicked;
		closeDialogBtn.OnClickEvent += _OnCloseDialogBtnClicked;
	}

	public override void Close()
	{
		startTaskGameBtn.OnClickEvent -= _OnStartTaskGameBtnClicked;
		switchTaskBtn.OnClickEvent -= _OnSwitchTaskBtnClicked;
		closeDialogBtn.OnClickEvent -= _OnCloseDialogBtnClicked;
	}

	protected void _UpdateTaskText()
	{
		transform.FindChild(TASK_MESSAGE).GetComponent<UILabel>().text = Singleton<TaskManager>.Instance.taskHeight.ToString();
	}

	private void _OnStartTaskGameBtnClicked()
	{
		_OnCloseDialogBtnClicked();
		Singleton<GameManager>.Instance.gameType = GameMode.TASK;
		NELogger.Log("Task " + Singleton<TaskManager>.Instance.taskId + " started: height " + Singleton<TaskManager>.Instance.taskHeight);
		Singleton<StateManager>.Instance.state = StringTable.ma();
	}

	private void _OnSwitchTaskBtnClicked()
	{
		Singleton<TaskManager>.Instance.SwitchTask();
		_UpdateTaskText();
	}

	private void _OnCloseDialogBtnClicked()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent(EventManager.DIALOG_CLOSED, null));
	}
}
