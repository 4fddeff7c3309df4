/*
 * Checks StatisticsManager's three kinds of registration on freshly reset managers. A plain
 * counter counts every matching event. A data counter counts only events whose data equals its
 * variable name. A multiplier link makes one variable follow another times a factor.
 */
using Social;
using Tasks;
using UnityEngine;
using Xunit;

public class RegistryTests
{
	public RegistryTests()
	{
		Engine.Reset();
		new App.Menus.SaveDataRegistration().Execute();
	}

	[Fact]
	public void StatisticsCountTheirEventsAndFollowTheirLinks()
	{
		StatisticsManager.Instance.RegisterCountVar("roofs", GameEvent.ROOF_PLACED, true, true);
		StatisticsManager.Instance.RegisterCountDataVar("lifeUsed", GameEvent.POWERUP_USED, false, false);
		StatisticsManager.Instance.RegisterVarMultiplier("height", "score", 10f);

		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, null));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, null));
		// Only the event whose data is "lifeUsed" counts, so the one carrying "timeUsed" is
		// ignored.
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, "lifeUsed"));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, "timeUsed"));
		// score follows height times 10, so 2.5 gives 25.
		VarManager.Instance.SetVar("height", 2.5f);

		Assert.Equal(2, VarManager.Instance.GetVar<int>("roofs"));
		Assert.Equal(1, VarManager.Instance.GetVar<int>("lifeUsed"));
		Assert.Equal(25f, VarManager.Instance.GetVar<float>("score"));
		Assert.Equal(2, MenuManager.Instance.GetMenuByName(MenuName.STATISTICS).menuItems.Count);
	}
}
