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
	public void ResourceManagerInstantiatesARegisteredPrefabAndTakesAnOtherKeyAsItsPath()
	{
		ResourceManager.Instance.RegisterResource("flash", "Effects/Flash");
		GameObject parent = new GameObject("parent");

		GameObject flash = ResourceManager.Instance.InstantiateByName("flash", new Vector3(1f, 2f, 0f), parent);

		Assert.Equal(parent.transform, flash.transform.parent);
		Assert.Equal(new Vector3(1f, 2f, 0f), flash.transform.position);
		Assert.True(ResourceManager.Instance.ResourceExists("flash"));
		Assert.False(ResourceManager.Instance.ResourceExists("other"));
		Assert.Equal("other", ResourceManager.Instance.GetResourceByName("other"));
	}

	[Fact]
	public void StatisticsCountTheirEventsAndFollowTheirLinks()
	{
		StatisticsManager.Instance.RegisterCountVar("roofs", GameEvent.ROOF_PLACED, true, true);
		StatisticsManager.Instance.RegisterCountDataVar("lifeUsed", GameEvent.POWERUP_USED, false, false);
		StatisticsManager.Instance.RegisterVarMultiplier("height", "score", 10f);

		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, null));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.ROOF_PLACED, null));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, "lifeUsed"));
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_USED, "timeUsed"));
		VarManager.Instance.SetVar("height", 2.5f);

		Assert.Equal(2, VarManager.Instance.GetVar<int>("roofs"));
		Assert.Equal(1, VarManager.Instance.GetVar<int>("lifeUsed"));
		Assert.Equal(25f, VarManager.Instance.GetVar<float>("score"));
		Assert.Equal(2, MenuManager.Instance.GetMenuByName(MenuName.STATISTICS).menuItems.Count);
	}
}
