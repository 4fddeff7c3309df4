using Social;
using Text;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	[Fact]
	public void StartRegistersTheCharacterProductsWhichStayUnavailableWithoutABillingKey()
	{
		StartTests.Start(StartTests.NewDataFolder());
		InAppPurchase product = InAppPurchaseManager.Instance.GetInAppPurchaseByProductId(StringTable.PotatoPlayer());

		product.MakePurchase();

		Assert.Contains(product, MenuManager.Instance.GetMenuByName(StringTable.CharacterMenu()).menuItems);
		Assert.False(product.isAvailable);
		Assert.False(VarManager.Instance.GetVar<bool>(StringTable.PotatoPlayer()));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AProductRowsPurchaseGrantsOnlyWhenPaid()
	{
		Engine.Reset();
		new App.Menus.SaveDataRegistration().Execute();
		InAppBillingIAPManager billing = new GameObject("billing").AddComponent<InAppBillingIAPManager>();
		billing.publicKey = "test key";
		InAppPurchaseManager.Instance.implementation = billing;
		InAppPurchaseManager.Instance.Initialize();
		PersistentInAppPurchase product = new PersistentInAppPurchase(StringTable.BasePlayer(), "InAppPurchaseShopItemRenderer", StringTable.CharacterMenu());
		InAppPurchaseManager.Instance.RegisterInAppPurchase(product);
		InAppPurchaseManager.Instance.LoadData();
		new GameObject("row").AddComponent<InAppPurchaseShopItemRenderer>().Init(product);
		Engine.Step();
		int failed = 0;
		EventManager.Instance.AddEventListener(PurchaseEvent.PURCHASE_FAILED, e => failed++);

		GameHost.Perform("tap", "BuyButton");
		Assert.Equal(1, failed);
		Assert.False(VarManager.Instance.GetVar<bool>(StringTable.BasePlayer()));
		GoogleIAB.paid = true;
		try
		{
			GameHost.Perform("tap", "BuyButton");
		}
		finally
		{
			GoogleIAB.paid = false;
		}

		Assert.True(VarManager.Instance.GetVar<bool>(StringTable.BasePlayer()));
		Assert.False(product.isAvailable);
		Assert.Empty(Engine.exceptions);
	}
}
