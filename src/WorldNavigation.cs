/*
 * Drives the back and next arrows that switch worlds. Start attaches a UIButtonDelegate to each
 * arrow it finds and picks that arrow's show and hide StateChangeMovement by label. A click
 * dispatches PREV_WORLD or NEXT_WORLD only when such a world exists. Arrow visibility is
 * recomputed only while StateManager is in the mission-rendering state: state changes redraw
 * without animation, while world changes and WORLD_UNLOCK_SHOWN redraw with animation.
 */
using UnityEngine;
using Game;
using Items;
using Social;
using Tasks;
using Text;

public class WorldNavigation : MonoBehaviour {

    // left
    private GameObject _backObj;
    private UIButtonDelegate _backDelegateButton;
    private StateChangeMovement _backShowMR;
    private StateChangeMovement _backHideMR;

    // right
    private GameObject _nextObj;
    private UIButtonDelegate _nextDelegateButton;
    private StateChangeMovement _nextShowMR;
    private StateChangeMovement _nextHideMR;

    // Use this for initialization
    void Start ()
    {
        _backObj = ObjectFinder.FindChildByName( gameObject, StringTable.backButtonName() );
        if (_backObj != null) {
            _backDelegateButton = _backObj.AddComponent<UIButtonDelegate>();        
            _backDelegateButton.OnClickEvent += _HandleWorldBackClick;
            _backDelegateButton.includeChildren = true;
            // From the StateChangeMovement scripts on the arrow, the one labelled with the show
            // key and the one labelled with the hide key are kept; any others are ignored.
            var scripts = _backObj.GetComponents<StateChangeMovement>();
            foreach (var script in scripts) {
                if (script.label == StringTable.showMissionRenderingStateChangeKey()) {
                    _backShowMR = script;
                }
                if (script.label == StringTable.hideMissionRenderingStateChangeKey()) {
                    _backHideMR = script;
                }
            }
        }

        _nextObj = ObjectFinder.FindChildByName( gameObject, StringTable.nextButtonName() );
        if (_nextObj != null) {
            _nextDelegateButton = _nextObj.AddComponent<UIButtonDelegate>();
            _nextDelegateButton.OnClickEvent += _HandleWorldNextClick;
            _nextDelegateButton.includeChildren = true;
            var scripts = _nextObj.GetComponents<StateChangeMovement>();
            foreach (var script in scripts) {
                if (script.label == StringTable.showMissionRenderingStateChangeKey()) {
                    _nextShowMR = script;
                }
                if (script.label == StringTable.hideMissionRenderingStateChangeKey()) {
                    _nextHideMR = script;
                }
            }
        }
        
        // This subscription binds to the EventData overload of _UpdateButtons, which redraws
        // without animation.
        Singleton<EventManager>.Instance.AddEventListener( StateChangeEvent.CHANGE, _UpdateButtons );
        Singleton<EventManager>.Instance.AddEventListener( StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
        Singleton<EventManager>.Instance.AddEventListener( GameEvent.WORLD_UNLOCK_SHOWN, _HandleCurrentWorldChange);
        // Initial draw; it only changes anything if the state is already mission rendering.
        _HandleCurrentWorldChange(null);
    }

    void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleCurrentWorldChange);
            Singleton<EventManager>.Instance.RemoveEventListener(StateChangeEvent.CHANGE, _UpdateButtons );
        }

        if (_backDelegateButton != null) {
            _backDelegateButton.OnClickEvent -= _HandleWorldBackClick;
        }

        if (_nextDelegateButton != null) {
            _nextDelegateButton.OnClickEvent -= _HandleWorldNextClick;
        }

    }

    private void _HandleWorldBackClick(EventData e) {
        // At the first world no event is dispatched; the next handler does the same at the last
        // world.
        if (Singleton<WorldManager>.Instance.hasPreviousWorld) {
            Singleton<EventManager>.Instance.DispatchEvent( new GameEvent( GameEvent.PREV_WORLD, null ));
        }
    }

    private void _HandleWorldNextClick(EventData e) {
        if (Singleton<WorldManager>.Instance.hasNextWorld) {
            Singleton<EventManager>.Instance.DispatchEvent( new GameEvent( GameEvent.NEXT_WORLD, null ));
        }
    }

    /// <summary>
    /// Only INFINITE and MAIN games update the arrows; in any other mode they are left as they are.
    /// </summary>
    private void _UpdateButtons(bool animate) {
        if (Singleton<GameManager>.Instance.gameType == GameMode.INFINITE || 
            Singleton<GameManager>.Instance.gameType == GameMode.MAIN) {
            _UpdateArrows( animate );
        }
        else if (Singleton<GameManager>.Instance.gameType == GameMode.TASK) {
        }
    }

    private void _UpdateArrows(bool animate) {
        World world = Singleton<WorldManager>.Instance.currentWorld;
        // While the current world is unlocked but its unlock has not been shown, both arrows are
        // hidden.
        bool newWorld = world.unlocked && !world.unlockShown;
        if (_backObj != null) {
            if (Singleton<WorldManager>.Instance.hasPreviousWorld && !newWorld) {
                // Skips the replay when the arrow is already active and its show movement is at
                // its target, so repeated events do not restart it.
                if ( !_backObj.activeSelf || !_backShowMR.atTargetPos) {
                    _backObj.SetActive( true );
                    // Runs the hide movement before the show movement, and only the show movement
                    // gets the caller's animate flag.
                    _backHideMR.Move(true);
                    _backShowMR.Move( animate );
                }
            }
            else {
                // With no neighbouring world, or a newly unlocked one, the arrow is simply
                // deactivated.
                _backObj.SetActive(false);
            }
        }

        if (_nextObj != null) {
            if (Singleton<WorldManager>.Instance.hasNextWorld && !newWorld) {
                if ( !_nextObj.activeSelf || !_nextShowMR.atTargetPos) {
                    _nextObj.SetActive( true );
                    _nextHideMR.Move(true);
                    _nextShowMR.Move( animate );
                }
            }
            else {
                _nextObj.SetActive(false);
            }
        }
    }

    private void _HandleCurrentWorldChange(EventData e) {
        // Outside the mission-rendering state, world changes leave the arrows untouched.
        if (Singleton<StateManager>.Instance.state != StringTable.showMissionRenderingState()) {
            return;
        }
        _UpdateButtons( true );
    }

    private void _UpdateButtons( EventData e) {
        if (Singleton<StateManager>.Instance.state != StringTable.showMissionRenderingState()) {
            return;
        }
        _UpdateButtons( false );
    }

}
