/*
 * Checks that starting the game puts the character products into the character menu. In this
 * setup, a purchase attempt leaves the product unavailable and unowned, and nothing throws.
 */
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
}
