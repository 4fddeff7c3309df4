/*
 * Opens the shop on a started game with a chosen coin count, taps rows and focus buttons by object
 * name, and checks coins, upgrade levels, the notification badge and which focus labels are shown.
 * The coins and badge properties read the live value on each access, so an assertion can follow
 * each tap.
 */
using Text;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>The rows of the boulders' upgrade, the first house and the starting coins.</summary>
	private const string BOULDER_ROW = "98CoinIconText(Clone)";
	private const string SECOND_HOUSE_ROW = "98SelectableShopItem(Clone)";
	private const string STARTING_COINS_ROW = "97StartingCoins(Clone)";

	/// <summary>Starts the game on the data folder, gives the player the coins and opens the shop.</summary>
	private static void OpenShop(string data, int coins)
	{
		StartTests.Start(data);
		// Set after Start so the given count replaces whatever the started game holds.
		VarManager.Instance.SetVar(VarKey.COINS, coins);
		GameHost.Perform("tap", "ShopButton");
	}

	private static int coins
	{
		get { return VarManager.Instance.GetVar<int>(VarKey.COINS); }
	}

	private static int badge
	{
		get { return Object.FindObjectOfType<UIMenuNotificationIcon>().count; }
	}

	private static bool Shown(string name)
	{
		return Engine.FindActive(name) != null;
	}

	[Fact]
	public void TheShopListsItsMenusAndBuysAnUpgradeWithCoinsThatStaysBoughtAfterARestart()
	{
		string data = StartTests.NewDataFolder();
		OpenShop(data, 1500);
		Assert.Equal(3, Engine.FindActive("ShopWindow(Clone)").GetComponentsInChildren<ShopListRenderer>().Length);
		// The in-app purchase row's buy button is disabled, matching InAppPurchaseManager being
		// unavailable after start.
		Assert.False(Engine.FindActive("ShopWindow(Clone)").GetComponentInChildren<InAppPurchaseShopItemRenderer>().transform.Find("BuyButton").GetComponent<UIButton>().isEnabled);
		Assert.Equal(2, badge);

		GameHost.Perform("tap", BOULDER_ROW);
		// Opening the boulder row removes one mark from the badge and buying removes the other.
		// 1500 - 1000 leaves 500, so the first boulder level costs 1000.
		Assert.Equal(1, badge);
		GameHost.Perform("tap", VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME);
		Assert.Equal(500, coins);
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.Boulder()));
		Assert.Equal(0, badge);
		GameHost.Perform("tap", "CloseButton");
		Assert.Equal("mainState", StateManager.Instance.state);
		Engine.Quit();

		// After a restart on the same folder, the level, the coins and the cleared badge all come
		// back from the save.
		StartTests.Start(data);
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.Boulder()));
		Assert.Equal(500, coins);
		Assert.Equal(0, badge);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EquippingAHouseSelectsItAndTheSelectedStaffSwapsTheCharactersLibrary()
	{
		OpenShop(StartTests.NewDataFolder(), 0);
		Assert.Equal(Constants.HOUSE_A, HouseManager.Instance.selectedHouse.varName);

		GameHost.Perform("tap", SECOND_HOUSE_ROW);
		Assert.False(Shown(VarConsts.SHOP_FOCUS_PURCHASED_LABEL_NAME));
		// The player has 0 coins, yet this button selects the second house and brings up the
		// purchased label.
		GameHost.Perform("tap", VarConsts.SHOP_FOCUS_UNEQUID_BUTTON_NAME);
		Assert.Equal(StringTable.WorldCloudsContentFile(), HouseManager.Instance.selectedHouse.varName);
		Assert.True(Shown(VarConsts.SHOP_FOCUS_PURCHASED_LABEL_NAME));

		tk2dSpriteAnimator staff = GameObject.Find("Character").transform.Find(StringTable.TA()).GetComponent<tk2dSpriteAnimator>();
		// Setting this variable swaps the animator's library for a clone whose name joins the two
		// StringTable values.
		VarManager.Instance.SetVar(StringTable.jj(), StringTable.Kw());
		Assert.Equal(StringTable.Kw() + StringTable.qi() + "(Clone)", staff.Library.name);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TooFewCoinsOrALockOfferNoBuyAndAnUpgradeSellsOutAtItsLastLevel()
	{
		OpenShop(StartTests.NewDataFolder(), 999);
		GameHost.Perform("tap", BOULDER_ROW);
		// 999 is one short of the 1000 the first level costs, so the button that bought in the
		// first test is hidden and the buy button changes nothing.
		Assert.False(Shown(VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME));
		GameHost.Perform("tap", VarConsts.SHOP_FOCUS_BUY_BUTTON_NAME);
		Assert.Equal(999, coins);
		Assert.Equal(0, VarManager.Instance.GetVar<int>(StringTable.Boulder()));

		VarManager.Instance.SetVar(VarKey.COINS, 16000);
		GameHost.Perform("tap", STARTING_COINS_ROW);
		Assert.True(Shown(VarConsts.SHOP_FOCUS_LOCKED_LABEL_NAME));
		Assert.False(Shown(VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME));

		GameHost.Perform("tap", BOULDER_ROW);
		// Three buys spend all 16000 coins, 1000 for level 1 and 15000 for levels 2 and 3
		// together, after which the row shows sold out.
		for (int level = 1; level <= 3; level++)
		{
			GameHost.Perform("tap", VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME);
			Assert.Equal(level, VarManager.Instance.GetVar<int>(StringTable.Boulder()));
		}
		Assert.Equal(0, coins);
		Assert.True(Shown(VarConsts.SHOP_FOCUS_SOLD_OUT_LABEL_NAME));
		Assert.False(Shown(VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME));
	}
}
