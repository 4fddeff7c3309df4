/*
 * Dispatches a NamedEvent carrying PopupType.GIFT_EXCHANGE through the shared EventManager
 * instance whenever OnClick runs.
 */
using UnityEngine;
using System;
using Tasks;
using Text;
using Object = UnityEngine.Object;

public class GiftExchangeButton : MonoBehaviour
{

	void OnClick ()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent (StringTable.NI(), PopupType.GIFT_EXCHANGE));
	}
}
