using Items;
using UnityEngine;

/// <summary>
/// A world's house on the world-select floor. Its unlock waits a second, then marks the world's unlock
/// shown, which dispatches WORLD_UNLOCK_SHOWN.
/// </summary>
public class WorldRenderer : MonoBehaviour
{
	private const float _unlockTime = 1f;

	public World world;

	public void PlayUnlockAnimation()
	{
		NELogger.Log("Unlock of " + world.id + " playing");
		Invoke("_HandleUnlockAnimationComplete", _unlockTime);
	}

	private void _HandleUnlockAnimationComplete()
	{
		world.unlockShown = true;
	}
}
