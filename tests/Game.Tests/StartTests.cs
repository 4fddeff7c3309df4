/*
 * Provides the boot helpers the other test classes use and tests the startup path. NewDataFolder
 * gives each caller a fresh random folder under the temp path. Start boots GameHost on that folder
 * and runs three seconds of game time into the first state. Parallel runs are off for the
 * assembly, so tests that share Engine and the manager singletons run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using Items;
using Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	internal static string NewDataFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>Starts the game as the host does and runs it into its first state.</summary>
	internal static void Start(string dataFolder)
	{
		GameHost.Boot(dataFolder);
		Engine.Run(3f);
	}

	[Fact]
	public void PreloaderFillsItsBarThenTheMainMenuRunsTheStartupStepsAndEntersMainState()
	{
		GameHost.Boot(NewDataFolder());
		UISprite fill = Object.FindObjectOfType<Preloader>().fill;
		List<int> widths = new List<int>();
		// Steps at most 60 frames while the first scene is loaded and records the bar width each
		// frame. The bar must pass 150 and stand at 450 when the main menu scene takes over.
		for (int i = 0; i < 60 && Application.loadedLevelName == GameHost.FIRST_SCENE; i++)
		{
			Engine.Step();
			widths.Add(fill.width);
		}

		Assert.Equal(ScreenNames.SCREEN_MAIN_MENU, Application.loadedLevelName);
		Assert.Contains(150, widths);
		Assert.Equal(450, widths[widths.Count - 1]);
		// One more step runs the main menu's startup steps and enters mainState.
		Engine.Step();
		Assert.Equal("mainState", StateManager.Instance.state);
		Assert.Empty(Engine.exceptions);
		Assert.Equal(6, WorldManager.Instance.worldNames.Count);
		Assert.True(WorldManager.Instance.GetWorldByName(StringTable.Kingdom1Name()).unlocked);
		Assert.False(WorldManager.Instance.GetWorldByName(StringTable.Kingdom2Name()).unlocked);
		Assert.NotNull(WorldManager.Instance.GetMenuGroup(StringTable.HardcoreWorldName()));
		Assert.Equal(StringTable.eD(), ResourceManager.Instance.GetResourceByName(StringTable.ec()));
		Assert.Equal(5, ((System.Collections.ArrayList)StaffManager.Instance.staffGroups[StringTable.ka()]).Count);
		Assert.NotNull(MenuManager.Instance.GetMenuByName(StringTable.UpgradesMenu()));
		Assert.NotNull(MenuManager.Instance.GetMenuByName(StringTable.GamePlayMenusText()));
		Assert.NotNull(LeaderboardManager.Instance.leaderboardManagerImplementation);
		Assert.Null(LeaderboardManager.Instance.currentUser);
		Assert.False(InAppPurchaseManager.Instance.isAvailable);
	}

	[Fact]
	public void WithSocialFeaturesOffTheLeaderboardStepsAreSkipped()
	{
		GameHost.Boot(NewDataFolder());
		while (Application.loadedLevelName != ScreenNames.SCREEN_MAIN_MENU)
		{
			Engine.Step();
		}
		// Set once the main menu is loaded and before the following run, so the leaderboard steps
		// do not create a LeaderboardManager.
		SettingsManager.Instance.useSocialFeatures = false;
		Engine.Run(1f);

		Assert.Equal("mainState", StateManager.Instance.state);
		Assert.False(LeaderboardManager.exists);
	}

	[Fact]
	public void ASecondStartFindsTheSaveOfTheFirstAndItsUnlocks()
	{
		string data = NewDataFolder();
		Start(data);
		// Setting the first kingdom's variable to 1 unlocks the second kingdom at the next start,
		// but not the third.
		VarManager.Instance.SetVar(StringTable.Kingdom1Name(), 1);
		Engine.Quit();

		Start(data);

		World second = WorldManager.Instance.GetWorldByName(StringTable.Kingdom2Name());
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.Kingdom1Name()));
		Assert.True(second.unlocked);
		Assert.False(WorldManager.Instance.GetWorldByName(StringTable.Kingdom3Name()).unlocked);
	}
}
