using UnityEngine;

/// <summary>
/// An in-game event that comes at the tower, such as an enemy; readyToEnd once it is about to end.
/// </summary>
public class InGameEvent : MonoBehaviour
{
	public bool readyToEnd;

	public Vector3 enemyPosition
	{
		get { return transform.position; }
	}
}
