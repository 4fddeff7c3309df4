/*
 * Keeps a registry of HouseItem entries by varName and applies the selected house, whose name
 * VarManager stores under SELECTED_HOUSE. Selection changes arrive as SELECTED_HOUSE events; each
 * writes the previous house's unselectedValue and then the new house's selectedValue into their
 * selection variables. Init should follow the RegisterHouse calls, because its HOUSE_A default is
 * looked up in the registered dictionary.
 */
using UnityEngine;
using System.Collections;
using Items;
using Social;

public class HouseManager : Singleton<HouseManager>
{
    public ArrayList houses
    {
        get { return _houses; }
    }

    public HouseItem selectedHouse
    {
        // Hashtable gives null for an unknown key, so a stored name that was never registered
        // reads as no selection.
        get { return (_houseDict[Singleton<VarManager>.Instance.GetVar<string>(Constants.SELECTED_HOUSE)] as HouseItem); }
        set { Singleton<VarManager>.Instance.SetVar<string>(Constants.SELECTED_HOUSE, value.varName); }
    }
    /// <summary>
    /// Kept so its selection variable can be reset on the next change.
    /// </summary>
    private HouseItem _lastSelectedHouse;
    private ArrayList _houses = new ArrayList();
    private Hashtable _houseDict = new Hashtable();
    
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Init()
    {
        // Lets Init run more than once without adding the handler twice.
        if (!Singleton<EventManager>.Instance.HasEventListener(Constants.SELECTED_HOUSE, handleHouseselect))
        {
            Singleton<EventManager>.Instance.AddEventListener(Constants.SELECTED_HOUSE, handleHouseselect);
        }
        if (selectedHouse == null)
        {
            selectedHouse = (HouseItem)_houseDict[Constants.HOUSE_A];
        }
        // Applies the current house's variables now instead of waiting for an event; the handler
        // ignores its argument.
        handleHouseselect(null);
    }

    protected void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(Constants.SELECTED_HOUSE, handleHouseselect);
        }
    }

    public void RegisterHouse(HouseItem itemInfo)
    {
        _houses.Add(itemInfo);
        // A repeated varName replaces the dictionary entry but stays twice in the list.
        _houseDict[itemInfo.varName] = itemInfo;
    }

    void handleHouseselect(EventData e)
    {
        if (_lastSelectedHouse != null)
        {
            // Null and empty both mean the house drives no variable.
            if (_lastSelectedHouse.selectionVarName != null && _lastSelectedHouse.selectionVarName != string.Empty)
            {
                Singleton<VarManager>.Instance.SetVarGeneric(_lastSelectedHouse.selectionVarName, _lastSelectedHouse.unselectedValue);
            }
        }

        HouseItem currentHouse = _houseDict[Singleton<VarManager>.Instance.GetVar<string>(Constants.SELECTED_HOUSE)] as HouseItem;
        if (currentHouse != null)
        {
            if (currentHouse.selectionVarName != null && currentHouse.selectionVarName != string.Empty)
            {
                NELogger.Log("CHANGING " + currentHouse.selectionVarName + " TO : " + currentHouse.selectedValue.ToString());
                Singleton<VarManager>.Instance.SetVarGeneric(currentHouse.selectionVarName, currentHouse.selectedValue);
            }
        }
        // If the same house is selected again, its variable is set to unselected then selected,
        // ending selected.
        _lastSelectedHouse = currentHouse;

    }
}

namespace Items
{
    /// <summary>
    /// Passes SELECTED_HOUSE and DEFAULT_HOUSE to the base and adds the level requirement and
    /// selection-variable values that HouseManager reads.
    /// </summary>
    public class HouseItem : SelectableShopItem
    {
        /// <summary>
        /// An empty selectionVarName means the house drives no selection variable.
        /// </summary>
        public HouseItem(string name, int price, int levelNeeded = 0, string selectionVarName = "", object selectedValue = null, object unselectedValue = null, bool un = false)
            : base(name, price, Constants.SELECTED_HOUSE, Constants.DEFAULT_HOUSE, un)
        {
            _levelNeeded = levelNeeded;
            _selectionVarName = selectionVarName;
            _selectedValue = selectedValue;
            _unselectedValue = unselectedValue;
        }
        string _selectionVarName;
        public string selectionVarName
        {
            get { return _selectionVarName; }
        }
        object _selectedValue;
        public object selectedValue
        {
            get { return _selectedValue; }
        }
        object _unselectedValue;
        public object unselectedValue
        {
            get { return _unselectedValue; }
        }
        int _levelNeeded;
        public int levelNeeded { get { return _levelNeeded; } }

    }
}
