using UnityEngine;

/// <summary>
/// The companion's animations, each a clip of its animator.
/// </summary>
public class CharacterAnimator : MonoBehaviour
{
	public void Wave()
	{
		_Play("Wave");
	}

	public void Action()
	{
		_Play("Action");
	}

	public void CloudPoint()
	{
		_Play("CloudPoint");
	}

	private void _Play(string clip)
	{
		GetComponent<tk2dSpriteAnimator>().Play(clip);
	}
}
