/*
 * Renders an in-app purchase entry with a buy button whose label shows the store price. _Init
 * wires the button click and listens for purchase data loading or failing; either event reruns
 * SetData to refresh the texts and price. A click starts the purchase and adds a purchase
 * listener. Once the matching product id is reported, that listener removes itself and refreshes
 * the price and button state.
 */
using UnityEngine;
using Social;
using Tasks;

public class InAppPurchaseShopItemRenderer : ShopItemRenderer {
	

	protected UILabel _itemPrice;
	protected UIButton _buyButton;
	protected UIButtonDelegate _buyButtonDelegate;
    protected bool _buyEnabled;


	protected InAppPurchase _inAppPurchase {
		get {
			return _menuItem as InAppPurchase;
		}
	}

	protected override void _Init ()
	{

		base._Init ();

        GameObject buyButton = ObjectFinder.FindChildByName(gameObject, "BuyButton");
		_buyButton = buyButton.GetComponent<UIButton>();
		_itemPrice = ObjectFinder.FindInChildrenByName<UILabel>(buyButton, "Label");
		// A new UIButtonDelegate is added on each _Init, and its click handler is removed in
		// _Cleanup.
		_buyButtonDelegate = buyButton.AddComponent<UIButtonDelegate>();
        _buyButtonDelegate.OnClickEvent += _HandleBuyButtonClick;

        // Success and failure go to the same handler, since both change what _UpdateItemPrice can
        // show.
        Singleton<EventManager>.Instance.AddEventListener 	(InAppPurchaseManager.DATA_LOADED, _OnInAppDataLoaded);
        Singleton<EventManager>.Instance.AddEventListener 	(InAppPurchaseManager.DATA_LOAD_FAILED, _OnInAppDataLoaded);

	}

    protected override void _Cleanup()
    {
        base._Cleanup();

        if (_buyButtonDelegate != null)
        {
            _buyButtonDelegate.OnClickEvent -= _HandleBuyButtonClick;
        }

        if(Singleton<EventManager>.exists){
            // The purchase listener is also removed here, for a purchase that started but got no
            // matching completion before destruction.
            Singleton<EventManager>.Instance.RemoveEventListener(PurchaseEvent.PURCHASE, _OnPurchaseComplete);
            Singleton<EventManager>.Instance.RemoveEventListener 	(InAppPurchaseManager.DATA_LOADED, _OnInAppDataLoaded);
            Singleton<EventManager>.Instance.RemoveEventListener 	(InAppPurchaseManager.DATA_LOAD_FAILED, _OnInAppDataLoaded);
        }
    }

	public override void SetData (BaseEntry item)
	{
		base.SetData (item);

		// The store title and description replace the base texts only when non-empty, so the base
		// texts stay while the store data is missing.
		if (itemName != null && !string.IsNullOrEmpty (_inAppPurchase.title)) {
			itemName.text = _inAppPurchase.title;
		}

		if (itemDescription != null && !string.IsNullOrEmpty (_inAppPurchase.description)) {
			itemDescription.text = _inAppPurchase.description;
		}

		_UpdateItemPrice ();
	}

    /// <summary>
    /// The purchase listener is added once per attempt, and only when the purchase reports
    /// available.
    /// </summary>
    protected virtual void _PurchaseItem(){
		if (_inAppPurchase.isAvailable) {
            Singleton<EventManager>.Instance.AddEventListener 	(PurchaseEvent.PURCHASE, _OnPurchaseComplete);
			_inAppPurchase.MakePurchase ();
		}
    }

	/// <summary>
	/// Left empty so no icon is added for this entry.
	/// </summary>
	protected override void _AddIcon ()
	{

	}

	private void _UpdateItemPrice ()
	{
		
		// The price shows only if the manager is available, its data is loaded and the formatted
		// price is non-empty. Any other case shows the NOT_AVAILABLE text.
		if (Singleton<InAppPurchaseManager>.Instance.isAvailable && Singleton<InAppPurchaseManager>.Instance.dataLoaded && !string.IsNullOrEmpty (_inAppPurchase.formattedPrice)) {
			_itemPrice.text = _inAppPurchase.formattedPrice;
		} else {
            _itemPrice.text = LanguageManager.Gets("NOT_AVAILABLE");
		}

        _buyButton.isEnabled = (_inAppPurchase.isAvailable && _inAppPurchase.isEnabled);
        Vector3 pos1 = new Vector3(0f, -4.79f, 0f);
        Vector3 pos2 =  new Vector3(-3f, -1.79f, 0f);
        // The label takes one of two fixed offsets, depending on whether the button ended up
        // enabled.
        _itemPrice.transform.localPosition = (_buyButton.isEnabled) ? pos1 : pos2;
		
	}

	protected override void _HandleVarChange (EventData e)
	{
		_UpdateItemPrice ();
	}

    private void _HandleBuyButtonClick(EventData e)
    {
        _PurchaseItem();
    }

	private void _HandleBuyButtonDisabledClick(EventData e)
	{
		Singleton<EventManager>.Instance.DispatchEvent(new GameEventName(GameEventName.REQUEST_OPEN, "ShopWindow", false));
	}

    private void _OnPurchaseComplete(EventData e)
    {
        // A payload that is not a string gives null, which does not match a set product id, so the
        // listener stays registered.
        string productId = e.data as string;

        if(productId == _inAppPurchase.productId){
            Singleton<EventManager>.Instance.RemoveEventListener(PurchaseEvent.PURCHASE, _OnPurchaseComplete);
            _UpdateItemPrice();
        }
    }

    private void _OnInAppDataLoaded(EventData e)
    {
        SetData(_menuItem);
    }

}
