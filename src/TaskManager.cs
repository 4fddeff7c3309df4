using System;
using Game;
using Items;
using Social;
using Tasks;
using UnityEngine;

/// <summary>
/// The daily tasks. A task round is completed once the tower reaches the task's height, and fails
/// when no life is left before. A completed task pays its diamonds and props, and the day's first
/// one the day's sign-in coins; then the next task is up, and back in the menu the reward popup
/// shows what was paid. Their state lives in saved variables, so LoadTaskData registers them with
/// the save manager before the save is loaded.
/// </summary>
public class TaskManager : Singleton<TaskManager>
{
	public const string TASK_REWARD_POPUP = "TaskRewardPopup";

	/// <summary>
	/// The tasks by index, a task's id being its index + 1: the height to reach, the diamonds and
	/// the props it gives.
	/// </summary>
	private static readonly int[] TASK_HEIGHTS = { 10, 20 };
	private static readonly int[] TASK_DIAMONDS = { 0, 1 };
	private static readonly int[] TASK_PROPS = { 1, 2 };

	/// <summary>
	/// The prop the tasks give, counted under its item's name, and the size of its sprite.
	/// </summary>
	private const string PROP_NAME = Item.id.MORE_SCORE;
	private static readonly Vector2 PROP_SPRITE_WH = new Vector2(50f, 50f);

	/// <summary>
	/// The sign-in coins of the week's days by their number; day 0 is none.
	/// </summary>
	private static readonly int[] SIGN_COINS = { 0, 100, 200, 300, 400, 500, 600, 700 };

	private TaskRewardData _taskReward = new TaskRewardData();

	private bool _rewardPending;

	public TaskRewardData TaskReward
	{
		get { return _taskReward; }
	}

	private int _taskIndex
	{
		get { return Singleton<VarManager>.Instance.GetVar<int>(VarConstants.TASK_INDEX); }
	}

	public int taskId
	{
		get { return _taskIndex + 1; }
	}

	/// <summary>
	/// The task round is completed once the tower reaches the task's height.
	/// </summary>
	public int taskHeight
	{
		get { return TASK_HEIGHTS[_taskIndex]; }
	}

	public bool CompleteTask()
	{
		return VarManager.Instance.GetVar<float>(VarKey.DISTANCE) >= taskHeight;
	}

	/// <summary>
	/// The task round ends when it is completed or no life is left.
	/// </summary>
	public bool EndGame()
	{
		return CompleteTask() || VarManager.Instance.GetVar<int>("health") <= 0;
	}

	public void LoadTaskData()
	{
		_RegisterSaved(new VarEntry<bool>(VarConstants.SIGN_IN_TODAY, false));
		_RegisterSaved(new VarEntry<int>(VarConstants.DIAMOND_COUNT, 0));
		_RegisterSaved(new VarEntry<int>(VarConstants.TASK_INDEX, 0));
		_RegisterSaved(new VarEntry<string>(VarConstants.SIGN_DAY, string.Empty));
		_RegisterSaved(new VarEntry<int>(VarConstants.SIGN_LEVEL, 1));
		_RegisterSaved(new VarEntry<int>(PROP_NAME, 0));
	}

