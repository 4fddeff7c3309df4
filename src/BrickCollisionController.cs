using UnityEngine;

/// <summary>
/// Decides whether a falling brick lands on what lies under it: its width, narrowed by shrink on
/// each side, must overlap that span.
/// </summary>
public class BrickCollisionController : MonoBehaviour
{
	public float shrink = 0.1f;

	public bool Overlaps(Brick brick, float left, float right)
	{
		float half = brick.GetRealWidth() / 2f - shrink;
		float x = brick.transform.position.x;
		return Mathf.Min(x + half, right) - Mathf.Max(x - half, left) > 0f;
	}
}
