/*
 * Renders one shop entry: it fills name and description labels from language strings keyed by the
 * item's var name, adds an icon prefab, and shows a locked overlay and a selection graphic. _Init
 * must run before SetData, because SetData and the label updates use the child references that
 * _Init looks up. Clicks on any button child become a ClickEvent that carries this renderer and is
 * raised through OnClickEvent. While the renderer is live, it stays subscribed to language changes
 * and to its item's var-name event. _Cleanup removes all of these subscriptions.
 */
using UnityEngine;
using Tasks;

public class ShopItemRenderer : MenuItemRenderer
{
    protected UILabel itemName;
    protected UILabel itemDescription;
    /// <summary>
    /// Optional child. When it is missing, the locked overlay and its label are skipped.
    /// </summary>
    private GameObject lockedContainer;
    private GameObject selectGraphic;
    private UILabel lockedLabel;
    protected GameObject iconContainer;
    private UIRelativeTable table;
    private UIButtonDelegate[] buttons;
    /// <summary>
    /// Backing flag for selected. _Init reads it to set the select graphic's first visible state.
    /// </summary>
    protected bool _selected;
    public event ItemClickHandler OnClickEvent;
    public VarPicker varPicker = new VarPicker();

    public delegate void ItemClickHandler(Social.EventData o);

    protected override void _Init()
    {
        // Each lookup can return null. Later code checks each one before use, except
        // itemDescription in the social media branch of _UpdateLabels.
        itemName = Social.ObjectFinder.FindInChildrenByName<UILabel>(gameObject, "itemName");
        itemDescription = Social.ObjectFinder.FindInChildrenByName<UILabel>(gameObject, "itemDescription");
        iconContainer = Social.ObjectFinder.FindChildByName(gameObject, "iconContainer");
        lockedContainer = Social.ObjectFinder.FindChildByName(gameObject, "lockedContainer");
        selectGraphic = Social.ObjectFinder.FindChildByName(gameObject, "selectGraphic");

        if(lockedContainer != null)
        {
            // lockedLabel is only searched for inside lockedContainer, so a label with that name
            // anywhere else is ignored.
            lockedLabel = Social.ObjectFinder.FindInChildrenByName<UILabel>(lockedContainer, "lockedLabel");
        }

        if(selectGraphic != null)
        {
            selectGraphic.SetActive(_selected);
        }

        buttons = gameObject.GetComponentsInChildren<UIButtonDelegate>();

        // With no button children, a UIButtonDelegate is added to the root, so the whole item
        // still raises clicks.
        if(buttons.Length == 0)
        {
            buttons = new UIButtonDelegate[]{gameObject.AddComponent<UIButtonDelegate>()};
        }

        foreach(UIButtonDelegate button in buttons)
        {
            // Every button reports to the same handler. Which button was pressed is dropped, and
            // the renderer as a whole is selected.
            button.OnClickEvent += OnButtonOnClickEvent;
        }

        Social.ObjectFinder.AddFontChanger(gameObject);

        Singleton<EventManager>.Instance.AddEventListener(Social.LanguageEvent.CHANGE, _HandleLanguageChanged);
    }

    protected override void _Cleanup()
    {
        foreach(UIButtonDelegate button in buttons)
        {
            button.OnClickEvent -= OnButtonOnClickEvent;
        }

        // The EventManager singleton may already be gone during teardown. The check stops the
        // removal calls from touching it then.
        if(Singleton<EventManager>.exists)
        {
            // Reads shopItem.varName, so this removal matches the listener that SetData added.
            Singleton<EventManager>.Instance.RemoveEventListener(shopItem.varName, _HandleVarChange);
            Singleton<EventManager>.Instance.RemoveEventListener(Social.LanguageEvent.CHANGE, _HandleLanguageChanged);
        }
    }

    protected void _DispatchClickEvent(Social.EventData eventObject)
    {
        if(OnClickEvent != null)
        {
            OnClickEvent(eventObject);
        }
    }

    private void OnButtonOnClickEvent(Social.EventData eventObject)
    {
        _DispatchSelect();
    }

    protected void _DispatchSelect()
    {
        // Wraps this renderer in a CLICK event so that listeners can tell which shop item was
        // chosen.
        _DispatchClickEvent(new Social.ClickEvent(Social.ClickEvent.CLICK, this));
    }

