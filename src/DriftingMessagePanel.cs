using UnityEngine;

/// <summary>
/// A message that slides in over the tower and out again, telling the object that asked when each
/// move is done; while drifting it rises slowly.
/// </summary>
public class DriftingMessagePanel : MonoBehaviour
{
	private const float SLIDE_TIME = 0.5f;

	private const float OUT_X = 20f;

	public bool drifting;

	public void StartMoveIn(GameObject target, string onComplete, float delay)
	{
		_Slide(0f, target, onComplete, delay);
	}

	public void StartMoveOut(GameObject target, string onComplete, float delay)
	{
		_Slide(OUT_X, target, onComplete, delay);
	}

	private void _Slide(float x, GameObject target, string onComplete, float delay)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", x, "islocal", true, "time", SLIDE_TIME, "delay", delay, "oncomplete", onComplete, "oncompletetarget", target));
	}

	void Update()
	{
		if (drifting)
		{
			transform.localPosition = transform.localPosition + new Vector3(0f, Time.deltaTime, 0f);
		}
	}
}
