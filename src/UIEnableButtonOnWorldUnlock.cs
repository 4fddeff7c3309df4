/*
 * Enables or disables the UIImageButton on the same object depending on whether the current world
 * is both unlocked and has had its unlock shown. It re-checks this on every current-world change
 * and on WORLD_UNLOCK_SHOWN.
 */
using UnityEngine;
using Social;
using Tasks;
using Text;

public class UIEnableButtonOnWorldUnlock : MonoBehaviour {

    public bool disable = false;

    private UIImageButton _imageButton;

    void Start() {
        _imageButton = gameObject.GetComponent<UIImageButton>();
        // Without the button nothing is subscribed and nothing is evaluated, so the component does
        // nothing.
        if (_imageButton == null) {
            NELogger.LogWarning(StringTable.logger_UIDisableButtonOnWorldUnlockFailed() + this.name);
            return;
        }

        Singleton<EventManager>.Instance.AddEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
        Singleton<EventManager>.Instance.AddEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleCurrentWorldChange);
        _HandleCurrentWorldChange();
    }

    void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.WORLD_UNLOCK_SHOWN, _HandleCurrentWorldChange);
        }
    }

    /// <summary>
    /// The optional parameter lets Start call this directly. With disable false, the button is
    /// enabled only for an unlocked world whose unlock was shown. Setting disable to true flips
    /// every case, so a locked world then gets an enabled button.
    /// </summary>
    private void _HandleCurrentWorldChange(EventData e = null) {
        if (Singleton<WorldManager>.Instance.currentWorld.unlocked && Singleton<WorldManager>.Instance.currentWorld.unlockShown) {
            _imageButton.isEnabled = !disable;
        }
        else {
            _imageButton.isEnabled = disable;
        }
    }
}
