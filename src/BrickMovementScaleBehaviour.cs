using UnityEngine;

/// <summary>
/// Makes a brick under control breathe: its height pulses while it moves.
/// </summary>
public class BrickMovementScaleBehaviour : MonoBehaviour
{
	void Update()
	{
		Brick brick = GetComponent<Brick>();
		float pulse = brick != null && brick.underControl ? 1f + Mathf.Sin(Time.time * 8f) * 0.05f : 1f;
		transform.localScale = new Vector3(transform.localScale.x, pulse, transform.localScale.z);
	}
}