	void Awake()
	{
		EventManager.Instance.AddEventListener(GameEvent.GAME_OVER, _HandleGameOver);
		EventManager.Instance.AddEventListener(GameEvent.BACK_MAIN, _HandleBackMain);
	}

	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.GAME_OVER, _HandleGameOver);
			EventManager.Instance.RemoveEventListener(GameEvent.BACK_MAIN, _HandleBackMain);
		}
	}

	/// <summary>
	/// At start, once the save is loaded: on a new day the week moves on a day when the last one
	/// was signed, and today is not signed yet.
	/// </summary>
	public void StartDay()
	{
		VarManager vars = Singleton<VarManager>.Instance;
		string today = DateTime.Today.ToString("yyyy-MM-dd");
		if (vars.GetVar<string>(VarConstants.SIGN_DAY) != today)
		{
			if (vars.GetVar<bool>(VarConstants.SIGN_IN_TODAY))
			{
				vars.SetVar<int>(VarConstants.SIGN_LEVEL, vars.GetVar<int>(VarConstants.SIGN_LEVEL) % (SIGN_COINS.Length - 1) + 1);
			}
			vars.SetVar<bool>(VarConstants.SIGN_IN_TODAY, false);
			vars.SetVar<string>(VarConstants.SIGN_DAY, today);
		}
		_taskReward.signRewardLevel = vars.GetVar<int>(VarConstants.SIGN_LEVEL);
		_taskReward.signCoinReward = SIGN_COINS;
		NELogger.Log("Sign-in day " + _taskReward.signRewardLevel + (vars.GetVar<bool>(VarConstants.SIGN_IN_TODAY) ? ", signed" : ", not signed yet"));
	}

	public void SwitchTask()
	{
		Singleton<VarManager>.Instance.SetVar<int>(VarConstants.TASK_INDEX, (_taskIndex + 1) % TASK_HEIGHTS.Length);
		NELogger.Log("Task " + taskId + ": height " + taskHeight);
	}

	private void _HandleGameOver(EventData e)
	{
		if (Singleton<GameManager>.Instance.gameType != GameMode.TASK)
		{
			return;
		}
		VarManager vars = Singleton<VarManager>.Instance;
		bool completed = CompleteTask();
		_taskReward.reward1PotionCount = TASK_DIAMONDS[_taskIndex];
		_taskReward.reward2VarName = PROP_NAME;
		_taskReward.reward2SpriteName = PROP_NAME;
		_taskReward.reward2SpriteWH = PROP_SPRITE_WH;
		_taskReward.reward2Count = TASK_PROPS[_taskIndex];
		_taskReward.doingSignReward = completed && !vars.GetVar<bool>(VarConstants.SIGN_IN_TODAY);
		_taskReward.realSignCoinReward = _taskReward.doingSignReward ? SIGN_COINS[_taskReward.signRewardLevel] : 0;
		// The record is saved before the sign-in is, so it holds the day's coins.
		Singleton<LogUtil>.Instance.SaveTaskInfo(taskId, completed, _taskReward);
		Singleton<HttpBusiness>.Instance.PostTaskInfo();
		if (!completed)
		{
			NELogger.Log("Task " + taskId + " failed at height " + vars.GetVar<float>(VarKey.DISTANCE));
			return;
		}
		vars.AddToVar<int>(VarConstants.DIAMOND_COUNT, _taskReward.reward1PotionCount);
		vars.AddToVar<int>(_taskReward.reward2VarName, _taskReward.reward2Count);
		if (_taskReward.doingSignReward)
		{
			vars.AddToVar<int>(VarKey.COINS, _taskReward.realSignCoinReward);
			vars.SetVar<bool>(VarConstants.SIGN_IN_TODAY, true);
		}
		NELogger.Log("Task " + taskId + " completed: diamonds +" + _taskReward.reward1PotionCount + ", " + _taskReward.reward2VarName + " +" + _taskReward.reward2Count + ", sign-in coins +" + _taskReward.realSignCoinReward);
		_rewardPending = true;
	}

	/// <summary>
	/// Back in the menu after a completed task round, the next task is up and the reward popup
	/// opens; until then the results show the task completed.
	/// </summary>
	private void _HandleBackMain(EventData e)
	{
		if (_rewardPending)
		{
			_rewardPending = false;
			SwitchTask();
			Singleton<PopupManager>.Instance.openPopup(TASK_REWARD_POPUP);
		}
	}

	private void _RegisterSaved<T>(VarEntry<T> entry)
	{
		VarManager.Instance.RegisterVar(entry);
		SaveDataManager.Instance.RegisterVar(entry.name);
		SaveDataManager.Instance.RegisterSaveEvent(entry.name);
	}
}
