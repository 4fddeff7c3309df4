/*
 * Relays NGUI's OnClick message to OnClickEvent subscribers; when there are none, the click is
 * ignored.
 */
using UnityEngine;

public class UIDialogButton : MonoBehaviour {

    public delegate void ClickHandler();
    private ClickHandler clickEvent;
    public event ClickHandler OnClickEvent {
        add {
            clickEvent += value;
        }
        remove {
            clickEvent -= value;
        }
    }

    private void OnClick() {
        if (clickEvent != null) {
            clickEvent();
        }
    }
}
