/*
 * Shop popup. On init it places one list per shop menu (power-ups, characters, skins) side by side
 * in menuContent. It may put an ad-removal offer above the lists, and it wires up a description
 * panel for the selected item. Selection changes, updates to the selected item and equip presses
 * all redraw the panel through _OnItemSelect. That method sets the panel text and decides which of
 * the locked, buy, equip, unequip, purchased and sold-out widgets are visible. The StateManager
 * state switches to the shop state on init and is restored on back. Listeners added in _Init are
 * removed by _RemoveListeners, which runs from both _OnBack and _Cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using Social;
using Tasks;

public class ShopPopup : BasePopup
{
	/*UI variables*/
	public GameObject menuContent;

	/*private variables*/
	private string stateAtPopupOpen;
	/// <summary>
	/// One renderer per menu, in the order _Init builds them; _OnInapPurchased moves them and
	/// _RemoveListeners detaches their events.
	/// </summary>
	private List<ShopListRenderer> shopListRenderers;
	/// <summary>
	/// The currently selected list item, or null when nothing is selected; OnItemSelect toggles it
	/// and both action buttons act on it.
	/// </summary>
	private ShopListItemRenderer itemRendererSelected;
	
	private UILabel nameLabel;
	private UILabel descriptionLabel;
	private GameObject equip;
	private GameObject buyPrice;
	private GameObject unequip;
	private GameObject purchased;
	private GameObject soldOut;
	private GameObject locked;
	private UIDelegateButton equipButton;
	private UIBuyButton buyButton;
	private UIBuyButton buyPriceButton;
	private UIDelegateButton unequipButton;
	private GameObject itemDescriptionUpgradePanel;
	private GameObject itemDescriptionUpgradePanel2;
	private GameObject itemDescriptionImagePanel;
	private GameObject itemDescriptionObject;
	private CharacterAnimationController itemDescriptionObjectAnimationController;
	private bool typingSoundPlaying;
	private UITypingLabel typingLabel;
	
	/// <summary>
	/// The object _ShowImage reveals after a purchase. _OnItemSelect sets it to the image panel for
	/// buyable or selectable items, to the current upgrade-level icon for upgradable ones, and to
	/// null otherwise.
	/// </summary>
	private GameObject activeDescriptionObject;
	/// <summary>
	/// Created in _Init only while the bought flag exists and is false; destroyed once the purchase
	/// is confirmed.
	/// </summary>
	private GameObject noadsOfferItem;
	/// <summary>
	/// Records whether _ShowAds showed the banner, so _HideAds only hides a banner that this popup
	/// showed.
	/// </summary>
	private bool bannerAdShown;
	
	protected override void _Init()
	{
		//save old state
		stateAtPopupOpen = StateManager.Instance.state;

		//setup new state
		StateManager.Instance.state = VarConsts.SHOP_STATE_POPUP;
		
		//setup eventlisteners
		EventManager.Instance.AddEventListener(GameEvent.BACK, _OnBack);
		
		//populate menu and content
		ArrayList shopListMenuNames = new ArrayList() {
			VarConsts.SHOP_MENU_POWERUPS_NAME,
			VarConsts.SHOP_MENU_CHARACTERS_NAME,
			VarConsts.SHOP_MENU_SKIN_NAME
		};
		
		shopListRenderers = new List<ShopListRenderer>();
		
		// Lists are laid out left to right, 184 units apart, so the three menus sit at x 0, 184
		// and 368. sliderY drops to -93 when the offer item takes the top row.
		int sliderX = 0;
		int offsetX = 184;
		int sliderY = 0;
		
		// The offer appears only when the bought flag exists and is false, so a missing flag shows
		// no offer; _ShowAds uses the same test for the banner.
		if(VarManager.Instance.HasVar(ShopKeeper.VAR_NAME_BOUGHT) && !VarManager.Instance.GetVar<bool>(ShopKeeper.VAR_NAME_BOUGHT))
		{
			noadsOfferItem = NGUITools.AddChild(menuContent, ResourceManager.Instance.GetByName(VarConsts.VAR_OFFER_PREFAB));			
			
			InAppPurchaseShopItemRenderer inAppPurchaseShopItemRenderer = noadsOfferItem.GetComponent<InAppPurchaseShopItemRenderer>();
			inAppPurchaseShopItemRenderer.Init(InAppPurchaseManager.Instance.GetInAppPurchaseByProductId(ShopKeeper.VAR_NAME_BOUGHT));
			
			// Puts the offer and all of its children on menuContent's layer, matching the lists.
			ObjectFinder.SetLayerRecursively(noadsOfferItem, menuContent.layer);

			// The event named after the bought flag triggers _OnInapPurchased, which removes the
			// offer and raises the lists.
			EventManager.Instance.AddEventListener(ShopKeeper.VAR_NAME_BOUGHT, _OnInapPurchased);
			
			sliderY = -93;
		}
		
		foreach(string shopListMenuName in shopListMenuNames)
		{
			MenuGroup menu = MenuManager.Instance.GetMenuByName(shopListMenuName);
			GameObject newShopListMenuRenderer = NGUITools.AddChild(menuContent, ResourceManager.Instance.GetByName(VarConsts.SHOP_LIST_PREFAB_NAME));
			newShopListMenuRenderer.transform.localPosition = new Vector3(sliderX, sliderY, 0.0f);
			sliderX += offsetX;
			
			ShopListRenderer shopListRenderer = newShopListMenuRenderer.GetComponent<ShopListRenderer>();
			shopListRenderer.SetData(menu);
			// These handlers are unsubscribed in _RemoveListeners by walking shopListRenderers, so
			// every list created here must also be added to it.
			shopListRenderer.OnItemSelect += OnItemSelect;
			shopListRenderer.OnItemUpdated += OnItemUpdated;
			shopListRenderers.Add(shopListRenderer);
		}
		
		EventManager.Instance.DispatchEvent(new InteractionEvent(InteractionEvent.MENU_OPENED, VarConsts.SHOP_MENU_POWERUPS_NAME));
		
		// Only the power-ups menu is treated as opened at start, which clears its no-buy blink
		// flag.
		_OnSelectMenu(VarConsts.SHOP_MENU_POWERUPS_NAME);
		
		//setup DescriptionPanel
		GameObject descriptionPanel = ObjectFinder.FindChildByName(gameObject, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_NAME);
		nameLabel = ObjectFinder.FindInChildrenByName<UILabel>(descriptionPanel, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL_NAME);
		descriptionLabel = ObjectFinder.FindInChildrenByName<UILabel>(descriptionPanel, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL02_NAME);
		
		equip = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME);
		// buyButton sits on the equip object. _OnItemSelect writes the price there for items
		// marked buyable, and into buyPriceButton for the rest.
		buyButton = equip.GetComponent<UIBuyButton>();
		buyPrice = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_BUY_BUTTON_NAME);
		buyPriceButton = buyPrice.GetComponent<UIBuyButton>();
		unequip = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_UNEQUID_BUTTON_NAME);
		purchased = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_PURCHASED_LABEL_NAME);
		soldOut = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_SOLD_OUT_LABEL_NAME);
		locked = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_LOCKED_LABEL_NAME);
		
		// The equip and unequip objects get delegate buttons at runtime; their Release handlers
		// are removed in _RemoveListeners.
		equipButton = equip.AddComponent<UIDelegateButton>();
		equipButton.Release += _OnEquipPressed;
		
		unequipButton = unequip.AddComponent<UIDelegateButton>();
		unequipButton.Release += _OnUnequipPressed;
		
		itemDescriptionUpgradePanel = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL_NAME);
		itemDescriptionUpgradePanel2 = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_DESCRIPTION_UPGRADE_PANEL2_NAME);
		
		itemDescriptionImagePanel = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_PICTURE_PANEL_NAME);
		
		
		itemDescriptionObject = ObjectFinder.FindChildByName(descriptionPanel, VarConsts.SHOP_FOCUS_DESCRIPTION_PANEL_NAME);
		itemDescriptionObjectAnimationController = itemDescriptionObject.GetComponent<CharacterAnimationController>();
		itemDescriptionObjectAnimationController.AnimationCompleted += _OnAnimationCompleted;
		
		
		// The typing label drives the character: a typing start plays the talk animation, and when
		// that animation completes the character returns to idle.
		typingLabel = descriptionPanel.GetComponentInChildren<UITypingLabel>();
		typingLabel.StartTyping += _OnStartTyping;
		typingLabel.StopTyping += _OnStopTyping;
		
		// Must run after every lookup above, since the null case touches every widget; it opens
		// the panel in the no-item layout.
		_OnItemSelect(null);
		
		ObjectFinder.AddFontChanger(gameObject);
	}
	
	public override void HandlePopupOpened()
	{
		base.HandlePopupOpened();
		_ShowAds();
	}
	
	public override void HandlePopupClose()
	{
		_HideAds();
		base.HandlePopupClose();
	}
	
	protected override void _Cleanup()
	{
		base._Cleanup();
		_RemoveListeners();
	}
	
	/// <summary>
	/// Runs from both _OnBack and _Cleanup. EventManager listeners are removed only while that
	/// manager still exists; the other handlers are detached from the objects found in _Init.
	/// </summary>
	private void _RemoveListeners()
	{
		if(EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.BACK, _OnBack);
			EventManager.Instance.RemoveEventListener(ShopKeeper.VAR_NAME_BOUGHT, _OnInapPurchased);
		}
		foreach(ShopListRenderer shopListRenderer in shopListRenderers)
		{
			shopListRenderer.OnItemSelect -= OnItemSelect;
			shopListRenderer.OnItemUpdated -= OnItemUpdated;
		}
		equipButton.Release -= _OnEquipPressed;
		unequipButton.Release -= _OnUnequipPressed;
		itemDescriptionObjectAnimationController.AnimationCompleted -= _OnAnimationCompleted;
		typingLabel.StartTyping -= _OnStartTyping;
		typingLabel.StopTyping -= _OnStopTyping;
	}
	
	
	/// <summary>
	/// Resets the flag named menuName plus the no-buy-blink suffix to false when it reads true.
	/// </summary>
	private void _OnSelectMenu(string menuName)
	{
		string noClickVarName = menuName + VarConsts.SUFFIX_NO_BUY_BLINK;
		if (VarManager.Instance.GetVar<bool>(noClickVarName))
		{
			VarManager.Instance.SetVar<bool>(noClickVarName, false);
		}
	}
	
	private void _ShowAds()
	{
		bool isBuyNoad = false;
		isBuyNoad = VarManager.Instance.HasVar(ShopKeeper.VAR_NAME_BOUGHT) && !VarManager.Instance.GetVar<bool>(ShopKeeper.VAR_NAME_BOUGHT);
		if (isBuyNoad)
		{
			AdManager.Instance.ShowBannerAd();
			bannerAdShown = true;
		}
	}
	
	private void _HideAds()
	{
		if (bannerAdShown)
		{
			AdManager.Instance.HideBannerAd();
			bannerAdShown = false;
		}
	}
	
	/// <summary>
	/// Redraws the description panel for itemRenderer, or the empty layout for null. The type
	/// checks run in order, and later ones override earlier ones: a bought, unlocked selectable
	/// item hides the buy and equip widgets the buyable branch may have shown.
	/// </summary>
	private void _OnItemSelect(ShopListItemRenderer itemRenderer)
	{
		// Reset first, so an item of none of the handled types leaves nothing for _ShowImage. The
		// image panel stays hidden until _ShowImage reveals it.
		this.activeDescriptionObject = null;
		itemDescriptionImagePanel.SetActive(false);
		if(itemRenderer != null)
		{			
			nameLabel.text = itemRenderer.shopItem.itemName;
			descriptionLabel.text = itemRenderer.shopItem.itemDescription;
			
			if(itemRenderer.shopItem is BuyableShopItem)
			{
				BuyableShopItem buyableShopItem = itemRenderer.shopItem as BuyableShopItem;
				int buyPriceValue = buyableShopItem.GetPrice();
				// Locked wins over price: only the locked label is shown.
				if (buyableShopItem.locked)
				{
					locked.SetActive(true);
					buyPrice.SetActive(false);
					equip.SetActive(false);
				}
				else if(buyPriceValue > 0)
				{
					locked.SetActive(false);
					// Example: an unlocked item priced 200 and marked buyable shows equip labelled
					// 200. The same item not marked buyable shows the buy-price object instead.
					if(buyableShopItem.buyable)
					{
						equip.SetActive(true);
						buyPrice.SetActive(false);
						buyButton.SetLabelText(buyPriceValue.ToString());
					}
					else
					{
						equip.SetActive(false);
						buyPrice.SetActive(true);
						buyPriceButton.SetLabelText(buyPriceValue.ToString());
					}
				} else {
					// A price of zero or less, such as the -1 an upgradable item returns after its
					// last level, hides locked, buy and equip.
					buyPrice.SetActive(false);
					equip.SetActive(false);
					locked.SetActive(false);
				}
				
				this.activeDescriptionObject = this.itemDescriptionImagePanel;
			}
			
			if(itemRenderer.shopItem is SelectableShopItem)
			{
				SelectableShopItem selectableShopItem = itemRenderer.shopItem as SelectableShopItem;
				bool itemBought = selectableShopItem.bought;
				bool itemEquiped = selectableShopItem.equipped;
				
				// For a bought, unlocked item, purchased shows when it is equipped and unequip
				// when it is not. The unequip handler calls EquipItem.
				if (itemBought && !selectableShopItem.locked)
				{
					purchased.SetActive(itemEquiped);
					unequip.SetActive(!itemEquiped);
					buyPrice.SetActive(false);
					equip.SetActive(false);
				}
				else
				{
					purchased.SetActive(false);
					unequip.SetActive(false);
				}
				
				this.activeDescriptionObject = this.itemDescriptionImagePanel;
			}
			else
			{
				// Items that are not selectable never show purchased or unequip.
				unequip.SetActive(false);
				purchased.SetActive(false);
			}
			
			if(itemRenderer.shopItem is UpgradableShopItem)
			{
				UpgradableShopItem upgradableShopItem = itemRenderer.shopItem as UpgradableShopItem;
				UpgradeLevels upgradeLevels = null;
				
				// Exactly three costs select the first upgrade panel; any other count uses the
				// second.
				if(upgradableShopItem.costs.Length == 3)
				{
					//Upgrade levels icons			
					itemDescriptionUpgradePanel.SetActive(true);
					itemDescriptionUpgradePanel2.SetActive(false);
					upgradeLevels = itemDescriptionUpgradePanel.GetComponent<UpgradeLevels>();
				}
				else
				{
					//Upgrade levels icons
					itemDescriptionUpgradePanel2.SetActive(true);
					itemDescriptionUpgradePanel.SetActive(false);
					upgradeLevels = itemDescriptionUpgradePanel2.GetComponent<UpgradeLevels>();
				}
				
				// Setting varName subscribes the panel to that variable's event and lights its
				// icons. The current level's icon, which is null at level 0, becomes what
				// _ShowImage reveals.
				upgradeLevels.varName = upgradableShopItem.varName;
				this.activeDescriptionObject = upgradeLevels.currentLevelObject;
				//sold out label
				soldOut.SetActive(upgradableShopItem.maxedOut);
			}
			else
			{
				itemDescriptionUpgradePanel2.SetActive(false);
				itemDescriptionUpgradePanel.SetActive(false);
				soldOut.SetActive(false);
			}
		}
		else
		{
			// With nothing selected, the labels show localized placeholder text and every widget
			// is hidden.
			nameLabel.text = LanguageManager.Instance.GetById(VarConsts.SHOP_FOCUS_NO_ITEM_SELECTED_TEXT_ID);
			descriptionLabel.text = LanguageManager.Instance.GetById(VarConsts.SHOP_FOCUS_NO_ITEM_SELECTED_DESCRIPTION_TEXT_ID);
			itemDescriptionUpgradePanel2.SetActive(false);
			itemDescriptionUpgradePanel.SetActive(false);
			buyPrice.SetActive(false);
			equip.SetActive(false);
			unequip.SetActive(false);
			purchased.SetActive(false);
			soldOut.SetActive(false);
			locked.SetActive(false);
			itemDescriptionImagePanel.SetActive(false);
		}
	}
	
	/// <summary>
	/// Reveals the object chosen by the last _OnItemSelect and plays its bought highlight; that
	/// object needs a BoughtHighlight component.
	/// </summary>
	private void _ShowImage()
	{
		if (this.activeDescriptionObject != null)
		{
			this.activeDescriptionObject.SetActive(true);
			this.activeDescriptionObject.GetComponent<BoughtHighlight>().ShowBoughtHighlight();
		}
	}
	
	private void _OnBack(EventData gameEvent)
	{
		// Acts only when this is the sole open popup; with other popups stacked above it, back
		// does nothing here.
		if(PopupManager.Instance.openPopupCount <= 1)
		{
			_RemoveListeners();
			// Pending missions send the game to the mission popup state instead of the state saved
			// on open.
			if (MissionManager.Instance.hasMissionsToFinish)
			{
				StateManager.Instance.state = VarConsts.MISSON_STATE_POPUP;
			}
			else
			{
				StateManager.Instance.state = stateAtPopupOpen;
			}
			
			PopupManager.Instance._CloseTopPopup();
		}
	}
	
	private void _OnInapPurchased(EventData gameEvent) {		
		// Acts only once the bought flag reads true: the offer is destroyed, every list returns to
		// y 0 and the banner is hidden.
		if(VarManager.Instance.HasVar(ShopKeeper.VAR_NAME_BOUGHT) && VarManager.Instance.GetVar<bool>(ShopKeeper.VAR_NAME_BOUGHT))
		{
			if(noadsOfferItem != null)
				Destroy(noadsOfferItem);
			
			foreach(ShopListRenderer shopListRenderer in shopListRenderers)
			{
				Vector3 localPosition = shopListRenderer.transform.localPosition;
				localPosition.y = 0;
				shopListRenderer.transform.localPosition = localPosition;
			}
			
			_HideAds();
		}
	}
	
	/// <summary>
	/// Toggles selection. Clicking a new item deselects the old one and selects the new one;
	/// clicking the selected item again clears the selection. Example: A then A leaves nothing
	/// selected and the panel empty; A then B leaves only B selected.
	/// </summary>
	private void OnItemSelect(ShopListItemRenderer itemRenderer)
	{
		//deselect lastem selected
		if(itemRendererSelected != null)
		{
			itemRendererSelected.selected = false;
		}
		
		//toggle item
		if(itemRenderer != itemRendererSelected)
		{
			itemRendererSelected = itemRenderer;
		}
		else
		{
			itemRendererSelected = null;
		}
		
		//select new one
		if(itemRendererSelected != null)
		{
			itemRendererSelected.selected = true;
		}
		
		_OnItemSelect(itemRendererSelected);
	}
	
	/// <summary>
	/// Refreshes the panel only when the changed item is the one on display.
	/// </summary>
	private void OnItemUpdated(ShopListItemRenderer itemRenderer)
	{
		//update details if item is selected
		if(itemRenderer == itemRendererSelected) {
			_OnItemSelect(itemRenderer);
		}
	}
	
	/// <summary>
	/// Only buyable renderers react. After the purchase the panel is redrawn first, so _ShowImage
	/// reveals the object for the new state, such as a newly lit upgrade icon.
	/// </summary>
	private void _OnEquipPressed(UIDelegateButton button, object message)
	{
		if(itemRendererSelected is BuyableShopListItemRenderer)
		{
			(itemRendererSelected as BuyableShopListItemRenderer).BuyItem();
			_OnItemSelect(itemRendererSelected);
			_ShowImage();
		}
	}
	
	/// <summary>
	/// Calls EquipItem on a selectable renderer, then redraws the panel; other renderer types are
	/// ignored.
	/// </summary>
	private void _OnUnequipPressed(UIDelegateButton button, object message)
	{
		if(itemRendererSelected is SelectableShopListItemRenderer)
		{
			(itemRendererSelected as SelectableShopListItemRenderer).EquipItem();
			_OnItemSelect(itemRendererSelected);
		}
	}
	
	private void _OnStartTyping()
	{
		// While the flag is set, further typing starts do not restart the talk animation; it
		// clears only when the animation completes.
		if (!typingSoundPlaying)
		{
			typingSoundPlaying = true;
			
			itemDescriptionObjectAnimationController.Play(VarConsts.CHARACTER_ANIMATION_SHOP_DESCRIPTION_TALK);
		}
	}
	
	private void _OnStopTyping()
	{
	}
	
	/// <summary>
	/// Ends a talk cycle, so the next typing start can play talk again, and sets the character back
	/// to idle.
	/// </summary>
	private void _OnAnimationCompleted()
	{
		typingSoundPlaying = false;
		
		itemDescriptionObjectAnimationController.Play(VarConsts.CHARACTER_ANIMATION_SHOP_DESCRIPTION_IDLE);
	}
}
