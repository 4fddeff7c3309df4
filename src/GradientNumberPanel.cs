using UnityEngine;

/// <summary>
/// A notice that shows its label's text for liveTime seconds, then goes.
/// </summary>
public class GradientNumberPanel : MonoBehaviour
{
	public float liveTime;

	public UILabel numberLabel;

	void Start()
	{
		NELogger.Log("Notice: " + numberLabel.text);
		Destroy(gameObject, liveTime);
	}
}
