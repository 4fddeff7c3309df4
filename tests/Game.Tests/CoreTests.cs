using System.Collections.Generic;
using Callbacks;
using Social;
using Tooling;
using UnityEngine;
using Xunit;

public class CoreTests
{
	public CoreTests()
	{
		Engine.Reset();
	}

	[Fact]
	public void AVariableChangeIsDispatchedUnderItsNameWithTheValueBefore()
	{
		List<VarEntry<int>> changes = new List<VarEntry<int>>();
		EventManager.Instance.AddEventListener("coins", e => changes.Add((VarEntry<int>)e.data));
		VarManager.Instance.RegisterVar(new VarEntry<int>("coins", 5));

		VarManager.Instance.AddToVar("coins", 3);
		VarManager.Instance.SetVar("coins", 8);

		Assert.Single(changes);
		Assert.Equal(5, changes[0].previousVal);
		Assert.Equal(8, changes[0].val);
	}

	[Fact]
	public void RegisteringAnExistingVariableKeepsItsValueInTheNewType()
	{
		VarManager.Instance.SetVar("level", 2);
		VarManager.Instance.RegisterVar(new VarEntry<float>("level", 0f));
		VarManager.Instance.AddToVar("level", 0.5f);

		Assert.Equal(2.5f, VarManager.Instance.GetVar<float>("level"));
		Assert.Equal(0, VarManager.Instance.GetVar<int>("unknown"));
		Assert.Equal(string.Empty, VarManager.Instance.GetVarString("unknown"));
	}

	[Fact]
	public void AListenerRemovedDuringADispatchIsNotCalled()
	{
		List<string> calls = new List<string>();
		ItemHandler second = e => calls.Add("second");
		EventManager.Instance.AddEventListener("event", e =>
		{
			calls.Add("first");
			EventManager.Instance.RemoveEventListener("event", second);
		});
		EventManager.Instance.AddEventListener("event", second);

		EventManager.Instance.DispatchEvent(new EventData("event"));

		Assert.Equal(new[] { "first" }, calls);
		Assert.False(EventManager.Instance.HasEventListener("event", second));
	}

	private class RecordingState : BaseStateController
	{
		public List<string> calls = new List<string>();

		public override void Enable(string previousState_p, object data_p = null) { calls.Add("enable from " + previousState_p); }

		public override void Disable(string nextState_p) { calls.Add("disable to " + nextState_p); }

		public override void UpdateController() { calls.Add("update"); }
	}

	[Fact]
	public void StateManagerSwitchesControllersAndUpdatesOnlyTheCurrentOne()
	{
		RecordingState main = new GameObject("main").AddComponent<RecordingState>();
		RecordingState play = new GameObject("play").AddComponent<RecordingState>();
		StateManager.Instance.RegisterState("main", main);
		StateManager.Instance.RegisterState("play", play);
		string entered = null;
		EventManager.Instance.AddEventListener(Tasks.StateChangeEvent.CHANGE, e => entered = ((Tasks.StateChangeEvent)e).stateName);

		StateManager.Instance.state = "main";
		Engine.Step();
		StateManager.Instance.state = "play";
		Engine.Step();

		Assert.Equal(new[] { "enable from ", "update", "disable to play" }, main.calls);
		Assert.Equal(new[] { "enable from main", "update" }, play.calls);
		Assert.Equal("play", entered);
	}

	[Fact]
	public void AFailedPurchaseCommandReportsToItsRejecterAndCallback()
	{
		object rejected = null, resolved = null;
		bool? paid = null;
		ActionBase command = new PurchaseCommand("pack", 1, ok => paid = ok, r => resolved = r, r => rejected = r);

		command.Execute();

		Assert.Equal(CommandState.FAIL, rejected);
		Assert.Null(resolved);
		Assert.False(paid);
	}

}
