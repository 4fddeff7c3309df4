using UnityEngine;

/// <summary>
/// A lightning bolt from start to end, drawn in segments whose kinks reach range aside, widening
/// from startWidth to endWidth. One given a display time goes after it; the others stay until
/// their owner removes them. Nothing is drawn here.
/// </summary>
public class Lightning : MonoBehaviour
{
	public int segments;
	public float startWidth;
	public float endWidth;
	public float range;
	public bool isMain;
	public float displayTime;
	public Vector3 start;
	public Vector3 end;

	void Start()
	{
		if (displayTime > 0f)
		{
			Destroy(gameObject, displayTime);
		}
	}
}
