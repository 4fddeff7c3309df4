/*
 * Follows a world's progression over rounds and the spending of coins on mana, power-ups, boosts
 * and undo. PlayRound plays one losing round and returns to the world menu, handling the dialogs
 * that may appear on the way. The tests chain it and then check the world's level, kept in a
 * variable named after the world, along with the coins, popup and unlocks that come with a level.
 * Another test sets the world's power points directly to check level thresholds and missions.
 */
using Social;
using Tasks;
using Text;
using UnityEngine;
using Xunit;

public class ProgressionTests
{
	private static readonly string _firstWorld = StringTable.Kingdom1Name();

	/// <summary>Plays a round of one placed brick and three dropped ones, then goes back to the menu.</summary>
	internal static void PlayRound()
	{
		GameHost.Perform("tap", "StartButton");
		RoundTests.Drop(0f);
		for (int i = 0; i < 3; i++) RoundTests.Drop(5f);
		// The end-game dialog and a closing popup appear only in some rounds, so each is tapped
		// only when present.
		if (Object.FindObjectOfType<EndGameDialog>() != null) GameHost.Perform("tap", "endGameBtn");
		GameHost.Perform("wait", "3");
		if (PopupManager.Instance.openPopupCount > 0) GameHost.Perform("tap", "CloseButton");
		GameHost.Perform("tap", "NextButton");
		GameHost.Perform("wait", "2");
	}

	[Fact]
	public void FiveRoundsLevelTheWorldUpWithItsCoinsPopupAndBannerAndUnlockTheNext()
	{
		StartTests.Start(StartTests.NewDataFolder());
		for (int i = 0; i < 4; i++) PlayRound();
		// Four rounds are not enough, so the level is still 0.
		Assert.Equal(0, VarManager.Instance.GetVar<int>(_firstWorld));

		GameHost.Perform("tap", "StartButton");
		RoundTests.Drop(0f);
		for (int i = 0; i < 3; i++) RoundTests.Drop(5f);

		// The fifth round raises the level to 1, paying 2500 coins, opening one popup and showing
		// the achievement banner.
		Assert.Equal(1, VarManager.Instance.GetVar<int>(_firstWorld));
		Assert.Equal(2500, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.Equal(1, PopupManager.Instance.openPopupCount);
		Assert.Contains(App.Menus.AchievementIds.COMPLETE_WORLD_1_1, Object.FindObjectOfType<AchievementNotification>().GetComponent<UILabel>().text);
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.kk()));
		GameHost.Perform("wait", "3");
		GameHost.Perform("tap", "CloseButton");
		GameHost.Perform("tap", "NextButton");
		while (StateManager.Instance.state != "nomoneyState") Engine.Step();
		// A swipe during the move to the unlocked world is ignored, as the arrows are.
		GameHost.Perform("swipe", "right");
		// After the wait the world is still the second one, which shows the swipe was ignored.
		GameHost.Perform("wait", "2");

