/*
 * Extends the buyable entry for items chosen one per group, adding an equipped sign and an
 * UpgradeLevel indicator. The group var holds the varName of the equipped item. EquipItem writes
 * that var and dispatches SELECTABLE_SHOP_ITEM_EQUIPPED, and any change to the var reruns
 * _UpdateFlags.
 */
using UnityEngine;
using Social;
using Tasks;

public class SelectableShopListItemRenderer : BuyableShopListItemRenderer {

    private GameObject _equippedSign;
    private UpgradeLevel _buyLevel;

    protected override void _Init()
    {
        // base._Init already calls _UpdateFlags before these fields are set, which is why
        // _UpdateFlags checks them for null.
        base._Init();

        _equippedSign = ObjectFinder.FindChildByName(_content, "EquippedSign");
        _equippedSign.SetActive(false);

        _buyLevel = base.GetComponentInChildren<UpgradeLevel>();
        _buyLevel.IsOn = false;
    }

    protected override void _Cleanup()
    {
        base._Cleanup();

        if(Singleton<EventManager>.exists){
            Singleton<EventManager>.Instance.RemoveEventListener(selectableItem.groupVarName, _HandleGroupVarChange);
        }
    }

    public override void BuyItem(){
        base.BuyItem();

        // Only the item's bool var is checked after the buy attempt. So an item bought earlier is
        // equipped even when base.BuyItem did nothing.
        bool itemBought = Singleton<VarManager>.Instance.GetVar<bool>(selectableItem.varName);

        //If bought, equip item.
        if(itemBought){
            EquipItem();
        }
    }

    public void EquipItem(){

        Singleton<VarManager>.Instance.SetVar<string>(selectableItem.groupVarName, selectableItem.varName);

        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.SELECTABLE_SHOP_ITEM_EQUIPPED, _menuItem));
    }

    protected override void _UpdateFlags(){

        base._UpdateFlags();

        if(_equippedSign != null){
            _equippedSign.SetActive(selectableItem.equipped);
        }

        if(_buyLevel != null){
            _buyLevel.IsOn = selectableItem.bought;
        }
    }

    public override void SetData (BaseEntry item)
    {
        base.SetData (item);

        // The group listener is added on every SetData call and removed once in _Cleanup.
        Singleton<EventManager>.Instance.AddEventListener(selectableItem.groupVarName, _HandleGroupVarChange);
        _HandleGroupVarChange(null);
    }

    protected virtual void _HandleGroupVarChange(EventData e){
        _UpdateFlags();
    }

    protected override void _HandleVarChange (EventData e){
        _UpdateFlags();
    }

    private SelectableShopItem selectableItem{
        get{
            return _menuItem as SelectableShopItem;
        }
    }
}
