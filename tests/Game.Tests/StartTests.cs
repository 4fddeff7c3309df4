using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	public static string NewDataFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
		Directory.CreateDirectory(path);
		return path;
	}

	[Fact]
	public void PreloaderFillsItsBarThenTheMainMenuEntersMainState()
	{
		GameHost.Boot(NewDataFolder());
		UISprite fill = Object.FindObjectOfType<Preloader>().fill;
		List<int> widths = new List<int>();
		for (int i = 0; i < 60 && Application.loadedLevelName == GameHost.FIRST_SCENE; i++)
		{
			Engine.Step();
			widths.Add(fill.width);
		}

		Assert.Equal(ScreenNames.SCREEN_MAIN_MENU, Application.loadedLevelName);
		Assert.Contains(150, widths);
		Assert.Equal(450, widths[widths.Count - 1]);
		Engine.Step();
		Assert.Equal("mainState", StateManager.Instance.state);
		Assert.Empty(Engine.exceptions);
	}
}
