using UnityEngine;
using Tasks;
using Text;

/// <summary>
/// Opens the online ranking dialog, as GiftExchangeButton opens the gift dialog.
/// </summary>
public class RankingListButton : MonoBehaviour
{
	void OnClick()
	{
		Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.RANKING_LIST));
	}
}