		Assert.Equal("nomoneyState", StateManager.Instance.state);
		Assert.Equal(StringTable.Kingdom2Name(), WorldManager.Instance.currentWorld.id);
		Assert.True(WorldManager.Instance.currentWorld.unlockShown);
		// Only the next world is unlocked, and the third stays locked.
		Assert.False(WorldManager.Instance.GetWorldByName(StringTable.Kingdom3Name()).unlocked);
		GameHost.Perform("tap", "StartButton");
		Assert.Equal(StringTable.ma(), StateManager.Instance.state);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void APowerUpTheBoostAndTheUndoSpendManaBoughtWithCoins()
	{
		StartTests.Start(StartTests.NewDataFolder());
		GameHost.Perform("tap", "ManaButton");
		// With no coins yet, the tap buys no mana.
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VariableDefinitions.mana));
		for (int i = 0; i < 4; i++) PlayRound();
		// These 1500 coins and all the mana bought with them are spent down to 0 by the end.
		VarManager.Instance.SetVar(VarKey.COINS, 1500);
		GameHost.Perform("tap", "ManaButton");
		GameHost.Perform("tap", "StartButton");
		Brick top = null;
		// Unity's == also treats a destroyed brick as null, so the final check holds if no brick
		// was placed or if the placed one was destroyed.
		EventManager.Instance.AddEventListener(GameEvent.BRICK_PLACED, e => top = (Brick)e.data);
		RoundTests.Drop(0f);
		RoundTests.Drop(0f);

		GameHost.Perform("tap", "PowerUpButton");
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.az()));
		GameHost.Perform("tap", "BoostButton");
		Assert.Equal(4, VarManager.Instance.GetVar<int>("health"));
		GameHost.Perform("tap", "ManaButton");
		GameHost.Perform("tap", "UndoButton");
		GameHost.Perform("wait", "1");

		// After the undo, the distance is back at 1.
		Assert.Equal(1f, VarManager.Instance.GetVar<float>(VarKey.DISTANCE));
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VariableDefinitions.mana));
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.True(top == null);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheBoostUsesItsStockFirstThenBuysOneAndRefusesWithTooFewCoins()
	{
		RoundTests.StartRound();
		int extraLives = 0, refusals = 0;
		EventManager.Instance.AddEventListener(GameEvent.EXTRA_LIFE, e => extraLives++);
		EventManager.Instance.AddEventListener(PowerUpCastEvent.NOT_ENOUGH_COINS, e => refusals++);
		GameHost.Perform("tap", "BoostButton");
		// With no mana and no coins, the first tap is refused.
		Assert.Equal(1, refusals);
		VarManager.Instance.SetVar(VariableDefinitions.mana, 1);
		VarManager.Instance.SetVar(VarKey.COINS, 500);

		GameHost.Perform("tap", "BoostButton");
		// The tap with one mana in stock leaves the 500 coins untouched.
		Assert.Equal(500, VarManager.Instance.GetVar<int>(VarKey.COINS));
		GameHost.Perform("tap", "BoostButton");
		Assert.Equal(1, extraLives);
		RoundTests.Drop(0f);
		GameHost.Perform("tap", "BoostButton");

		// After the drop, the next boost buys one for all 500 coins, giving a second extra life.
		// Health ends at 4 and no further refusal is counted.
		Assert.Equal(2, extraLives);
		Assert.Equal(1, refusals);
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VariableDefinitions.mana));
		Assert.Equal(4, VarManager.Instance.GetVar<int>("health"));
	}

	[Fact]
	public void ManaIsBoughtUpToItsLimitAndKeptInTheSave()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		VarManager.Instance.SetVar(VarKey.COINS, 1499);
		for (int i = 0; i < 3; i++) GameHost.Perform("tap", "ManaButton");
		// Three taps with 1499 coins buy two mana at 500 each and leave 499, so the third tap is
		// refused.
		Assert.Equal(2, VarManager.Instance.GetVar<int>(VariableDefinitions.mana));
		// The stock label shows its text key with the count appended.
		Assert.Equal("SHOP_CONSUMABLE_IN_STOCK_AMOUNT en2", OptionsTests.Label(Object.FindObjectOfType<IndividualConsumableButton>(), "ItemAmountInStockText").text);
		Assert.Equal(499, VarManager.Instance.GetVar<int>(VarKey.COINS));
		VarManager.Instance.SetVar(VarKey.COINS, 500);
		GameHost.Perform("wait", "1");
		GameHost.Perform("tap", "ManaButton");
		// The 500 coins buy a third mana, after which the button is disabled, so 3 is the limit
		// that is reloaded below.
		Assert.False(Object.FindObjectOfType<IndividualConsumableButton>().GetComponent<UIImageButton>().isEnabled);
		Engine.Quit();

		StartTests.Start(data);
		Assert.Equal(3, VarManager.Instance.GetVar<int>(VariableDefinitions.mana));
	}

	[Fact]
	public void AWorldLevelsUpOnlyAtItsThresholdsAndItsFinishedMissionsAreNoLongerGiven()
	{
		StartTests.Start(StartTests.NewDataFolder());
		// The world's power points drive its level. 4 points give one star but no level.
		string points = _firstWorld + WorldDataKeys.POWER_POINT;
		int stars = 0;
		EventManager.Instance.AddEventListener(GameEvent.SHOW_NEXT_STAR, e => stars++);
		VarManager.Instance.SetVar(points, 4);
		Assert.Equal(1, stars);
		Assert.Equal(0, VarManager.Instance.GetVar<int>(_firstWorld));
		Assert.False(MissionManager.Instance.hasMissionsToFinish);

		// At 5 points missions become available. By 9 points the level is 1, and at 10 it is 2,
		// with 7500 coins paid in total.
		VarManager.Instance.SetVar(points, 5);
		GameHost.Perform("tap", "CloseButton");
		Assert.True(MissionManager.Instance.hasMissionsToFinish);
		VarManager.Instance.SetVar(points, 9);
		Assert.Equal(1, VarManager.Instance.GetVar<int>(_firstWorld));
		VarManager.Instance.SetVar(points, 10);
		Assert.Equal(2, VarManager.Instance.GetVar<int>(_firstWorld));
		Assert.Equal(7500, VarManager.Instance.GetVar<int>(VarKey.COINS));
		GameHost.Perform("tap", "CloseButton");

		// As the world's card does once its final level is completed.
		foreach (string slot in new[] { StringTable.missionSuffixFirst(), StringTable.missionSuffixSecond() })
		{
			Achievement mission = MissionManager.Instance.GetMissionByVarName(_firstWorld + slot);
			Assert.True(mission.isCompleted);
			// Finishing a completed mission removes it, so looking it up again returns null.
			MissionManager.Instance.FinishMission(mission);
			Assert.Null(MissionManager.Instance.GetMissionByVarName(_firstWorld + slot));
		}
		Assert.False(MissionManager.Instance.hasMissionsToFinish);
		// Once the missions are finished, more points no longer raise the level past 2.
		VarManager.Instance.SetVar(points, 20);
		Assert.Equal(2, VarManager.Instance.GetVar<int>(_firstWorld));
	}
}
