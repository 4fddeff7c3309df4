/*
 * Registry of worlds in registration order; the selected world is stored as an id in the
 * VarKey.WORLD variable, not here. Selection methods turn a name or a neighbour position into an
 * index, ignore out-of-range indices, and write both the world id and its house name to shared
 * variables. Queries read that variable back for the current world, its index and its floor width
 * range. Other queries scan the list for the last unlocked world, or the first unlocked world
 * whose unlock has not yet been shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Items;

public class WorldManager : Singleton<WorldManager>
{

    // World
    private Hashtable _worldColumnWidthRanges;

    /// <summary>
    /// Registration order defines world indices, next and previous, and the search order of the
    /// unlock queries.
    /// </summary>
    private List<string> _worldNames = new List<string>();
    /// <summary>
    /// Uses the same ids as _worldNames; Dictionary.Add throws on a duplicate id.
    /// </summary>
    private Dictionary<string, World> _worlds = new Dictionary<string, World>();
    private Dictionary<string, Common.MenuGroup> _menuGroupMap = new Dictionary<string, Common.MenuGroup>();

    void Start()
    {
        GameObject.DontDestroyOnLoad(transform.gameObject);
        _worldColumnWidthRanges = new Hashtable();
        _worldColumnWidthRanges.Add(WorldDataKeys.TOWN, new BrickManager.FloorWidthRange(-3f, 3f));
        _worldColumnWidthRanges.Add(WorldDataKeys.CITY, new BrickManager.FloorWidthRange(-2.5f, 2.5f));
        _worldColumnWidthRanges.Add(WorldDataKeys.TOKYO, new BrickManager.FloorWidthRange(-2.77f, 2.23f));
        _worldColumnWidthRanges.Add(WorldDataKeys.LONDON, new BrickManager.FloorWidthRange(-3.5f, 3.5f));
        _worldColumnWidthRanges.Add(WorldDataKeys.PARIS, new BrickManager.FloorWidthRange(-4f, 4f));
        _worldColumnWidthRanges.Add(WorldDataKeys.BEYOND, new BrickManager.FloorWidthRange(-3.1f, 3.1f));
    }

    public void Init()
    {
    }

    void OnDestroy()
    {
        if (EventManager.exists)
        {
        }
    }

    public void RegisterWorld(World world)
    {
        _worldNames.Add(world.id);
        _worlds.Add(world.id, world);
        // Each world names its house.
        HouseManager.Instance.RegisterHouse(new HouseItem(world.houseName, 0));
    }

    public void RegisterMenuGroup(string id, Common.MenuGroup menuGroup)
    {
        _menuGroupMap.Add(id, menuGroup);
    }

    public Common.MenuGroup GetMenuGroup(string id)
    {
        if (!_menuGroupMap.ContainsKey(id))
        {
            return null;
        }
        return _menuGroupMap[id];
    }

    /// <summary>
    /// An unknown current id gives IndexOf -1, so next becomes index 0 and selects the first world.
    /// At the last world the index goes past the end and nothing changes.
    /// </summary>
    public void SelectNextWorld()
    {
        string worldId = VarManager.Instance.GetVar<string>(VarKey.WORLD);
        int worldIndex = _worldNames.IndexOf(worldId);
        worldIndex += 1;
        _SelectWorldByIndex(worldIndex);
    }

    /// <summary>
    /// At the first world, or with an unknown id, the index goes negative and nothing is selected.
    /// </summary>
    public void SelectPrevWorld()
    {
        string worldId = VarManager.Instance.GetVar<string>(VarKey.WORLD);
        int worldIndex = _worldNames.IndexOf(worldId);
        worldIndex -= 1;
        _SelectWorldByIndex(worldIndex);
    }

    /// <summary>
    /// Writes TOWN directly, then selects index 0, which overwrites it with the first registered
    /// world's id.
    /// </summary>
    public void SelectFirstWorld()
    {
        VarManager.Instance.SetVar<string>(VarKey.WORLD, WorldDataKeys.TOWN);
        _SelectWorldByIndex(0);
    }

    public void SelectWorldByName(string worldName)
    {
        _SelectWorldByIndex(_worldNames.IndexOf(worldName));
    }

    public void SelectWorldByIndex(int worldIndex)
    {
        _SelectWorldByIndex(worldIndex);
    }

    private void _SelectWorldByIndex(int worldIndex)
    {
        // Out-of-range indices, including -1 from an unknown name, leave the selection unchanged.
        if (worldIndex < 0 || worldIndex >= _worldNames.Count)
        {
            return;
        }
        string worldId = _worldNames[worldIndex];
        // 当前世界
        VarManager.Instance.SetVar<string>(VarKey.WORLD, worldId);
        NELogger.Log("World " + worldIndex + " selected: " + worldId);
        // 当前世界的楼层
        World world = _worlds[worldId];
        // The house name is stored alongside the id, so HOUSE_NAME changes whenever the world
        // does.
        VarManager.Instance.SetVar<string>(VarKey.HOUSE_NAME, world.houseName);
    }

    /// <summary>
    /// Null when the stored id names no registered world.
    /// </summary>
    public World currentWorld
    {
        get
        {
            string worldId = VarManager.Instance.GetVar<string>(VarKey.WORLD);
            if (_worlds.ContainsKey(worldId))
            {
                return _worlds[worldId];
            }
            return null;
        }
    }

    public World GetWorldByName(string worldName)
    {
        return _worlds[worldName];
    }

    /// <summary>
    /// Name of the last unlocked world in list order, or empty when no world is unlocked.
    /// </summary>
    public string newlyWorldName
    {
        get
        {
            int index = newlyWorldIndex;
            if (index != -1)
            {
                return worldNames[index];
            }
            return string.Empty;
        }
    }

    public int newlyWorldIndex
    {
        get
        {
            // Scans from the end, so the unlocked world with the highest index wins.
            for (int i = _worldNames.Count - 1; i >= 0; i--)
            {
                World worldData = _worlds[_worldNames[i]];
                if (worldData.unlocked)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Adds up each world's level index, giving the total number of levels completed across all
    /// worlds.
    /// </summary>
    public int sumOfWorldLevel
    {
        get
        {
            int sum = 0;
            for (int i = 0; i < _worldNames.Count; ++i)
            {
                sum += VarManager.Instance.GetVar<int>(_worldNames[i]);
            }
            return sum;
        }
    }

    public int currentWorldIndex
    {
        get
        {
            string worldId = VarManager.Instance.GetVar<string>(VarKey.WORLD);
            return _worldNames.IndexOf(worldId);
        }
    }

    public int newlyUnlockedWorldIndex
    {
        get
        {
            return _GetUnlockedWorldIndex();
        }
    }

    /// <summary>
    /// With an unknown current id the index is -1, so this is false while hasNextWorld is true as
    /// long as any world exists.
    /// </summary>
    public bool hasPreviousWorld
    {
        get
        {
            return currentWorldIndex > 0;
        }
    }

    public bool hasNextWorld
    {
        get
        {
            return currentWorldIndex < _worldNames.Count - 1;
        }
    }

    public BrickManager.FloorWidthRange currentFloorWidthRange
    {
        get
        {
            string worldId = VarManager.Instance.GetVar<string>(VarKey.WORLD);
            if (_worldColumnWidthRanges.Contains(worldId))
            {
                return (BrickManager.FloorWidthRange)_worldColumnWidthRanges[worldId];
            }

            return null;
        }
    }

    public List<string> worldNames
    {
        get
        {
            return _worldNames;
        }
    }

    /// <summary>
    /// First world in list order that is unlocked but whose unlock has not been shown; -1 if there
    /// is none.
    /// </summary>
    private int _GetUnlockedWorldIndex()
    {
        for (int i = 0; i < _worldNames.Count; i++)
        {
            World worldData = _worlds[_worldNames[i]];
            if (worldData.unlocked && !worldData.unlockShown)
            {
                return i;
            }
        }
        return -1;
    }
}
