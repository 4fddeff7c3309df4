/*
 * Marks the current world in a row of page indicators. Child indicators are collected once and
 * ordered left to right, and on each current-world change only the one whose index equals the
 * world index stays active.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Social;
using Text;

public class UIWorldPagination : MonoBehaviour {

    private List<GameObject> _indicators;

    // Use this for initialization
    void Start () {
        _indicators = new List<GameObject>(ObjectFinder.GetChildGameObjects( gameObject, StringTable.paginationIndicatorName() ));
        // Sorting by local x makes list index match on-screen order, so index 0 is the leftmost
        // indicator.
        _indicators.Sort((GameObject a, GameObject b)=>{return a.transform.localPosition.x.CompareTo(b.transform.localPosition.x);});
        Singleton<EventManager>.Instance.AddEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
        _HandleCurrentWorldChange(null);
    }

    void OnDestroy() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(StringTable.var_currentWorldName(), _HandleCurrentWorldChange);
        }
    }

    private void _HandleCurrentWorldChange(EventData e) {
        int currentWorldIndex = Singleton<WorldManager>.Instance.currentWorldIndex;
        // With three indicators and world index 1, only the middle one is active; an index past
        // the end leaves every indicator hidden.
        for (int i = 0; i < _indicators.Count; ++i) {
            _indicators[i].SetActive(i == currentWorldIndex);
        }
    }
}
