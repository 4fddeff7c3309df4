using Social;
using Tasks;
using UnityEngine;

/// <summary>
/// Waits a second from the reward stage's entrance, then dispatches REWARD_STAGE_ANIM_END so the stage
/// starts draining its energy.
/// </summary>
public class RewardAnimator : MonoBehaviour
{
	private const float ENTRANCE_TIME = 1f;

	void Start()
	{
		EventManager.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleStageEnter);
	}

	void OnDestroy()
	{
		if (EventManager.exists)
		{
			EventManager.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, _HandleStageEnter);
		}
	}

	private void _HandleStageEnter(EventData e)
	{
		Invoke("_HandleEntranceDone", ENTRANCE_TIME);
	}

	private void _HandleEntranceDone()
	{
		EventManager.Instance.DispatchEvent(new GameEvent(GameEvent.REWARD_STAGE_ANIM_END));
	}
}
