using Game;
using Social;
using Tasks;
using Text;
using UnityEngine;

/// <summary>
/// The pause button of a round: it hides on HIDE_PAUSE_BUTTON and shows on SHOW_PAUSE_BUTTON, and a
/// click while a task round is played opens the task's pause dialog.
/// </summary>
public class PauseButton : MonoBehaviour
{
	void Awake()
	{
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.HIDE_PAUSE_BUTTON, _HandleHide);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.SHOW_PAUSE_BUTTON, _HandleShow);
	}

	void OnDestroy()
	{
		if (Singleton<EventManager>.exists)
		{
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.HIDE_PAUSE_BUTTON, _HandleHide);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.SHOW_PAUSE_BUTTON, _HandleShow);
		}
	}

	void OnClick()
	{
		if (NETools.IsPlayingGame() && Singleton<GameManager>.Instance.gameType == GameMode.TASK)
		{
			Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.PAUSE_TASK));
		}
	}

	private void _HandleHide(EventData e)
	{
		gameObject.SetActive(false);
	}

	private void _HandleShow(EventData e)
	{
		gameObject.SetActive(true);
	}
}
