// Stand-in for NGUI's TweenAlpha: moves a widget's alpha from one value to another over simulated time.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;

	public float to = 1f;

	private float _duration;

	private float _elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIWidget>() == null ? 1f : go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		tween._duration = duration;
		tween._elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	private void Update()
	{
		_elapsed += Time.deltaTime;
		// With a zero duration, NGUI applies the alpha inside Begin; this stub waits for the next
		// Update.
		float t = _duration <= 0f ? 1f : Mathf.Clamp01(_elapsed / _duration);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = from + (to - from) * t;
		if (t >= 1f) enabled = false;
	}
}
