/*
 * Exercises the variable store and the event bus directly on a freshly reset Engine. It checks
 * that change events carry the old and new value, that re-registering a variable converts its
 * stored value, that unknown names read as defaults, and that removing a listener during a
 * dispatch takes effect at once.
 */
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
		// Setting 8 when the value is already 8 dispatches nothing, so only the AddToVar change
		// from 5 to 8 is recorded.
		VarManager.Instance.SetVar("coins", 8);

		Assert.Single(changes);
		Assert.Equal(5, changes[0].previousVal);
		Assert.Equal(8, changes[0].val);
	}

	[Fact]
	public void RegisteringAnExistingVariableKeepsItsValueInTheNewType()
	{
		VarManager.Instance.SetVar("level", 2);
		// The int 2 already stored is carried into the float entry, so adding 0.5 gives 2.5.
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
			// Removing the later listener from inside the first one stops it from being called in
			// this same dispatch.
			EventManager.Instance.RemoveEventListener("event", second);
		});
		EventManager.Instance.AddEventListener("event", second);

		EventManager.Instance.DispatchEvent(new EventData("event"));

		Assert.Equal(new[] { "first" }, calls);
		Assert.False(EventManager.Instance.HasEventListener("event", second));
	}
}
