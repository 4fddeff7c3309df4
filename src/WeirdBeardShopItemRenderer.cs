using UnityEngine;

public class WeirdBeardShopItemRenderer : ShopItemRenderer {

    /// <summary>
    /// An empty array also means the list adds no UIDragScrollView to this item.
    /// </summary>
    public override GameObject[] GetColliderContainers()
    {
        // make this item non clickable
        return new GameObject[0];
    }
}
