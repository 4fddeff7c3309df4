using UnityEngine;

/// <summary>
/// A label that counts up from one value to another over a second.
/// </summary>
public class UIVarIncrementerLabel : MonoBehaviour
{
	private const float COUNT_TIME = 1f;

	private int _from;
	private int _to;
	private float _elapsed;

	public bool incrementFinished = true;

	public void startIncrement(int from, int to)
	{
		_from = from;
		_to = to;
		_elapsed = 0f;
		incrementFinished = false;
	}

	void Update()
	{
		if (incrementFinished)
		{
			return;
		}
		_elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(_elapsed / COUNT_TIME);
		GetComponent<UILabel>().text = Mathf.RoundToInt(_from + (_to - _from) * t).ToString();
		incrementFinished = t >= 1f;
	}
}
