/*
 * Builds a scrolling list of item objects for a MenuGroup, destroying the objects of any earlier
 * build first. Each active entry's prefab is found through its id and added as a child. Its
 * renderer is initialized with the entry, and its colliders get drag handlers bound to
 * draggablePanel. Clicks on shop items feed a single selection that a second click on the same
 * item clears. The table is then told to reposition.
 */
using UnityEngine;

using System.Collections;

using Common;
using Social;

public class SubMenu : MonoBehaviour {
	public UIScrollView draggablePanel;

	private ShopItemRenderer _selection;
	private ArrayList _shopItems;

	public SubMenu () {}

	public void CreateSubMenu (MenuGroup subMenu) {
		this._Cleanup ();
		this._shopItems = new ArrayList ();

		int counter = 0;
		foreach (BaseEntry item in subMenu.menuItems) {
			// Entries that are not ActiveItem are always shown.
			if (item is ActiveItem && !(item as ActiveItem).isActive) {
				continue;
			}

			string objName = ResourceManager.Instance.GetResourceByName(item.id);
			GameObject obj = NGUITools.AddChild(this.gameObject, Resources.Load(objName, typeof(GameObject)) as GameObject);

			if (obj == null) {
				NELogger.Log("MenuRenderer - createSubMenu, item == null" + item);
				continue;
			}
			ObjectFinder.SetLayerRecursively (obj, this.gameObject.layer);

			MenuItemRenderer renderer = obj.GetComponent<MenuItemRenderer>();
			if (renderer != null) {
				renderer.Init (item);
				if (renderer is ShopItemRenderer) {
					(renderer as ShopItemRenderer).OnClickEvent += HandleShopItemClicked;
				}

				if (this.draggablePanel != null) {
					GameObject[] colliders = renderer.GetColliderContainers ();
					foreach (GameObject collider in colliders) {
						UIDragScrollView scrollDrag = collider.AddComponent<UIDragScrollView>();
						scrollDrag.scrollView = this.draggablePanel;
					}
				}
			}

			if (obj != null) {
				this._shopItems.Add(obj);
				// Names get a counter prefix starting at 95, so the first object is "95" plus its
				// name and the second "96" plus its name.
				obj.name = (counter + 95) + obj.name;
				counter++;
			}
		}

		UIRelativeTable relTable = this.GetComponent<UIRelativeTable> ();
		relTable.repositionNow = true;
	}

	public void Cleanup () {
		this._Cleanup();
		// The public Cleanup also scrolls the list back to the top.
		this.draggablePanel.verticalScrollBar.value = 0f;
	}

	private void _Cleanup () {
		if (this._shopItems != null) {
			foreach (GameObject item in this._shopItems) {
				if (item != null) {
					item.SetActive(false);
					Object.Destroy(item);
				}
			}
			this._shopItems = null;
		}
	}
	
	/// <summary>
	/// The old selection is always cleared first. Clicking another item moves the selection there,
	/// and clicking the selected item again leaves nothing selected.
	/// </summary>
	private void HandleShopItemClicked (EventData msg) {
		if (this._selection != null) {
			this._selection.selected = false;
		}
		
		ShopItemRenderer current = msg.data as ShopItemRenderer;
		if (current != this._selection) {
			this._selection = current;
		} else {
			this._selection = null;
		}
		
		if (this._selection != null) {
			this._selection.selected = true;
		}
	}
}
