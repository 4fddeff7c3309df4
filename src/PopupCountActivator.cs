/*
 * Keeps this object active only while the number of open popups lies between activePopupCountMin
 * and activePopupCountMax, inclusive. The check runs on every popup open and close event.
 */
using UnityEngine;
using Social;

public class PopupCountActivator : MonoBehaviour {

    public int activePopupCountMin;
    public int activePopupCountMax = 1;

	void Start () {
	
        Singleton<EventManager>.Instance.AddEventListener(GameEventName.OPEN, _OnOpen);
        Singleton<EventManager>.Instance.AddEventListener(GameEventName.CLOSE, _OnClose);

	}

    void OnDestroy(){
    	if(Singleton<EventManager>.exists){
        	Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.OPEN, _OnOpen);
        	Singleton<EventManager>.Instance.RemoveEventListener(GameEventName.CLOSE, _OnClose);
        }
    }

    private void _OnOpen(EventData e){

        // The open check uses the manager's count plus one; the close check uses the count as
        // read.
        int openPopupCount =  Singleton<PopupManager>.Instance.openPopupCount + 1;
        _CheckOpenPopupCount(openPopupCount);

    }

    private void _OnClose(EventData e){
        
        int openPopupCount =  Singleton<PopupManager>.Instance.openPopupCount;
        _CheckOpenPopupCount(openPopupCount);

    }

    private void _CheckOpenPopupCount(int openPopupCount){
        // For example, with min 0 and max 1 and one popup already counted, an open checks 2 and
        // hides the object. A later close that reads 1 shows it again.
        if(openPopupCount < activePopupCountMin || openPopupCount > activePopupCountMax){
            gameObject.SetActive(false);
        }else{
            gameObject.SetActive(true);
        }
    }
}
