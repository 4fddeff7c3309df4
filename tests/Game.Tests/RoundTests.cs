/*
 * Plays rounds brick by brick. StartRound starts a game in the first world. Drop moves the current
 * brick sideways, taps to release it and waits three seconds. In these tests a drop at 0 lands on
 * the tower and a drop at 5 misses it, and the tests count such drops to reach health loss,
 * results, continues and checkpoints.
 */
using Game;
using Text;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>Starts a round in the first world; its first brick is under control.</summary>
	internal static void StartRound()
	{
		StartTests.Start(StartTests.NewDataFolder());
		GameHost.Perform("tap", "StartButton");
	}

	/// <summary>Moves the brick under control to x (the tower stands at 0) and drops it.</summary>
	internal static void Drop(float x)
	{
		Brick brick = BrickManager.Instance.currentBrick;
		// Only x changes, while the height is kept and z is set to 0.
		brick.transform.position = new Vector3(x, brick.transform.position.y, 0f);
		GameHost.Perform("tap", "BrickManager");
		// The wait lets the brick land before the next call reads currentBrick.
		GameHost.Perform("wait", "3");
	}

	[Fact]
	public void ARoundPlacesAndDropsBricksEndsAtNoHealthAndShowsItsResults()
	{
		StartRound();
		Drop(0f);
		Assert.Equal("playState", StateManager.Instance.state);

		Drop(0f);
		// Three missed drops end the round and show the end-game dialog.
		Drop(5f);
		Drop(5f);
		Drop(5f);
		Assert.True(Object.FindObjectOfType<EndGameDialog>().gameObject.activeSelf);
		GameHost.Perform("tap", "endGameBtn");
		Assert.Equal("normalTKOState", StateManager.Instance.state);
		GameHost.Perform("wait", "3");
		GameHost.Perform("tap", "NextButton");
		GameHost.Perform("wait", "1");

		Assert.Equal("mainState", StateManager.Instance.state);
		// Two placed bricks give a score of 20, at 10 each, and a stored height of 2 for the first
		// world.
		Assert.Equal(20, VarManager.Instance.GetVar<int>("score"));
		Assert.Equal(2f, VarManager.Instance.GetVar<float>(StringTable.Kingdom1Name() + StringTable.Height()));
		Assert.Null(BrickManager.Instance.currentBrick);
		GameHost.Perform("tap", "StatisticsButton");
		GameHost.Perform("tap", "BackButton");
		// The round's result is written to the server log in the data folder, with the score of 20
		// as the battle-power field.
		Assert.Contains("log " + Common.EventNames.MaxScore + ": {", ServerTests.ServerLog(Engine.dataPath));
		Assert.Contains("\"" + NEConstants.key_BattlePower + "\":20,", ServerTests.ServerLog(Engine.dataPath));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void OnlyAFirstRoundThatEndsEarlyOffersToContinue()
	{
		StartRound();
		Drop(0f);
		for (int i = 0; i < 10; i++) Drop(0f);
		for (int i = 0; i < 3; i++) Drop(5f);
		// This long first round reaches the TKO state without the end-game dialog being tapped.
		Assert.Equal("normalTKOState", StateManager.Instance.state);
		GameHost.Perform("wait", "3");
		GameHost.Perform("tap", "NextButton");
		GameHost.Perform("wait", "1");

		GameHost.Perform("tap", "StartButton");
		Drop(0f);
		for (int i = 0; i < 3; i++) Drop(5f);

		Assert.Equal("normalTKOState", StateManager.Instance.state);
		// The second, short round offers no continue dialog, as it is not the first round.
		Assert.Null(Object.FindObjectOfType<EndGameDialog>());
		GameHost.Perform("wait", "1");
		// The height record stays at 11 from the first round, and no level high score is flagged.
		Assert.Equal(11f, VarManager.Instance.GetVar<float>(StringTable.Kingdom1Name() + StringTable.Height()));
		Assert.Equal(0f, VarManager.Instance.GetVar<float>(GameVariable.LEVEL_HIGHSCORE_REACHED));
	}

	[Fact]
	public void AContinueForDiamondsGivesTheLivesBackWhileTheUnpaidBuyGivesNothing()
	{
		StartRound();
		Drop(0f);
		Drop(5f);
		Drop(5f);
		VarManager.Instance.SetVar(VarConstants.DIAMOND_COUNT, 5);
		Drop(5f);
		GameHost.Perform("tap", "purchaseBtn");
		// The unpaid buy leaves the 5 diamonds untouched.
		Assert.Equal(5, VarManager.Instance.GetVar<int>(VarConstants.DIAMOND_COUNT));

		GameHost.Perform("tap", "continuedBtn");
		Drop(0f);

		Assert.Equal(StateConstants.CONTINUED_GAME, StateManager.Instance.state);
		// The continue took 1 diamond, after which the continue cost reads 2 and health is back at
		// 3.
		Assert.Equal(4, VarManager.Instance.GetVar<int>(VarConstants.DIAMOND_COUNT));
		Assert.Equal(2, VarManager.Instance.GetVar<int>(VarConstants.CONTINUED_GAME_COST));
		Assert.Equal(3, VarManager.Instance.GetVar<int>("health"));
		// A distance of 2 counts the brick placed before the continue and the one placed after it.
		Assert.Equal(2f, VarManager.Instance.GetVar<float>(VarKey.DISTANCE));
		Assert.False(Object.FindObjectOfType<EndGameDialog>() != null);
	}

	[Fact]
	public void ACheckpointScoresItsPointsAndLeavesTheSkyUndarkened()
	{
		StartRound();
		Mesh sky = GameObject.Find("Gradient").GetComponent<MeshFilter>().mesh;
		sky.uv = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f) };
		for (int i = 0; i < 15; i++) Drop(0f);

		// Fifteen placed bricks score 10 each, and the checkpoint adds 50: 150 + 50 = 200.
		Assert.Equal(15 * 10 + 50, VarManager.Instance.GetVar<int>("score"));
		Assert.Equal(Color.white, sky.colors[1]);
	}

	[Fact]
	public void ABrickMustOverlapTheTopBeyondItsEdgeToBePlaced()
	{
		StartRound();
		Drop(0f);
		Drop(-1.95f);
		// At -1.95 the brick is not placed, as the distance stays 1, while at 1.85 it is placed.
		Assert.Equal(1f, VarManager.Instance.GetVar<float>(VarKey.DISTANCE));
		Drop(1.85f);

		Assert.Equal(2f, VarManager.Instance.GetVar<float>(VarKey.DISTANCE));
	}
}
