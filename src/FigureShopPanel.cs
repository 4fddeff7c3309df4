/*
 * Drives a popup shop of figure items for four roles. _Init collects the UI nodes into parallel
 * lists indexed [role][item] and loads each item's saved state from VarManager under the item's
 * name: -1 locked, 0 purchasable, 1 owned, 2 equipped. It then unlocks some role-0 items from
 * other saved progress and lays out every button for its state. Clicks go to BuyItem, which spends
 * gold or gem or hands money-priced items to PaymentService. ProductPurchased then advances the
 * state, equips the item on the role's preview and demotes that role's other equipped items.
 * StoreKitManager calls the public methods to block and release money-priced buttons and to report
 * store results.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using Tasks;
using Social;
using Services;

public class FigureShopPanel : BasePopup
{
    
    #region "member variables"
    
    /// <summary>
    /// Back button; its click handler is added in _Init and removed in _backBtnClick.
    /// </summary>
    ShopBtn backBtn;
    
    // 4 type of items, ex: hat, dress, face, other
    List<Transform> itemsOfAllRolesRootTransformList;
    
    /// <summary>
    /// Buy button of each item, indexed [role][child index under the role's item container]. The
    /// same pair is passed to FigureItemMgr.GetItem, so child order must match the item data, and
    /// the other per-role lists use the same indices.
    /// </summary>
    List<List<ItemBuyBtn>> itemButtonsOfAllRolesList;
    
    // the checkmark sprite behind those "equipped items"
    List<List<UISprite>> equippedCheckmarkSpritesList;
    
    // 0:  not purchased, hence, purchasable
    // 1:  already purchased
    // 2   already in use
    List<List<int>> itemPurchasedStateListOfAllRoles;
    
    // 4 type of items, ex: hat, dress, face, other
    List<List<UISprite>> itemSpritesOfAllRolesList;
    
    /// <summary>
    /// The two category tabs; _InitControlHandler subscribes both and then hides them.
    /// </summary>
    List<ShopTabBtn> mainToggleButtonList;
    
    /// <summary>
    /// One tab per role; the index equals the role index used by the other lists.
    /// </summary>
    List<ShopTabBtn> characterToggleButtonList;
    
    /// <summary>
    /// Preview animator for role i, taken from child i of the preview board; _EquipItem swaps its
    /// animation library.
    /// </summary>
    List<tk2dSpriteAnimator> previewCharSpriteAnimatorList;
    
    /// <summary>
    /// Read once in _Init; button click sounds get volume 1 when it is on and 0 when it is off.
    /// </summary>
    bool m_bIsSFXOn;
    
    // usually specifies the region of the text below the item icon (item price, item unlock condition..)
    Vector3 textPos1 = new Vector3( -14, 0, 0 );
    
    #endregion
    
    /// <summary>
    /// The four steps must run in this order: later ones index the lists built by
    /// _InitSubMenuElements and the state list built by _InitItemPurchaseState.
    /// </summary>
    protected override void _Init()
    {
        // init the menu
        backBtn = gameObject.transform.FindChild(ConstData.BackBtn).GetComponent<ShopBtn>();
        backBtn.OnBtnClick += _backBtnClick;
        
        m_bIsSFXOn = Singleton<VarManager>.Instance.GetVar<bool>( ConstData.g_GameEffect_Var );
        backBtn.GetComponent<UIPlaySound>().volume = m_bIsSFXOn ? 1 : 0;
        
        _InitSubMenuElements();
        _InitItemPurchaseState();
        _InitCheckPurchasedState();
        _InitControlHandler();
    }
    
    #region init functions
    
    void _backBtnClick()
    {
        // Closes the top popup only when at most one popup is open; the handler removals below run
        // either way.
        if( Singleton<PopupManager>.Instance.openPopupCount <= 1 )
        {
            Singleton<PopupManager>.Instance._CloseTopPopup();
        }
        
        backBtn.OnBtnClick -= _backBtnClick;
        
        // Removes the BuyItem handlers that _InitControlHandler added, walking the same child
        // counts.
        for( int roleIndex=0; roleIndex<itemsOfAllRolesRootTransformList.Count; roleIndex++ )
        {
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {
                itemButtonsOfAllRolesList[roleIndex][itemIndex].OnBtnClick -= BuyItem;
            }
        }
        
        // BACK_BTN_CURTAIN_CLOSED removes itself when it runs, so it handles a single
        // curtain-closed event.
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.CURTAIN_CLOSED, BACK_BTN_CURTAIN_CLOSED);
    }
    
    void BACK_BTN_CURTAIN_CLOSED( EventData e )
    {        
        // Skips the removal when no EventManager instance exists.
        if( Singleton<EventManager>.exists )
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, BACK_BTN_CURTAIN_CLOSED);
        }
    }
    
    void _InitSubMenuElements()
    {
        // Fixed at four; the tab, preview and toggle loops elsewhere also assume four roles.
        int roleCount = 4; // 4 roles
        
        itemsOfAllRolesRootTransformList = new List<Transform>( roleCount );
        itemButtonsOfAllRolesList = new List<List<ItemBuyBtn>>( roleCount );
        itemSpritesOfAllRolesList = new List<List<UISprite>>( roleCount );
        equippedCheckmarkSpritesList = new List<List<UISprite>>( roleCount );
        
        for( int roleIndex=0; roleIndex<roleCount; roleIndex++ )
        {
            // Role r's items sit under the first child of the first child of the node named by
            // string.Format(SubMenuRootItem, r), inside FigureItemsRootPanel.
            itemsOfAllRolesRootTransformList.Add( gameObject.transform.FindChild(ConstData.FigureItemsRootPanel).FindChild( string.Format( ConstData.SubMenuRootItem, roleIndex ) ).GetChild(0).GetChild(0) );
            
            List<ItemBuyBtn> itemButtonsOfTheRole = new List<ItemBuyBtn>( itemsOfAllRolesRootTransformList[roleIndex].childCount );
            List<UISprite> itemSpritesOfTheRole = new List<UISprite>( itemsOfAllRolesRootTransformList[roleIndex].childCount );
            List<UISprite> checkmarkSpritesOfTheRole = new List<UISprite>( itemsOfAllRolesRootTransformList[roleIndex].childCount );
            
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {   
                // get the button object
                itemButtonsOfTheRole.Add( itemsOfAllRolesRootTransformList[roleIndex].GetChild(itemIndex).FindChild(ConstData.Btn).GetComponent<ItemBuyBtn>() );
                itemButtonsOfTheRole[itemIndex].GetComponent<UIPlaySound>().volume = m_bIsSFXOn ? 1 : 0;
                
                // get the item icon
                itemSpritesOfTheRole.Add( itemsOfAllRolesRootTransformList[roleIndex].GetChild(itemIndex).FindChild( ConstData.Icon ).GetComponent<UISprite>() );
                
                // load the item's "equipped checkmark"
                if( roleIndex == 2 && itemIndex == 0 )
                {
                    // Role 2 item 0 has no checkmark node; null keeps this list aligned with the
                    // child indices. _EquipItem treats the same slot specially by hiding the
                    // preview.
                    checkmarkSpritesOfTheRole.Add( null );         
                } else {
                    checkmarkSpritesOfTheRole.Add( itemsOfAllRolesRootTransformList[roleIndex].GetChild(itemIndex).FindChild( ConstData.CheckMark ).FindChild( ConstData.mark ).GetComponent<UISprite>() );
                }
                
            }
            
            itemButtonsOfAllRolesList.Add( itemButtonsOfTheRole );
            itemSpritesOfAllRolesList.Add( itemSpritesOfTheRole );
            equippedCheckmarkSpritesList.Add( checkmarkSpritesOfTheRole );
            
        }
        
        #region switch role bar
        previewCharSpriteAnimatorList = new List<tk2dSpriteAnimator>( 4 );
        Transform roleAniBoard = gameObject.transform.FindChild(ConstData.FigureItemsRootPanel).FindChild(ConstData.MainBoard).FindChild( ConstData.CharsPreview );
        
        for( int i=0; i<4; i++ )
        {
            previewCharSpriteAnimatorList.Add( roleAniBoard.GetChild(i).GetComponent<tk2dSpriteAnimator>() );
        }
        #endregion
        
        #region main toggles
        mainToggleButtonList = new List<ShopTabBtn>();
        // Both tabs are found directly under the panel, not under the items root.
        mainToggleButtonList.Add( gameObject.transform.FindChild(ConstData.FigureItemCategoryBar1Btn).GetComponent<ShopTabBtn>() );
        mainToggleButtonList.Add( gameObject.transform.FindChild(ConstData.FigureItemCategoryBar2Btn).GetComponent<ShopTabBtn>() );
        #endregion
        
        #region character toggles
        characterToggleButtonList = new List<ShopTabBtn>();
        Transform charToggleRoot = gameObject.transform.FindChild(ConstData.FigureItemsRootPanel).FindChild(ConstData.RoleTabBarsRootPanel);
        for( int i=0; i<4; i++ )
        {
            characterToggleButtonList.Add( charToggleRoot.GetChild(i).GetComponent<ShopTabBtn>() );
            characterToggleButtonList[i].GetComponent<UIPlaySound>().volume = m_bIsSFXOn ? 1 : 0;
        }
        #endregion
    }
    
    /// <summary>
    /// Loads one int per item child from VarManager, keyed by the item's sItemName; the rest of the
    /// class handles values -1 to 2. FigureItemMgr must define an item for every (role, child)
    /// pair.
    /// </summary>
    void _InitItemPurchaseState()
    {
        // check the variables and set local var list "itemPurchasedStateList" according to the values of variable.
        
        itemPurchasedStateListOfAllRoles = new List<List<int>>( itemsOfAllRolesRootTransformList.Count );
        
        for( int i=0; i<itemsOfAllRolesRootTransformList.Count; i++ )
        {
            List<int> itemStatesOfOneRole = new List<int>( itemsOfAllRolesRootTransformList[i].childCount );
            
            for( int j=0; j<itemsOfAllRolesRootTransformList[i].childCount; j++ )
            {
                itemStatesOfOneRole.Add( Singleton<VarManager>.Instance.GetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(i, j).sItemName ) );
            }
            
            itemPurchasedStateListOfAllRoles.Add( itemStatesOfOneRole );
        }
    }
    
    /// <summary>
    /// Promotes locked role-0 items to purchasable from other saved progress, writing each change
    /// to the in-memory list and to VarManager so it persists. Only entries still at -1 change.
    /// Role 0 needs at least nine items, since indices 1 to 8 are used.
    /// </summary>
    void _InitCheckPurchasedState()
    {
        int getItemCount = 0;
        if( Singleton<VarManager>.Instance.GetVar<int>( ConstData.TuHaoZhanDouLi_var ) >= 0 )
        {
            getItemCount ++;   
        }
        
        if( Singleton<VarManager>.Instance.GetVar<int>( ConstData.HeiSeBoDouShuai_var ) >= 0 )
        {
            getItemCount ++;   
        }
        
        if( Singleton<VarManager>.Instance.GetVar<int>( ConstData.BaiSeXiaoLuoLi_var ) >= 0 )
        {
            getItemCount ++;   
        }
        
        if( Singleton<VarManager>.Instance.GetVar<int>( ConstData.DaWanShaHuaFei_var ) >= 0 )
        {
            getItemCount ++;   
        }
        
        if( Singleton<VarManager>.Instance.GetVar<int>( ConstData.KaKaLuoTeXiaoZhiRen_var ) >= 0 )
        {
            getItemCount ++;   
        }
        
        // Counts how many of the five values above are at 0 or more. A count of one or more
        // unlocks items 1 and 2, and two or more also unlocks item 3. Example: two at 0 and three
        // at -1 give a count of 2, so items 1, 2 and 3 become 0.
        if( getItemCount >= 1 )
        {
            if( itemPurchasedStateListOfAllRoles[0][1] == -1 )
            {
                itemPurchasedStateListOfAllRoles[0][1] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 1).sItemName, 0 );
            }
            
            if( itemPurchasedStateListOfAllRoles[0][2] == -1 )
            {
                itemPurchasedStateListOfAllRoles[0][2] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 2).sItemName, 0 );
            }
            
            if( getItemCount >= 2 )
            {
                if( itemPurchasedStateListOfAllRoles[0][3] == -1 )
                {
                    itemPurchasedStateListOfAllRoles[0][3] = 0;
                    Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 3).sItemName, 0 );
                }
            }
        }
        
        // Items 4 to 6 unlock when their score var reaches 3, and items 7 and 8 when theirs
        // reaches 2; these vars are read as floats.
        if( itemPurchasedStateListOfAllRoles[0][4] == -1 )
        {
            if( Singleton<VarManager>.Instance.GetVar<float>( ConstData.DaDaScore_Var ) >= 3f )
            {
                itemPurchasedStateListOfAllRoles[0][4] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 4).sItemName, 0 );
            }
        }
        
        if( itemPurchasedStateListOfAllRoles[0][5] == -1 )
        {
            if( Singleton<VarManager>.Instance.GetVar<float>( ConstData.MaoNiangScore_Var ) >= 3f )
            {
                itemPurchasedStateListOfAllRoles[0][5] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 5).sItemName, 0 );
            }
        }
        
        if( itemPurchasedStateListOfAllRoles[0][6] == -1 )
        {
            if( Singleton<VarManager>.Instance.GetVar<float>( ConstData.GaoNiangScore_Var ) >= 3f )
            {
                itemPurchasedStateListOfAllRoles[0][6] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 6).sItemName, 0 );
            }
        }
        
        if( itemPurchasedStateListOfAllRoles[0][7] == -1 )
        {
            if( Singleton<VarManager>.Instance.GetVar<float>( ConstData.MeiNvScore_Var ) >= 2f )
            {
                itemPurchasedStateListOfAllRoles[0][7] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 7).sItemName, 0 );
            }
        }
        
        if( itemPurchasedStateListOfAllRoles[0][8] == -1 )
        {
            if( Singleton<VarManager>.Instance.GetVar<float>( ConstData.QiQiSuccessiveCount_Var ) >= 2f )
            {
                itemPurchasedStateListOfAllRoles[0][8] = 0;
                Singleton<VarManager>.Instance.SetVar<int>( Singleton<FigureItemMgr>.Instance.GetItem(0, 8).sItemName, 0 );
            }
        }
    }
    
    /// <summary>
    /// Subscribes every buy button and sets its label, coin icon, sprite and sound for its state.
    /// It then wires the tabs, restores the saved role tab and applies gold affordability last,
    /// because _CheckLevelProgress overrides the isEnabled of purchasable coin items.
    /// </summary>
    void _InitControlHandler()
    {
        for( int roleIndex=0; roleIndex<itemsOfAllRolesRootTransformList.Count; roleIndex++ )
        {
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {
                itemButtonsOfAllRolesList[roleIndex][itemIndex].OnBtnClick += BuyItem;
                
                FigureItem itemData = Singleton<FigureItemMgr>.Instance.GetItem( roleIndex, itemIndex );
                
                UILabel priceLabel               = itemButtonsOfAllRolesList[roleIndex][itemIndex].transform.FindChild(ConstData.PriceLabel).GetComponent<UILabel>();
                UISprite coin48Image             = itemButtonsOfAllRolesList[roleIndex][itemIndex].transform.FindChild(ConstData.Coin48).GetComponent<UISprite>();
                int      stateInfo               = itemPurchasedStateListOfAllRoles[roleIndex][itemIndex];
                UILabel  itemDescriptionLabel    = itemsOfAllRolesRootTransformList[roleIndex].GetChild(itemIndex).FindChild(ConstData.ItemDescriptionLabel).GetComponent<UILabel>();
                
                // default: initially hide the equipped checkmark
                itemSpritesOfAllRolesList[roleIndex][itemIndex].gameObject.SetActive(false);
                
                // show the item description txt
                itemDescriptionLabel.text = itemData.GetItemDesc();
                
                // Locked: the button is disabled and shows the IconBg disabled sprite, the price
                // and coin are hidden, and the unlock condition replaces the description.
                if( stateInfo == -1 )
                {
                    // the item is not yet purchased
                    
                    // hide the item price text
                    priceLabel.gameObject.SetActive(false);
                    priceLabel.transform.localPosition = Vector3.zero;
                    // disable the button
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIButton>().isEnabled = false;
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIButton>().disabledSprite = ConstData.IconBg;
                    // hide the coin48 obj
                    coin48Image.gameObject.SetActive(false);
                    
                    itemDescriptionLabel.text = itemData.GetItemUnlockDesc();
                    
                } else if( stateInfo == 0 )
                {
                    // the item is purchasable
                    
                    if( itemData.iMoneyType == 0 ) // price measured by coin
                    {  
                        // set the item price text
                        priceLabel.text = itemData.GetPrice( stateInfo ).ToString();
                        // Coin prices sit 14 units left of centre with the coin icon shown, while
                        // money prices stay centred with no coin. Gem-priced items (type 1) get no
                        // label setup here.
                        priceLabel.transform.localPosition = textPos1;
                        
                        // show the coin48 obj
                        coin48Image.gameObject.SetActive(true);   
                    } 
                    else if( itemData.iMoneyType == 2 ) // price measured by money
                    {
                        // Money price text is the prefix, the price and the tail joined together.
                        priceLabel.text = ConstData.PriceTextCompositePrefix + itemData.GetPrice( stateInfo ).ToString() + ConstData.PriceTextCompositeCoinTail;
                        
                        priceLabel.transform.localPosition = Vector3.zero;
                        
                        // hide the coin48 obj
                        coin48Image.gameObject.SetActive(false);   
                    }
                    
                } else if( stateInfo == 1 )
                {
                    // already purchased
                 
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UISprite>().spriteName = ConstData.IconBought;
                    
                    // hide the coin48 obj
                    coin48Image.gameObject.SetActive(false);   
                    // hide the price text
                    priceLabel.gameObject.SetActive(false);
                    
                    // set the sfx
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIPlaySound>().audioClip = (AudioClip)Resources.Load( Singleton<ResourceManager>.Instance.GetResourceByName( ConstData.ClickedAudioPath ) );
                    
                } else if ( stateInfo == 2 )
                {
                    // already purchased and also already in use
                    
                    // show the checkmark
                    itemSpritesOfAllRolesList[roleIndex][itemIndex].gameObject.SetActive(true);
                    // Equipped items hide their buy button and show the icon sprite instead, so
                    // they receive no clicks.
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].gameObject.SetActive(false);
                    
                    // Loads the role's preview and rewrites the role's equipped var with this
                    // item's name.
                    _EquipItem( roleIndex, itemIndex);
                    
                    // set the sfx                    
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIPlaySound>().audioClip = (AudioClip)Resources.Load( Singleton<ResourceManager>.Instance.GetResourceByName( ConstData.ClickedAudioPath ) );
                    
                }
            }
        }
        
        for( int i=0; i<2; i++ ) // 1 & 2 Level Tab Bar, Gold & Gem Tab Bar
        {
            mainToggleButtonList[i].OnBtnClick += OnMainToggleClick;
            // hide main toggle buttons, this implements the design of no RMB payment
            mainToggleButtonList[i].gameObject.SetActive(false);
        }
        
        for( int i=0; i<4; i++ )
        {
            characterToggleButtonList[i].OnBtnClick += OnCharacterToggleClick;
        }
        
        // init the main toggle
        OnMainToggleClick( 0 );
        
        // init the character toggle
        int role = Singleton<VarManager>.Instance.GetVar<int>( ConstData.ShoppingRole );
        for( int i=0; i<4; i++ )
        {
            // Only the saved role's tab starts active. A saved value outside 0 to 3 leaves none
            // active and, through OnCharacterToggleClick, all four enabled.
            characterToggleButtonList[i].GetComponent<UIToggle>().startsActive = ( role == i );
        }
        
        // Also writes ShoppingRole back and resets the item scroll bar.
        OnCharacterToggleClick( role );
        
        _CheckLevelProgress();
        
    }
    
    /// <summary>
    /// Enables each purchasable coin-priced button only while gold covers its state-0 price; for
    /// example, 150 gold against a price of 200 disables it. Locked, owned, gem and money items are
    /// untouched, and the check runs again after each purchase.
    /// </summary>
    void _CheckLevelProgress()
    {
        int gold = Singleton<VarManager>.Instance.GetVar<int>( ConstData.Gold );
        
        for( int roleIndex=0; roleIndex<itemsOfAllRolesRootTransformList.Count; roleIndex++ )
        {
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {
                FigureItem itemData = Singleton<FigureItemMgr>.Instance.GetItem( roleIndex, itemIndex );
                
                if( itemData.iMoneyType == 0 && itemPurchasedStateListOfAllRoles[roleIndex][itemIndex] == 0 )
                {
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIButton>().isEnabled = (gold >= itemData.GetPrice(0));
                }
            }
        }   
    }

    #endregion
    
    #region buy item
    
    /// <summary>
    /// Click handler receiving the role and item index. Coin and gem items are charged GetPrice for
    /// their current state and return silently when the balance is short. Money items at state 0 go
    /// to PaymentService with ProductPurchased as the callback and return without touching
    /// balances. Any other case reaches ProductPurchased without a charge; for example, an owned
    /// money item (state 1) is simply equipped.
    /// </summary>
    void BuyItem( int iItemSlotIndexOfWhichRole, int iItemIndex )
    {
        FigureItem item = Singleton<FigureItemMgr>.Instance.GetItem( iItemSlotIndexOfWhichRole, iItemIndex );
        
        int gold = Singleton<VarManager>.Instance.GetVar<int>( ConstData.Gold );
        int gem  = Singleton<VarManager>.Instance.GetVar<int>( ConstData.Gem );
        
        int addToGold = 0;
        int addToGem  = 0;
        
        int itemState = itemPurchasedStateListOfAllRoles[iItemSlotIndexOfWhichRole][iItemIndex];
        
        if( item.iMoneyType == 0 ) 
        {
            if( gold < item.GetPrice( itemState ) ) 
            {
                return;
            }
            
            addToGold = -item.GetPrice( itemState );
            
        }
        else if( item.iMoneyType == 1 )
        { 
            if( gem < item.GetPrice( itemState ) ) 
            {
                return;
            }
            
            addToGem = -item.GetPrice( itemState );
            
        }
        else if( item.iMoneyType == 2 && itemState == 0 ) 
        {
            PaymentService.buyGoods( item.sItemName, this.ProductPurchased, item );
            return;            
            
        }
        
        // Both balances are updated; the one not spent gets 0.
        Singleton<VarManager>.Instance.AddToVar<int>( ConstData.Gold, addToGold );
        Singleton<VarManager>.Instance.AddToVar<int>( ConstData.Gem,  addToGem );
        
        // Only gold spending is logged and posted; gem spending is not.
        if( addToGold < 0 )
        {
            Singleton<LogUtil>.Instance.SaveGoldChangeInfo( ConstData.QianZhuang, addToGold, Singleton<VarManager>.Instance.GetVar<int>( ConstData.Gold ) );
            
            // update gold info
            Singleton<HttpBusiness>.Instance.PostGoldChangeInfo();
        }
        
        this.ProductPurchased( item );
        
    }
    
    /// <summary>
    /// Disables every purchasable money-priced button while a store purchase is pending, and
    /// EnablePaymentBtn re-enables the same set. Coin and gem buttons are left as they are.
    /// </summary>
    public void DisablePaymentBtn()
    {
        for( int roleIndex=0; roleIndex<itemsOfAllRolesRootTransformList.Count; roleIndex++ )
        {
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {
                int itemPrizeType        = Singleton<FigureItemMgr>.Instance.GetItem( roleIndex, itemIndex ).iMoneyType;
                int      stateInfo       = itemPurchasedStateListOfAllRoles[roleIndex][itemIndex];
                
                if( itemPrizeType == 2 &&  stateInfo == 0 )
                {
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIButton>().isEnabled = false;
                }
            }
        }
    }
    
    public void EnablePaymentBtn()
    {
        for( int roleIndex=0; roleIndex<itemsOfAllRolesRootTransformList.Count; roleIndex++ )
        {
            for( int itemIndex=0; itemIndex<itemsOfAllRolesRootTransformList[roleIndex].childCount; itemIndex++ )
            {
                int itemPrizeType        = Singleton<FigureItemMgr>.Instance.GetItem( roleIndex, itemIndex ).iMoneyType;
                int      stateInfo       = itemPurchasedStateListOfAllRoles[roleIndex][itemIndex];
                
                if( itemPrizeType == 2 &&  stateInfo == 0 )
                {
                    itemButtonsOfAllRolesList[roleIndex][itemIndex].GetComponent<UIButton>().isEnabled = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Applies a completed purchase or equip for a FigureItem passed as object, which lets it serve
    /// as the PaymentService callback; anything else is ignored. From state 0 the item goes
    /// straight to 2 (bought and equipped) with purchase logging. Any other state is incremented,
    /// so -1 becomes 0 and 1 becomes 2.
    /// </summary>
    public void ProductPurchased( object obj )
    {
        FigureItem item = obj as FigureItem;
        if( item == null )
        {
            return;   
        }
        
        int iItemTypeOfThisRole = item.iItemType;
        int iItemIndex = item.iItemIndex;
        
        int itemState = itemPurchasedStateListOfAllRoles[iItemTypeOfThisRole][iItemIndex];
        
        if( itemState == 0 ) 
        {
            itemState = 2;
 
            // purchase log begin
            Singleton<LogUtil>.Instance.SaveItemChangeInfo( ConstData.QianZhuang, item.sItemOriginalName, true);
            // purchase log end
            
            // pay succ log begin
            Singleton<HttpBusiness>.Instance.PostItemChangeInfo();
            
            // Money purchases also log prepaid info with an id chosen by slot: (0,6) gives 301,
            // (1,5) 304, (2,6) 303, (3,5) 302, and any other slot 0.
            if( item.iMoneyType == 2 )
            {
                int id = 0;
                if(iItemTypeOfThisRole == 0 && iItemIndex == 6)
                    id = 301;
                else if(iItemTypeOfThisRole == 1 && iItemIndex == 5)
                    id = 304;
                else if(iItemTypeOfThisRole == 2 && iItemIndex == 6)
                    id = 303;
                else if(iItemTypeOfThisRole == 3 && iItemIndex == 5)
                    id = 302;
                
                Singleton<LogUtil>.Instance.SavePrepaidInfo( HttpBusinessConfig.MTXY_NUMBER, 0, item.GetPrice(0), HttpBusinessConfig.MTXY_NUMBER, id, "", "" );
                Singleton<HttpBusiness>.Instance.PostPrepaidInfo();
            }
            // pay succ log end
            
        } else {
            
            itemState ++;
            
        }
        
        UILabel  priceLabel          = itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<Transform>().FindChild( ConstData.PriceLabel ).GetComponent<UILabel>();
        UISprite coin48Image         = itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<Transform>().FindChild( ConstData.Coin48 ).GetComponent<UISprite>();
        
        // Reached from -1: shows the price as _InitControlHandler does and enables the button;
        // _CheckLevelProgress at the end may disable a coin item again.
        if( itemState == 0 )
        {
            if( item.iMoneyType == 0 ) // price measured by coin
            {  
                // set the item price text
                priceLabel.text = item.GetPrice( itemState ).ToString();
                priceLabel.transform.localPosition = textPos1;
                
                // show the coin48 obj
                coin48Image.gameObject.SetActive(true);   
            }
            else if( item.iMoneyType == 2 ) // price measured by money
            {
                priceLabel.text = ConstData.PriceTextCompositePrefix + item.GetPrice( itemState ).ToString() + ConstData.PriceTextCompositeCoinTail;
                
                priceLabel.transform.localPosition = Vector3.zero;
                
                // hide the coin48 obj
                coin48Image.gameObject.SetActive(false);   
            }

            
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<UIButton>().isEnabled = true;
            
        }
        else if( itemState == 1 )
        {
            // already purchased
         
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<UISprite>().spriteName = ConstData.IconBought;
            
            // normalSprite is set too, so the button keeps the bought sprite when it returns to
            // its normal state.
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<UIButton>().normalSprite = ConstData.IconBought;
            
            // hide the coin48 obj
            coin48Image.gameObject.SetActive(false);   
            // hide the price text
            priceLabel.gameObject.SetActive(false);
            
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<UIPlaySound>().audioClip = (AudioClip)Resources.Load( Singleton<ResourceManager>.Instance.GetResourceByName( ConstData.ClickedAudioPath ) );
            
        }
        
        // A separate if rather than else if: states 0 and 1 were handled above, and 2 now equips
        // the item.
        if( itemState == 2 )
        {
            
            // show the checkmark
            itemSpritesOfAllRolesList[iItemTypeOfThisRole][iItemIndex].gameObject.SetActive(true);
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].gameObject.SetActive(false);

            priceLabel.gameObject.SetActive(false);
            coin48Image.gameObject.SetActive(false);
            
            _EquipItem( iItemTypeOfThisRole, iItemIndex);
            
            itemButtonsOfAllRolesList[iItemTypeOfThisRole][iItemIndex].GetComponent<UIPlaySound>().audioClip = (AudioClip)Resources.Load( Singleton<ResourceManager>.Instance.GetResourceByName( ConstData.ClickedAudioPath ) );
                
            // reset other items in the same region 
            for( int i=0; i < itemsOfAllRolesRootTransformList[iItemTypeOfThisRole].childCount; i++ )
            {
                if( itemPurchasedStateListOfAllRoles[iItemTypeOfThisRole][i] == 2 )
                {   
                    // hide the checkmark
                    itemPurchasedStateListOfAllRoles[iItemTypeOfThisRole][i] = 1;
                    itemSpritesOfAllRolesList[iItemTypeOfThisRole][i].gameObject.SetActive(false);
                    
                    itemButtonsOfAllRolesList[iItemTypeOfThisRole][i].gameObject.SetActive(true);
                    
                    itemButtonsOfAllRolesList[iItemTypeOfThisRole][i].GetComponent<UISprite>().spriteName = ConstData.IconBought;
                    itemButtonsOfAllRolesList[iItemTypeOfThisRole][i].GetComponent<UIButton>().normalSprite = ConstData.IconBought;
                    
                    itemButtonsOfAllRolesList[iItemTypeOfThisRole][i].GetComponent<Transform>().FindChild( ConstData.PriceLabel ).GetComponent<UILabel>().gameObject.SetActive(false);
                    itemButtonsOfAllRolesList[iItemTypeOfThisRole][i].GetComponent<Transform>().FindChild( ConstData.Coin48 ).GetComponent<UISprite>().gameObject.SetActive(false);
                    
                    // save the state
                    FigureItem preItem = Singleton<FigureItemMgr>.Instance.GetItem(iItemTypeOfThisRole, i);
                    Singleton<VarManager>.Instance.SetVar<int>( preItem.sItemName, itemPurchasedStateListOfAllRoles[iItemTypeOfThisRole][i] );
                }
                
            }
                
        }
        
        // Written only after the loop so the loop skips this item; the state is also persisted
        // under the item's name.
        itemPurchasedStateListOfAllRoles[iItemTypeOfThisRole][iItemIndex] = itemState;
        Singleton<VarManager>.Instance.SetVar<int>( item.sItemName, itemState );
        
        // Gold may have dropped, so the affordability of coin items is checked again.
        _CheckLevelProgress();
        
    }
    
    /// <summary>
    /// Logs a failed prepaid payment using the same slot-to-id mapping as ProductPurchased and the
    /// item name plus "Fail"; no UI or state changes. Nothing is logged when obj is null or not a
    /// FigureItem.
    /// </summary>
    public void productPurchaseFailed( object obj )
    {
       
       FigureItem item = obj as FigureItem;
       if( item != null )
       {
            int id = 0;
            if(item.iItemType == 0 && item.iItemIndex == 6)
                id = 301;
            else if(item.iItemType == 1 && item.iItemIndex == 5)
                id = 304;
            else if(item.iItemType == 2 && item.iItemIndex == 6)
                id = 303;
            else if(item.iItemType == 3 && item.iItemIndex == 5)
                id = 302;       
           
            Singleton<LogUtil>.Instance.SavePrepaidInfo( HttpBusinessConfig.MTXY_NUMBER, 0, item.GetPrice(0), HttpBusinessConfig.MTXY_NUMBER, id, item.sItemName + "Fail", "" );
            Singleton<HttpBusiness>.Instance.PostPrepaidInfo();
       }
    }
    
    /// <summary>
    /// Shows the equipped look on the role's preview and records it. Role 2 item 0 hides the
    /// preview. Otherwise the animation library is loaded from the path ResourceManager returns for
    /// the item's original name plus RoleAnimationDataPostFix, and the General clip restarts at
    /// frame 0 when the library has one.
    /// </summary>
    void _EquipItem( int iItemTypeOfThisRole, int iItemIndex )
    {
        FigureItem item = Singleton<FigureItemMgr>.Instance.GetItem(iItemTypeOfThisRole, iItemIndex);
        
        if( iItemTypeOfThisRole == 2 && iItemIndex == 0 )
        {
            previewCharSpriteAnimatorList[iItemTypeOfThisRole].gameObject.SetActive(false); 
        }
        else
        {
            previewCharSpriteAnimatorList[iItemTypeOfThisRole].gameObject.SetActive(true);
            
            string path = Singleton<ResourceManager>.Instance.GetResourceByName( item.sItemOriginalName + ConstData.RoleAnimationDataPostFix );
            
            this.previewCharSpriteAnimatorList[iItemTypeOfThisRole].Library = (Resources.Load( path, typeof(tk2dSpriteAnimation) )) as tk2dSpriteAnimation;

            if(this.previewCharSpriteAnimatorList[iItemTypeOfThisRole].GetClipByName( ConstData.General ) != null)
            {
                this.previewCharSpriteAnimatorList[iItemTypeOfThisRole].PlayFromFrame( ConstData.General, 0 );
            }
        }
        
        // save var
        if( iItemTypeOfThisRole == 0 )
        {
            // Role index to var: 0 Dada, 1 Mao, 2 QiQi, 3 Gao; each stores the item's
            // sItemOriginalName, not its sItemName.
            Singleton<VarManager>.Instance.SetVar<string>( ConstData.DaDaEquiped_Var, item.sItemOriginalName );
        }
        else if( iItemTypeOfThisRole == 1 )
        {
            Singleton<VarManager>.Instance.SetVar<string>( ConstData.MaoEquiped_Var, item.sItemOriginalName );
        }
        else if( iItemTypeOfThisRole == 2 )
        {
            Singleton<VarManager>.Instance.SetVar<string>( ConstData.QiQiEquiped_Var, item.sItemOriginalName );
        }
        else if( iItemTypeOfThisRole == 3 )
        {
            Singleton<VarManager>.Instance.SetVar<string>( ConstData.GaoEquiped_Var, item.sItemOriginalName );
        }    
    }
    #endregion
    
    #region toggle handlers
    
    /// <summary>
    /// The selected tab is disabled and stretched to 1.05 in y, and the other is enabled at normal
    /// scale; exactly two entries are expected.
    /// </summary>
    void OnMainToggleClick(int iIndex)
    {
        for( int i=0; i<2; i++ )
        {
            if( i == iIndex )
            {
                mainToggleButtonList[i].GetComponent<UIButton>().isEnabled = false;
                mainToggleButtonList[i].transform.localScale = new Vector3(1, 1.05f, 1);
                
            } else {
                mainToggleButtonList[i].GetComponent<UIButton>().isEnabled = true;
                mainToggleButtonList[i].transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
    
    /// <summary>
    /// Saves the selected role, disables its tab, enables the other three and scrolls the item list
    /// back to the start by setting the scroll bar value to 0.
    /// </summary>
    void OnCharacterToggleClick(int iIndex)
    {
        Singleton<VarManager>.Instance.SetVar<int>(ConstData.ShoppingRole, iIndex);
        for( int i=0; i<4; i++ )
        {
            if( i == iIndex )
            {
                characterToggleButtonList[i].GetComponent<UIButton>().isEnabled = false;
                
            } else {
                characterToggleButtonList[i].GetComponent<UIButton>().isEnabled = true;
            }
        }
        
        // update panel slide info
        gameObject.transform.FindChild(ConstData.FigureItemsRootPanel).FindChild(ConstData.c_ScrollBarName).GetComponent<UIScrollBar>().value = 0;
    }
    
    #endregion  
}
