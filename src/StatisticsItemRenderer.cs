/*
 * Renders a statistics entry. Its name and description labels are rebuilt from the entry whenever
 * the language changes or the entry's var-name event fires. _Init picks the light or dark
 * background and listens for language changes. SetData subscribes to the var event and fills the
 * labels at once. _Cleanup removes both listeners.
 */
using UnityEngine;
using Social;
using Services;

public class StatisticsItemRenderer : MenuItemRenderer
{
    protected UILabel itemName;
    protected UILabel itemDescription;

    protected override void _Init()
    {
        itemName = ObjectFinder.FindInChildrenByName<UILabel>(gameObject, "itemName");
        itemDescription = ObjectFinder.FindInChildrenByName<UILabel>(gameObject, "itemDescription");

        // Exactly one of the two background textures is hidden, which leaves the other one
        // showing.
        if(statisticsItem.useLightBackground)
        {
            ObjectFinder.FindChildByName(gameObject, "backgroundDarkTexture").SetActive(false);
        }
        else
        {
            ObjectFinder.FindChildByName(gameObject, "backgroundLightTexture").SetActive(false);
        }

        Singleton<EventManager>.Instance.AddEventListener(Social.LanguageEvent.CHANGE, _HandleLanguageChanged);

        ObjectFinder.AddFontChanger(gameObject);
    }
    
    protected override void _Cleanup()
    {
        if(Singleton<EventManager>.exists)
        {
            // The var listener is removed only when an entry with a var name was set. Otherwise
            // SetData never added it.
            if(statisticsItem != null && !string.IsNullOrEmpty(statisticsItem.varName))
            {
                Singleton<EventManager>.Instance.RemoveEventListener(statisticsItem.varName, _HandlevarChange);
            }
            Singleton<EventManager>.Instance.RemoveEventListener(Social.LanguageEvent.CHANGE, _HandleLanguageChanged);
        }
    }

    public override void SetData(Social.BaseEntry item)
    {
        base.SetData(item);

        Singleton<EventManager>.Instance.AddEventListener(statisticsItem.varName, _HandlevarChange);

        // Calling the handler with null fills the labels immediately after the data is set.
        _HandlevarChange(null);
    }

    public override GameObject[] GetColliderContainers()
    {
        return new GameObject[]{gameObject};
    }


    protected virtual void _HandlevarChange(Social.EventData eventObject)
    {
        // A var change is handled like a language change: both labels are rebuilt from the entry.
        _HandleLanguageChanged();
    }

    private void _HandleLanguageChanged(Social.EventData eventObject = null)
    {
        itemName.text = statisticsItem.GetName();
        itemDescription.text = statisticsItem.GetDescription();
    }

    private StatisticsEntry statisticsItem
    {
        get
        {
            return _menuItem as StatisticsEntry;
        }
    }
}
