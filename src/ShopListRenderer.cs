/*
 * Builds the list for one shop sub-menu. It sets the title, shows only the headers that match the
 * sub-menu, and fills the first column with a padding item, one prefab per visible entry, and a
 * final stretched padding item. Each created renderer is initialised with its entry. Its colliders
 * are hooked to the scroll view so that drags over items scroll the list. Clicked and Updated from
 * ShopListItemRenderer children are forwarded through OnItemSelect and OnItemUpdated. The table is
 * then told to reposition.
 */
using UnityEngine;
using System.Collections;
using Social;
using Common;

public class ShopListRenderer : MonoBehaviour
{
    public System.Action<ShopListItemRenderer> OnItemSelect;
    public System.Action<ShopListItemRenderer> OnItemUpdated;
    
    /// <summary>
    /// Holds the created entry objects only. The padding items are not added.
    /// </summary>
    private ArrayList _buttons;

    public void SetData(MenuGroup shopSubMenu)
    {        
        UILabel label = gameObject.GetComponentInChildren<UILabel>();
        label.text = Singleton<LanguageManager>.Instance.GetById(shopSubMenu.menuName);            
                
        UIScrollView scrollView = GetComponentInChildren<UIScrollView>();
        
        GameObject table = ObjectFinder.FindChildByName(gameObject, "table");
        GameObject columnOne = ObjectFinder.FindChildByName(table, "columnOne");
        
        ShopListHeader[] headers = gameObject.GetComponentsInChildren<ShopListHeader>();
        
        foreach(ShopListHeader header in headers)
        {
            // A header stays active only if its picker's selected value equals this sub-menu's
            // name.
            header.gameObject.SetActive(header.menuPicker.selected == shopSubMenu.menuName);
        }
        
        _buttons = new ArrayList();
        
        ArrayList menuItems = new ArrayList();
        
        foreach(BaseEntry menuItem in shopSubMenu.menuItems){
            
            // Dividers and inactive ActiveItems are dropped before any prefab is created, so they
            // take no counter value.
            if(menuItem is DividerItem){
                continue;
            }
            
            if(menuItem is ActiveItem && !((ActiveItem)menuItem).isActive){
                continue;
            }
            
            menuItems.Add(menuItem);
        }
        
        int counter = 0;
        
        string resource = Singleton<ResourceManager>.Instance.GetResourceByName("paddingItem");
        GameObject item = NGUITools.AddChild(columnOne, (GameObject)Resources.Load(resource, typeof(GameObject)));
        // Each created object's name gets an increasing number from 95 in front. With two entries,
        // the names become 95+padding, 96+first, 97+second and 98+padding.
        item.name = (counter + 95) + item.name;
        counter++;
        
        foreach(BaseEntry menuItem in menuItems)
        {
            // Each entry's prefab is looked up by the entry's id.
            resource = Singleton<ResourceManager>.Instance.GetResourceByName(menuItem.id);
            item = NGUITools.AddChild(columnOne, (GameObject)Resources.Load(resource, typeof(GameObject)));
            
            if(item == null)
            {
                // An entry whose prefab could not be created is skipped. The counter is not
                // advanced, so the numbering has no gap.
                NELogger.Log("Could not locate item for menuItem " + menuItem);
                continue;
            }
            
            MenuItemRenderer renderer = item.GetComponent<MenuItemRenderer>();
            
            if(renderer != null)
            {
                renderer.Init(menuItem);
                
                if(renderer is ShopListItemRenderer)
                {
                    ((ShopListItemRenderer)renderer).Clicked += _HandleItemSelect;
                    ((ShopListItemRenderer)renderer).Updated += _HandleItemUpdated;
                }

                if(scrollView != null)
                {
                    GameObject[] colliderContainers = renderer.GetColliderContainers();
                    
                    foreach(GameObject colliderContainer in colliderContainers)
                    {
                        // A UIDragScrollView is added to every collider container, so touches on
                        // items also drag the scroll view.
                        UIDragScrollView dragScrollView = colliderContainer.AddComponent<UIDragScrollView>();
                        dragScrollView.scrollView = scrollView;
                    }
                }
            }

            if(item != null)
            {
                _buttons.Add(item);
                item.name = (counter + 95) + item.name;
                counter++;
            }
        }
        
        resource = Singleton<ResourceManager>.Instance.GetResourceByName("paddingItem");
        item = NGUITools.AddChild(columnOne, (GameObject)Resources.Load(resource, typeof(GameObject)));
        item.name = (counter + 95) + item.name;
        // The trailing padding is scaled 10 times on its y axis.
        item.transform.localScale = new Vector3(1, 10, 1);
        counter++;
        
        UIRelativeTable relativeTable = GetComponentInChildren<UIRelativeTable>();
        // Asks the table to reposition now that all the children exist.
        relativeTable.repositionNow = true;
        NELogger.Log("Shop list " + shopSubMenu.menuName + ": " + string.Join(", ", menuItems.ToArray()));
    }

    private void _HandleItemSelect(ShopListItemRenderer renderer)
    {
        if(OnItemSelect != null)
            OnItemSelect(renderer);
    }

    private void _HandleItemUpdated(ShopListItemRenderer renderer)
    {
        if(OnItemUpdated != null)
            OnItemUpdated(renderer);
    }
}
