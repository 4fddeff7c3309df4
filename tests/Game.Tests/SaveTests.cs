/*
 * Checks that SaveDataManager writes VarManager variables to the data folder and reads them back
 * in a later session. Each test calls NewSession twice on one folder to stand for a restart, so
 * values set in the first session are looked for after a fresh Load in the second.
 */
using App.Menus;
using Social;
using UnityEngine;
using Xunit;

public class SaveTests
{
	/// <summary>
	/// xUnit builds a new instance of the class for each test, so each test gets its own empty
	/// folder.
	/// </summary>
	private readonly string _data = StartTests.NewDataFolder();

	/// <summary>A new session on the same data folder, registered as the first startup step does.</summary>
	private void NewSession()
	{
		Engine.Reset();
		Engine.dataPath = _data;
		new SaveDataRegistration().Execute();
	}

	[Fact]
	public void VariablesSavedOnTheirEventComeBackInTheirTypesWhenRegisteredAfterLoad()
	{
		NewSession();
		Assert.False(SaveDataManager.Instance.Load());
		foreach (string name in new[] { "height", "coins", "flag" })
		{
			SaveDataManager.Instance.RegisterVar(name);
			SaveDataManager.Instance.RegisterSaveEvent(name);
		}
		VarManager.Instance.SetVar("height", 2.5f);
		VarManager.Instance.SetVar("coins", 7);
		VarManager.Instance.SetVar("flag", true);

		NewSession();
		// Load succeeds here because the SetVar calls above wrote their values through their
		// registered save events.
		Assert.True(SaveDataManager.Instance.Load());
		VarManager.Instance.RegisterVar(new VarEntry<float>("height", 0f));
		VarManager.Instance.RegisterVar(new VarEntry<int>("coins", 0));
		SaveDataManager.Instance.RegisterVar("height");
		SaveDataManager.Instance.RegisterVar("coins");
		SaveDataManager.Instance.RegisterVar("flag");

		Assert.Equal(2.5f, VarManager.Instance.GetVar<float>("height"));
		Assert.Equal(7, VarManager.Instance.GetVar<int>("coins"));
		Assert.True(VarManager.Instance.GetVar<bool>("flag"));
	}

	[Fact]
	public void AChangeWithoutARegisteredSaveEventIsNotWritten()
	{
		NewSession();
		SaveDataManager.Instance.RegisterVar("coins");
		VarManager.Instance.SetVar("coins", 7);

		NewSession();
		Assert.False(SaveDataManager.Instance.Load());
	}
}