    public bool selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            // In this class, Show and Hide both set the select graphic to _selected, so the
            // graphic follows the flag either way. Subclasses can override them to add more
            // behaviour.
            if(_selected) Show();
            else          Hide();
        }
    }

    public virtual void Show()
    {
        if(selectGraphic != null)
        {
            selectGraphic.SetActive(_selected);
        }
    }

    public virtual void Hide()
    {
        if(selectGraphic != null)
        {
            selectGraphic.SetActive(_selected);
        }
    }

    private void _HandleTweenUpdate()
    {
        // The parent table is searched for once and then cached. If none is found, a log entry is
        // written and nothing is repositioned.
        if(table == null) 
        {   
            table = NGUITools.FindInParents<UIRelativeTable>(gameObject);
            if(table == null) 
            {
                NELogger.Log("Could not find relative table for renderer: "+name);
                return;
            }
        }
        table.repositionNow = true;
    }

    public override void SetData(Social.BaseEntry item)
    {
        base.SetData(item);

        // Everything below reads shopItem, which casts _menuItem to ShopItem, so the base call has
        // to come first.
        _HandleLanguageChanged();

        _AddIcon();

        // The HasEventListener check stops a second SetData call on the same renderer from
        // registering _HandleVarChange twice.
        if(!Singleton<EventManager>.Instance.HasEventListener(shopItem.varName, _HandleVarChange))
        {
            Singleton<EventManager>.Instance.AddEventListener(shopItem.varName, _HandleVarChange);
        }

        // Called directly with null so the subclass state is synced at once, without waiting for
        // the first var event.
        _HandleVarChange(null);

        if(lockedLabel != null)
        {
            // The unlock text is looked up under the key varName + "UnlockLevel". For example, an
            // item "hat" uses "hatUnlockLevel".
            lockedLabel.text = Singleton<LanguageManager>.Instance.GetById(shopItem.varName + "UnlockLevel");
        }
        if(lockedContainer != null)
        {
            lockedContainer.SetActive(shopItem.locked);
        }
    }

    protected virtual void _HandleLanguageChanged(Social.EventData eventObject = null)
    {
        _UpdateLabels();
    }

    protected void _UpdateLabels()
    {
        if(itemName != null)
        {
            // The name uses the var name itself as the language key. The description uses the var
            // name plus "Description".
            itemName.text = Singleton<LanguageManager>.Instance.GetById(shopItem.varName);
        }

        if(itemDescription != null)
        {
            itemDescription.text = Singleton<LanguageManager>.Instance.GetById(shopItem.varName + "Description");
        }

        // The social media item replaces the plain description with a formatted one that contains
        // a player ID.
        if(shopItem.varName == "socialMediaSupport")
        {
            // The account info is only fetched while the stored ID var is empty. Once an ID has
            // been saved, it is read back from the var.
            if(Singleton<VarManager>.Instance.GetVar<string>(varPicker.mediaSupportPlayerIDVar) == string.Empty)
            {
                string json = RalmeTor.GetAccountInfo();
                
                NELogger.Log("SMText === Account Json: " + json);
                
                AccountData info = AccountData.parse(json);
                string id = "";
                
                // An ID is saved only if parsing succeeds and the ID is positive. Otherwise the
                // var stays empty and "NA" is shown below.
                if(info != null && info.ID > 0)
                {
                    NELogger.Log("SMText === Player Info: "+info.ID.ToString());
                    id = info.ID.ToString();
                    Singleton<VarManager>.Instance.SetVar<string>(varPicker.mediaSupportPlayerIDVar, id);
                } 
            }

            string playerID = Singleton<VarManager>.Instance.GetVar<string>(varPicker.mediaSupportPlayerIDVar);

            if(playerID == string.Empty)
            {
                playerID = "NA";
            }

            // The language string is used as a format pattern. For example, with an ID of 1234,
            // its {0} becomes "1234". With no ID, it becomes "NA".
            string playerIDText = string.Format(Singleton<LanguageManager>.Instance.GetById("socialMediaSupportDescription"), playerID);
            itemDescription.text = playerIDText;
        }
    }

    protected virtual void _AddIcon()
    {
        // The resource name is the var name plus "Icon". A null result means no icon is added.
        string resource = Singleton<ResourceManager>.Instance.GetResourceByName(shopItem.varName + "Icon");
        if(resource != null)
        {
            GameObject icon = NGUITools.AddChild(iconContainer, (GameObject)Resources.Load(resource, typeof(GameObject)));
            _RemoveUIPanels(icon);
            // Puts the new icon and its children on this renderer's layer.
            Social.ObjectFinder.SetLayerRecursively(icon, gameObject.layer);
        }
    }

    protected virtual void _HandleVarChange(Social.EventData eventObject)
    {
    }

    public override GameObject[] GetColliderContainers()
    {
        UIButtonDelegate[] buttonDelegates = gameObject.GetComponentsInChildren<UIButtonDelegate>();
        // There is one entry per UIButtonDelegate in the hierarchy, and the root is included in
        // that search. With none, the root is returned alone. For example, three button children
        // give three objects.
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

    public ShopItem shopItem
    {
        get
        {
            return _menuItem as ShopItem;
        }
    }
}
