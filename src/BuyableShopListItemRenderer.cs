/*
 * Renders a shop list entry for an item that can be bought. It switches the entry's button and
 * select graphics between available and unavailable states, dims its sprites and shows a "new"
 * flag. _Init finds the child objects first, then listens for coin changes and runs the flag
 * update once, so _UpdateFlags needs those children already found. Buying goes through BuyItem,
 * which acts only when the item reports itself buyable.
 */
using UnityEngine;
using Social;

public class BuyableShopListItemRenderer : ShopListItemRenderer {

    protected GameObject _boughtHighlightObject;

    protected GameObject _buyNowFlag;

	protected GameObject _newFlag;

    public BuyableShopItem buyableItem
    {
        get{
            return _menuItem as BuyableShopItem;
        }
    }

	private GameObject _availableButtonActive;
	private GameObject _notAvailableButtonActive;
	private GameObject _availableGraphics;
	private GameObject _notAvailableGraphics;

	/// <summary>
	/// The lookups come before the coin listener and the first _HandleCoinsChanged call, because
	/// that call reaches _UpdateFlags, which uses every object found here. A subclass overriding
	/// _UpdateFlags gets that call before the rest of its own _Init code runs.
	/// </summary>
	protected override void _Init()
    {
        base._Init();

        _availableButtonActive = ObjectFinder.FindChildByName(_button, "Available");
        _notAvailableButtonActive = ObjectFinder.FindChildByName(_button, "NotAvailable");
		_availableGraphics = ObjectFinder.FindChildByName (_selectGraphic, "Available");
		_notAvailableGraphics = ObjectFinder.FindChildByName (_selectGraphic, "NotAvailable");

        _newFlag = ObjectFinder.FindChildByName(_content, "NewFlag");
        _newFlag.SetActive(false);

        Singleton<EventManager>.Instance.AddEventListener(PlayerProfileVars.COINS, _HandleCoinsChanged);
        _HandleCoinsChanged(null);

    }

    protected override void _Cleanup()
    {
        base._Cleanup();

        if(Singleton<EventManager>.exists){
            Singleton<EventManager>.Instance.RemoveEventListener(PlayerProfileVars.COINS, _HandleCoinsChanged);
        }
    }

    /// <summary>
    /// Does nothing when the item is not buyable. The highlight plays only after Buy has been
    /// called.
    /// </summary>
    public virtual void BuyItem()
    {
        if(buyableItem.buyable){
            buyableItem.Buy();
            _ShowBoughtHighlight();
        }
    }

    public override void SetData (BaseEntry item)
    {
        base.SetData (item);
    }

    /**
     * Called when selected.
     */
    protected override void _UpdateSelected()
    {
        base._UpdateSelected();
        buyableItem.Select();
    }

    protected virtual void _ShowBoughtHighlight()
    {
        // The highlight shows only when a highlight object has been assigned.
        if(_boughtHighlightObject != null){
            _boughtHighlightObject.GetComponent<BoughtHighlight>().ShowBoughtHighlight();
        }
    }

    /// <summary>
    /// An item counts as available only when it is available and not locked, so an available but
    /// locked item shows the NotAvailable objects. Sprites get full white when available and the
    /// fixed dimmed color otherwise. The new flag needs all three: available, unseen and not
    /// bought.
    /// </summary>
    protected override void _UpdateFlags(){

        bool isAvailable = buyableItem.available && !buyableItem.locked;

		_availableButtonActive.SetActive (isAvailable);
		_notAvailableButtonActive.SetActive (!isAvailable);
		_availableGraphics.SetActive (isAvailable);
		_notAvailableGraphics.SetActive (!isAvailable);

		UISprite[] sprites = _content.GetComponentsInChildren<UISprite> ();

		foreach (var sprite in sprites) {
			sprite.color = isAvailable ? new Color(1f, 1f, 1f, 1f) : new Color(0.627451f, 0.627451f, 0.627451f, 1.0f);
		}

        _newFlag.SetActive(isAvailable && !buyableItem.seen && !buyableItem.bought);
    }

    /// <summary>
    /// The coin amount itself is not read here; any coin change just reruns _UpdateFlags.
    /// </summary>
    protected void _HandleCoinsChanged(EventData e)
    {
        _UpdateFlags();
    }

}
