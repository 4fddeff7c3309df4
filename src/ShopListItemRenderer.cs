/*
 * Renders one entry of a scrolling shop list. A press followed by a release that has moved only a
 * short distance selects the entry, and the selection is reported through the Clicked action. The
 * selected flag drives the layout: selected content is offset and the button child is hidden.
 * Subclasses react through _UpdateFlags and _HandleVarChange. SetData adds the icon (a lock icon
 * if the item is locked) and subscribes to the item's var-name event. _Cleanup unsubscribes.
 */
using UnityEngine;
using System;
using Social;
using Tasks;

public class ShopListItemRenderer : MenuItemRenderer
{
    /// <summary>
    /// A touch that travels less than this distance, in touch-position units, between press and
    /// release counts as a select. Longer movements are treated as drags.
    /// </summary>
    private const int SELECT_DIST = 35;

    /// <summary>
    /// Raised on select. ShopListRenderer subscribes to these actions and forwards them to its own
    /// listeners.
    /// </summary>
    public Action<ShopListItemRenderer> Clicked;
    public Action<ShopListItemRenderer> Updated;

    private bool _selected = false;

    protected GameObject _button;
    protected GameObject _selectGraphic;
    protected GameObject _content;
    protected GameObject _iconContainer;

    private UIDelegateButton _uiButton;
    private Vector2 _downPos;
    /// <summary>
    /// Offset applied to the content while the entry is selected, making it look pressed down and
    /// to the left.
    /// </summary>
    private Vector3 _downOffset = new Vector3(-5, 5, 0);

    public bool selected 
    { 
        get { return _selected; } 
        set
        {
            _selected = value;
            // Any assignment reapplies the layout and flags, even when the value does not change.
            _UpdateSelected();
        }
    }

    public ShopItem shopItem
    {
        get
        {
            return _menuItem as ShopItem;
        }
    }

    protected override void _Init()
    {
        _button         = ObjectFinder.FindChildByName(gameObject, "button");
        _content        = ObjectFinder.FindChildByName(gameObject, "content");
        // The icon container is searched for under content, not the root, so content must exist
        // first.
        _iconContainer  = ObjectFinder.FindChildByName(_content, "iconContainer");
        _selectGraphic  = ObjectFinder.FindChildByName(gameObject, "selectGraphic");        
        // Applies the layout for the current _selected value before any data is set.
        _ApplySelectedLayout();

        // The root must carry a UIDelegateButton. Its press and release events drive selection.
        _uiButton = gameObject.GetComponent<UIDelegateButton>();
        _uiButton.Press += _OnPress;
        _uiButton.Release += _OnRelease;
    }

    protected override void _Cleanup()
    {
        if(_uiButton != null)
        {
            _uiButton.Press -= _OnPress;
            _uiButton.Release -= _OnRelease;
        }

        if(Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(shopItem.varName, _HandleVarChange);
        }
    }

    public override void SetData(BaseEntry item)
    {
        base.SetData(item);

        _AddIcon();

        // The HasEventListener check keeps a repeated SetData call from registering the var
        // handler twice.
        if(!Singleton<EventManager>.Instance.HasEventListener(shopItem.varName, _HandleVarChange))
        {
            Singleton<EventManager>.Instance.AddEventListener(shopItem.varName, _HandleVarChange);
        }

        _HandleVarChange(null);
    }

    public override GameObject[] GetColliderContainers()
    {
        UIDelegateButton[] buttonDelegates = gameObject.GetComponentsInChildren<UIDelegateButton>();
        // There is one collider container per UIDelegateButton in the hierarchy, root included.
        // With none, the root itself is used.
        GameObject[] colliderContainers = new GameObject[buttonDelegates.Length == 0 ? 1 : buttonDelegates.Length];
        
        if(buttonDelegates.Length == 0)
        {
            colliderContainers[0] = gameObject;
        }
        else
        {
            for(int i = 0; i < buttonDelegates.Length; i++)
            {
                colliderContainers[i] = buttonDelegates[i].gameObject;
            }
        }
        
        return colliderContainers;
    }

    protected void _DispatchClickEvent(EventData eventObject)
    {
        // The event object is ignored. Only the renderer is passed on, through Clicked.
        _OnClicked();
    }
    
    protected virtual void _UpdateSelected()
    {
        if(_selected)
        {
            // BUTTON_DOWN is dispatched only when the entry becomes selected, not when it is
            // deselected.
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.BUTTON_DOWN));
        }
        
         _ApplySelectedLayout();
        
        _UpdateFlags();
    }

    protected virtual void _UpdateFlags()
    { }

    protected virtual void _AddIcon()
    {
        string resource = Singleton<ResourceManager>.Instance.GetResourceByName(shopItem.varName + "Icon");

        // A locked item shows the shared "locked" icon instead of its own icon.
        if(shopItem.locked)
        {
            resource = Singleton<ResourceManager>.Instance.GetResourceByName("locked");
        }

        if(resource != null)
        {
            GameObject icon = NGUITools.AddChild(_iconContainer, (GameObject)Resources.Load(resource, typeof(GameObject)));

            GameObject dropshadow = ObjectFinder.FindChildByName(icon, "dropshadow");
            if (dropshadow != null)
            {
                UISprite sprite = dropshadow.GetComponent<UISprite>();
                if (sprite != null)
                {
                    // The shadow is set to depth 3 and the graphic to depth 4, so in NGUI the
                    // graphic draws above its shadow.
                    sprite.depth = 3;
                } 
            }
            
            GameObject iconGraphic = ObjectFinder.FindChildByName(icon, "iconGraphic");
            if (iconGraphic != null)
            {
                UISprite sprite = iconGraphic.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.depth = 4;
                } 
            }
            
            _RemoveUIPanels(icon);
            ObjectFinder.SetLayerRecursively(icon, gameObject.layer);
        }

        // Runs even when no icon resource was found, so subclass flags are still refreshed.
        _UpdateFlags();
    }

    protected void _OnClicked()
    {
        if(Clicked != null)
            Clicked(this);
    }

    protected void _OnUpdated()
    {
        if(Updated != null)
            Updated(this);
    }

    private void _ApplySelectedLayout()
    {
        _content.transform.localPosition = _selected ? _downOffset : Vector3.zero;
        // While selected, the button child is hidden, so a selected entry cannot be pressed again
        // through it.
        _button.SetActive(!_selected);
    }

    private void _OnPress(UIDelegateButton button, object obj)
    {
        _downPos = UICamera.currentTouch.pos;
    }

    private void _OnRelease(UIDelegateButton button, object obj)
    {
        // Worked example: a press at (100,200) and a release at (120,220) give a distance of about
        // 28.3, which is under 35, so the entry is selected. A release at (130,230) gives about
        // 42.4 and is ignored as a drag.
        float dist = (_downPos-UICamera.currentTouch.pos).magnitude;
        if(!selected && dist < SELECT_DIST)
        {
            _DispatchSelect();
        }
    }

    protected void _DispatchSelect()
    {
        _DispatchClickEvent(new ClickEvent(ClickEvent.CLICK, this));
    }

    protected virtual void _HandleVarChange(EventData eventObject)
    {
    }
}
