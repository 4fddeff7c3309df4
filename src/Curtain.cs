using Social;
using Tasks;
using UnityEngine;

/// <summary>
/// The curtain drawn between a round's results and the menu: CLOSE_CURTAIN closes it, and once
/// closed it tells CURTAIN_CLOSED.
/// </summary>
public class Curtain : MonoBehaviour
{
	private const float CLOSE_TIME = 0.5f;

	void Start()
	{
		EventManager.Instance.AddEventListener(GameEvent.CLOSE_CURTAIN, _HandleClose);
	}

	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.CLOSE_CURTAIN, _HandleClose);
		}
	}

	private void _HandleClose(EventData e)
	{
		Invoke("_HandleClosed", CLOSE_TIME);
	}

	private void _HandleClosed()
	{
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.CURTAIN_CLOSED));
	}
}
