/*
 * Statistics popup that switches the global state to Statistics while open and builds its content
 * from the STATISTICS layout and menu data. When BACK closes it, the previous state is restored.
 * Cleanup removes the BACK listener and starts HttpSendGiftRoutine.
 */
using UnityEngine;
using Common;
using Social;
using Tasks;

public class StatisticsPopup : BasePopup {
    /* Variables */
    string _previousState;

    protected override void _Init() {
        // Saved so _CloseButtonClick can put StateManager back to whatever state opened this
        // popup.
        _previousState = Singleton<StateManager>.Instance.state;
        Singleton<StateManager>.Instance.state = StateName.Statistics;

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.BACK,_CloseButtonClick);

        // create the layout from file in Resouces folder
        GameObject statisticsLayout = NGUITools.AddChild(gameObject, Singleton<ResourceManager>.Instance.GetByName(ResourceName.STATISTICS_LAYOUT));
        GameObject statisticsRoot = statisticsLayout.GetComponentInChildren<UIRelativeTable>().gameObject;


        Vector3 vPos = statisticsLayout.transform.localPosition;
        // Only y is overridden to 6; the layout keeps its x and z.
        vPos.y = 6;
        statisticsLayout.transform.localPosition = vPos;

        //set different properties
        SubMenu subMenu = statisticsRoot.AddComponent<SubMenu>();

        // set the draggable panel
        UIScrollView draggablePanel = statisticsLayout.GetComponentInChildren<UIScrollView>();
        if( draggablePanel != null ) {
            subMenu.draggablePanel = draggablePanel;
        }

        // get the stats dictionary
        MenuGroup statisticsMenu = Singleton<MenuManager>.Instance.GetMenuByName(MenuName.STATISTICS);

        // pass the data to the dictionary
        subMenu.CreateSubMenu(statisticsMenu);
    }

    protected override void _Cleanup() {
        base._Cleanup();
        _CleanupListeners();

        // send power
        Singleton<HttpBusiness>.Instance.HttpSendGiftRoutine();
    }

    void _CleanupListeners() {
        if( Singleton<EventManager>.exists ) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.BACK, _CloseButtonClick);
        }
    }

    void _CloseButtonClick(EventData eEvent) {
        // BACK is ignored while more than one popup is open. Listeners are removed before closing
        // so a later BACK cannot reach this popup again.
        if( Singleton<PopupManager>.Instance.openPopupCount <= 1) {
            _CleanupListeners();

            Singleton<StateManager>.Instance.state = _previousState;
            Singleton<PopupManager>.Instance._CloseTopPopup();
        }
    }
}
