/*
 * Flips isTop on each NGUI OnClick and passes the new value to subscribers, so a button that
 * starts with isTop false asks for the top list first.
 */
using UnityEngine;

public class SwitchRankingButton : MonoBehaviour {

    public bool isTop;

    public UILabel btnLabel;

    public delegate void SwitchClickHandler(bool isTop);
    private SwitchClickHandler switchClickEvent;
    public event SwitchClickHandler OnSwitchClickEvent {
        add {
            switchClickEvent += value;
        }
        remove {
            switchClickEvent -= value;
        }
    }

    private void OnClick() {
        isTop = !isTop;
        if (switchClickEvent != null) {
            switchClickEvent(isTop);
        }
    }
}
