/*
 * Checks how each kind of Condition decides whether a ProgressItem that targets it is completed,
 * driven only by writes to VarManager variables and to WorldManager worlds. The constructor resets
 * the Engine and reruns the save-data registration, so every test starts on fresh managers. Track
 * wraps a condition in a ProgressItem, so a test can read isCompleted and progress after each
 * variable write.
 */
using Common;
using Social;
using UnityEngine;
using Xunit;

public class ConditionTests
{
	public ConditionTests()
	{
		// Reset runs first, so the registration below fills fresh managers and not ones left over
		// from an earlier test.
		Engine.Reset();
		new App.Menus.SaveDataRegistration().Execute();
	}

	private static ProgressItem Track(Condition condition)
	{
		ProgressItem item = new ProgressItem("item", true);
		item.AddTarget(condition);
		return item;
	}

	[Fact]
	public void ProgressConditionFollowsItsVariableBothWaysAndReportsTheShareReached()
	{
		VarManager.Instance.RegisterVar(new VarEntry<int>("world", 0));
		ProgressCondition condition = new ProgressCondition("world", 4f, CompareOperator.GREATER_THAN_OR_EQUAL, false, null, SortOrder.FREE);
		ProgressItem item = Track(condition);
		int completed = 0;
		item.Completed += i => completed++;

		VarManager.Instance.SetVar("world", 1);
		Assert.False(item.isCompleted);
		// A value of 1 against the target of 4 gives a progress of 1 / 4 = 0.25.
		Assert.Equal(0.25f, item.progress);

		VarManager.Instance.SetVar("world", 4);
		Assert.True(item.isCompleted);
		// Completed fires once, when the value reaches the target.
		Assert.Equal(1, completed);

		VarManager.Instance.SetVar("world", 3);
		// Dropping back below 4 un-completes the item, so completion is not latched.
		Assert.False(item.isCompleted);
	}

	[Fact]
	public void VarVsVarConditionIsCheckedWhenEitherVariableChanges()
	{
		VarManager.Instance.SetVar("current", "a");
		VarManager.Instance.SetVar("wanted", "b");
		ProgressItem item = Track(new VarVsVarCondition("current", "wanted", CompareOperator.EQUAL, null));
		Assert.False(item.isCompleted);

		VarManager.Instance.SetVar("wanted", "a");
		// Changing only the second variable re-checks the condition, and "a" now equals "a".
		Assert.True(item.isCompleted);

		VarManager.Instance.SetVar("current", "c");
		Assert.False(item.isCompleted);
	}

	/// <summary>
	/// false counts as not set, while a number or a string counts as set.
	/// </summary>
	[Theory]
	[InlineData(false, false)]
	[InlineData(2, true)]
	[InlineData("x", true)]
	public void NamedVarConditionIsMetWhileItsVariableIsSet(object value, bool met)
	{
		VarManager.Instance.SetVarGeneric("named", value);
		Assert.Equal(met, Track(new NamedVarCondition("named")).isCompleted);
	}

	[Fact]
	public void NamedVarConditionOfAnUnknownVariableIsNotMet()
	{
		Assert.False(Track(new NamedVarCondition("nothing")).isCompleted);
	}

	[Fact]
	public void LevelConditionCountsTheLevelsOfEveryWorld()
	{
		WorldManager.Instance.RegisterWorld(new Items.World("one", "house", null));
		WorldManager.Instance.RegisterWorld(new Items.World("two", "house", null));
		// The target of 2 is met by one level in each of the two worlds, so levels are summed
		// across worlds.
		ProgressItem item = Track(new LevelCondition(2));

		VarManager.Instance.SetVar("one", 1);
		Assert.False(item.isCompleted);
		VarManager.Instance.SetVar("two", 1);
		Assert.True(item.isCompleted);
	}

	[Theory]
	[InlineData(2, 10, CompareOperator.LESS_THAN, true)]
	[InlineData("2", "10", CompareOperator.LESS_THAN, false)]
	[InlineData(3, 3, CompareOperator.NOT_EQUAL, false)]
	public void CompareTakesNumbersByValueAndTextByCharacters(object value, object other, CompareOperator comparison, bool expected)
	{
		Assert.Equal(expected, Condition.Compare(value, other, comparison));
	}
}
