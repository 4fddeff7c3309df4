/*
 * Replaces one axis of a transform's local position, keeping the others, and tells whether
 * StateManager is in the game state.
 */
using UnityEngine;

/// <summary>
/// Small helpers for positions and the game's state.
/// </summary>
public static class NETools
{
	public static void SetTranPosX(Transform t, float x)
	{
		// Built whole, since localPosition returns a copy.
		t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
	}

	public static void SetTranPosY(Transform t, float y)
	{
		t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z);
	}

	public static bool IsPlayingGame()
	{
		return Singleton<StateManager>.Instance.state == DuckJumpState.GAME;
	}

	public static bool IsNotPlayingGame()
	{
		return !IsPlayingGame();
	}
}
