using System;
using UnityEngine;

/// <summary>
/// Plays a character's clips on its animator and tells when a clip has completed.
/// </summary>
public class CharacterAnimationController : MonoBehaviour
{
	public event Action AnimationCompleted;

	private tk2dSpriteAnimator _animator;

	void Awake()
	{
		_animator = GetComponent<tk2dSpriteAnimator>();
		_animator.AnimationCompleted += _HandleAnimationCompleted;
	}

	void OnDestroy()
	{
		_animator.AnimationCompleted -= _HandleAnimationCompleted;
	}

	public void Play(string clip)
	{
		_animator.Play(clip);
	}

	private void _HandleAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		if (AnimationCompleted != null)
		{
			AnimationCompleted();
		}
	}
}
