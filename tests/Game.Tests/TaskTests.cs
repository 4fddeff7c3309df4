/*
 * Plays the daily task round launched from the dialog shown at start, placing bricks with
 * RoundTests.Drop, and checks states, rewards and the sign-in week. CompleteTask drops taskHeight
 * bricks with no offset, which finishes the round. Restarts on one data folder stand for a later
 * session on the same day. Moving SIGN_DAY into the past makes the next session a new day.
 */
using Game;
using Utility;
using UnityEngine;
using Xunit;

public class TaskTests
{
	/// <summary>Starts the shown daily task's round and places bricks up to its height.</summary>
	internal static void CompleteTask()
	{
		GameHost.Perform("tap", "startTaskGameBtn");
		for (int i = 0; i < TaskManager.Instance.taskHeight; i++) RoundTests.Drop(0f);
	}

	private static SignReward Day(int day)
	{
		// Each day's reward is found by the object name SignReward followed by the day number.
		return GameObject.Find("SignReward" + day).GetComponent<SignReward>();
	}

	[Fact]
	public void ADailyTaskRoundReachesItsHeightPaysItsRewardAndTheDialogShowsTheNextTask()
	{
		StartTests.Start(StartTests.NewDataFolder());
		Assert.True(Object.FindObjectOfType<DailyTaskDialog>().gameObject.activeSelf);

		CompleteTask();
		Assert.Equal("normalTKOState", StateManager.Instance.state);
		// The reward is paid as the round ends, before any popup: one MORE_SCORE item and 100
		// coins.
		Assert.Equal(1, VarManager.Instance.GetVar<int>(Item.id.MORE_SCORE));
		Assert.Equal(100, VarManager.Instance.GetVar<int>(VarKey.COINS));
		GameHost.Perform("wait", "3");
		Assert.Null(BrickManager.Instance.currentBrick);
		GameHost.Perform("tap", "NextButton");
		GameHost.Perform("wait", "1");

		Assert.Equal("mainState", StateManager.Instance.state);
		Assert.Equal(GameMode.INFINITE, GameManager.Instance.gameType);
		Assert.Equal("x100", Object.FindObjectOfType<TaskRewardPopup>().coinLabel.text);
		GameHost.Perform("tap", "nextButton");
		Assert.Null(Object.FindObjectOfType<TaskRewardPopup>());
		Assert.True(Object.FindObjectOfType<DailyTaskDialog>().gameObject.activeSelf);
		// After the popup closes, the dialog offers task 2 and day 1 of the week shows as signed.
		Assert.Equal(2, TaskManager.Instance.taskId);
		Assert.True(Day(1).activeIconSprite.enabled);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ATaskRoundThatRunsOutOfLivesFailsAndPaysNothing()
	{
		StartTests.Start(StartTests.NewDataFolder());
		GameHost.Perform("tap", "startTaskGameBtn");
		RoundTests.Drop(0f);
		// One brick with no offset, then three at offset 5, end the round in baskState with
		// nothing paid and no sign-in recorded.
		for (int i = 0; i < 3; i++) RoundTests.Drop(5f);

		Assert.Equal("baskState", StateManager.Instance.state);
		Assert.Equal("_nextTime", GameObject.Find("_TxtTaskComplete").GetComponent<UILabel>().text);
		Assert.Equal(0, VarManager.Instance.GetVar<int>(Item.id.MORE_SCORE));
		Assert.False(VarManager.Instance.GetVar<bool>(VarConstants.SIGN_IN_TODAY));
	}

	[Fact]
	public void PauseResumesATaskRoundOrQuitsItBackToTheMenu()
	{
		StartTests.Start(StartTests.NewDataFolder());
		GameHost.Perform("tap", "startTaskGameBtn");
		RoundTests.Drop(0f);
		GameHost.Perform("tap", "PauseButton");
		Assert.True(GameManager.Instance.paused);
		GameHost.Perform("tap", "resumeBtn");
		Assert.False(GameManager.Instance.paused);
		GameHost.Perform("tap", "PauseButton");
		GameHost.Perform("tap", "quitBtn");
		GameHost.Perform("wait", "1");

		Assert.Equal("mainState", StateManager.Instance.state);
		Assert.Null(BrickManager.Instance.currentBrick);
		Assert.False(GameManager.Instance.paused);
		Assert.Equal(GameMode.INFINITE, GameManager.Instance.gameType);
		// The quit round is logged with a score of 10 from its one brick and a gate start time
		// other than 0.
		string level = ServerTests.ServerLog(Engine.dataPath);
		Assert.Contains("\"" + NEConstants.key_Score + "\":10,", level);
		Assert.DoesNotContain("\"" + NEConstants.key_GateStartTime + "\":0,", level);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheSignInCoinsComeOnceADayWithItsFirstTaskAndTheWeekMovesOnTheNextDay()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		CompleteTask();
		Engine.Quit();

		StartTests.Start(data);
		Assert.True(Day(1).activeIconSprite.enabled);
		CompleteTask();
		// The second task of the same day still pays MORE_SCORE but no sign-in coins, and its log
		// info has no goldNum.
		Assert.Equal(100, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.Equal(2, VarManager.Instance.GetVar<int>(Item.id.MORE_SCORE));
		Assert.DoesNotContain(NEConstants.key_goldNum, VarManager.Instance.GetVar<string>(NEConstants.key_LogTaskInfo));
		// Moving the sign day into the past makes the next start a new day, so day 2 is offered as
		// today with 200 coins.
		VarManager.Instance.SetVar(VarConstants.SIGN_DAY, "2000-01-01");
		Engine.Quit();

		StartTests.Start(data);
		Assert.False(Day(2).activeIconSprite.enabled);
		Assert.Equal(SignConstants.TODAY_TEXT, Day(2).dayLabel.text);
		Assert.Equal("200", Day(2).coinLabel.text);
		CompleteTask();
		// 100 coins from day 1 plus 200 from day 2 gives 300, and the sign reward level moves to
		// 2.
		Assert.Equal(300, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.Contains(NEConstants.key_goldNum + "\":200", VarManager.Instance.GetVar<string>(NEConstants.key_LogTaskInfo));
		Assert.Equal(2, TaskManager.Instance.TaskReward.signRewardLevel);
	}
}
