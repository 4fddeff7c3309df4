/*
 * Creates one WorldItemList per world from a resource and places them side by side, 2000 units
 * apart, inside a container child. It then slides that container so the list for the given world
 * index sits at the container's origin. Start must find the container before building the lists,
 * because each list is parented and positioned inside it. A list-update event makes every list
 * refresh its table.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Items;
using Social;
using Text;

public class WorldItemListContainer : MonoBehaviour {

    private const float _itemWidth = 2000f;
    private GameObject _container;
    private Dictionary<string, WorldItemList> _worldItemLists;

    /// <summary>
    /// Accepts fractional indices: 1.5 places the container at x -3000, halfway between two lists.
    /// </summary>
    public float worldIndex {
        set { _HandleCurrentWorldChange(value); }
    }

    /// <summary>
    /// Looks up the list by the stored current world name, so that name must equal a world id used
    /// as a key; otherwise the Dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public WorldItemList currentWorldItemList { get { return _worldItemLists[Singleton<VarManager>.Instance.GetVar<string>(StringTable.var_currentWorldName())]; } }
    // Use this for initialization
    void Start ()
    {
        _container = ObjectFinder.FindChildByName( gameObject, StringTable.containerName() );
        _InstantiateLevelItemLists();
        _HandleCurrentWorldChange(Singleton<WorldManager>.Instance.currentWorldIndex);
        Singleton<EventManager>.Instance.AddEventListener(StringTable.worldItemListsUpdateEvent(), _HandleWorldItemListsUpdate);
    }

    void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StringTable.worldItemListsUpdateEvent(), _HandleWorldItemListsUpdate);
        }
    }

    public void UpdateLists() {
        if (_worldItemLists != null) {
            foreach (WorldItemList wil in _worldItemLists.Values) {
                wil.UpdateTable();
            }
        }
    }

    private void _InstantiateLevelItemLists() {
        _worldItemLists = new Dictionary<string,WorldItemList>();
        int count = 0;
        foreach (string worldName in Singleton<WorldManager>.Instance.worldNames) {
            World world = Singleton<WorldManager>.Instance.GetWorldByName(worldName);
            // count only grows when a list is created, so the lists that exist stay evenly spaced
            // even if one fails.
            GameObject listObject = _InstantiateWorldItemList(count * _itemWidth);
            if (listObject  != null) {
                WorldItemList wil = listObject.GetComponent<WorldItemList>();
                if (wil) {
                    wil.world = world;
                }
                // World ids must be unique, because Dictionary.Add throws on a duplicate key. wil
                // is stored even when the prefab lacks the component.
                _worldItemLists.Add( world.id, wil );
                ++count;
            }
            else {
                NELogger.LogError(StringTable.logger_instantiatingLevelItemListOnFailed() + world.id + StringTable.logger_instantiatingLevelItemListOnFailedPost());
            }
        }
    }

    private GameObject _InstantiateWorldItemList(float localXPos) {
        UnityEngine.Object worldItemListObject = Singleton<ResourceManager>.Instance.GetByName(StringTable.resourceWorldItemList());
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(worldItemListObject);
        if (go != null) {
            // Setting parent keeps the world-space transform, so scale and position are reset in
            // local terms afterwards.
            go.transform.parent  = _container.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3( localXPos, 0f, 0f );
        }
        return go;
    }
        
    private void _HandleCurrentWorldChange(float f) {
        // Index 2 moves the container to x -4000, which cancels the +4000 of the third list.
        _container.transform.localPosition = new Vector3( -f * _itemWidth, 0f, 0f);
    }

    private void _HandleWorldItemListsUpdate(EventData e) {
        UpdateLists();
    }
}
