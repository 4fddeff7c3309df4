/*
 * Drives the costume shop through GameHost taps on a fully started game. Each item's state is read
 * from an int variable named after it. In these asserts, 0 means not owned, 1 owned, 2 worn and -1
 * still locked. The first test starts twice on one data folder, which checks that a purchase and
 * the worn costume survive a restart.
 */
using UnityEngine;
using Xunit;

public class FigureShopTests
{
	private static int State(string itemName)
	{
		return VarManager.Instance.GetVar<int>(itemName);
	}

	private static void OpenShop()
	{
		GameHost.Perform("tap", "FigureShopButton");
	}

	[Fact]
	public void AGoldCostumeIsBoughtWornAndKeptAfterARestart()
	{
		// The folder is kept, so the second Start reloads what the first run saved.
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		VarManager.Instance.SetVar(VarKey.COINS, 150);
		OpenShop();
		GameHost.Perform("tap", "RoleTab1");
		GameHost.Perform("tap", "Item1_1/Btn");
		// The costume took 150 - 50 = 100 coins.
		Assert.Equal(50, VarManager.Instance.GetVar<int>(VarKey.COINS));
		GameHost.Perform("tap", ConstData.BackBtn);
		Assert.Equal(0, PopupManager.Instance.openPopupCount);
		Assert.Empty(Engine.exceptions);
		Engine.Quit();

		StartTests.Start(data);
		OpenShop();
		Assert.Equal(2, State("Mao1Bought"));
		Assert.Equal("Mao1", VarManager.Instance.GetVar<string>(ConstData.MaoEquiped_Var));
	}

	[Fact]
	public void ShortOrUnpaidCostumesAreRefusedGemsPayAndAnOwnedOneIsWornAgainForFree()
	{
		StartTests.Start(StartTests.NewDataFolder());
		VarManager.Instance.SetVar(VarKey.COINS, 50);
		VarManager.Instance.SetVar(ConstData.Gem, 9);
		OpenShop();

		GameHost.Perform("tap", "Item1_2/Btn");
		GameHost.Perform("tap", "Item1_4/Btn");
		GameHost.Perform("tap", "Item1_5/Btn");
		// With 50 coins and 9 gems, none of these three taps buys anything.
		Assert.Equal(0, State("Mao2Bought"));
		Assert.Equal(0, State("Mao4Bought"));
		Assert.Equal(0, State(ConstData.MaoBought));
		VarManager.Instance.SetVar(ConstData.Gem, 12);
		GameHost.Perform("tap", "Item1_4/Btn");
		// 12 gems minus the cost leaves 2, so this costume costs 10 gems.
		Assert.Equal(2, VarManager.Instance.GetVar<int>(ConstData.Gem));
		GameHost.Perform("tap", "Item1_0/Btn");

		// Item1_0 is already owned, so wearing it costs no coins, and the previously worn Mao4
		// drops back from 2 to 1.
		Assert.Equal(2, State("Mao0Bought"));
		Assert.Equal(1, State("Mao4Bought"));
		Assert.Equal(50, VarManager.Instance.GetVar<int>(VarKey.COINS));
	}

	[Fact]
	public void DaDasCostumesUnlockWhenTheirConditionsAreMet()
	{
		StartTests.Start(StartTests.NewDataFolder());
		// These scores, together with the other conditions set to -1, decide which DaDa items
		// open. DaDa4 and DaDa2 end at 0, while DaDa5, DaDa3 and DadaBought stay at -1.
		VarManager.Instance.SetVar(ConstData.DaDaScore_Var, 3f);
		VarManager.Instance.SetVar(ConstData.MaoNiangScore_Var, 2.5f);
		foreach (string other in new[] { ConstData.TuHaoZhanDouLi_var, ConstData.HeiSeBoDouShuai_var, ConstData.BaiSeXiaoLuoLi_var, ConstData.DaWanShaHuaFei_var })
		{
			VarManager.Instance.SetVar(other, -1);
		}

		OpenShop();

		Assert.Equal(0, State("DaDa4Bought"));
		Assert.Equal(-1, State("DaDa5Bought"));
		Assert.Equal(0, State("DaDa2Bought"));
		Assert.Equal(-1, State("DaDa3Bought"));
		Assert.Equal(-1, State(ConstData.DadaBought));
	}
}
