/*
 * Adds an UpgradeLevels display to a buyable shop list entry. After the base data is set, the
 * display receives the item's var name.
 */
using UnityEngine;
using Social;

public class UpgradableShopListItemRenderer : BuyableShopListItemRenderer
{    
    private UpgradeLevels _upgradeLevels;

    private UpgradableShopItem upgradableItem
    {
        get
        {
            return _menuItem as UpgradableShopItem;
        }
    }

    protected override void _Init()
    {
        base._Init();

        _upgradeLevels = gameObject.GetComponentInChildren<UpgradeLevels>();
    }

    public override void SetData(BaseEntry item)
    {
        base.SetData(item);

        // Runs after base.SetData so that upgradableItem already reflects the new item.
        _upgradeLevels.varName = upgradableItem.varName;
    }
}
