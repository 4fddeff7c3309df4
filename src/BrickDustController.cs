/*
 * Plays a one-shot tk2d sprite animation at depth z = 3 and destroys its own GameObject once the
 * clip completes; Start sets depth, then starts playback.
 */
using System;
using UnityEngine;

public class BrickDustController : MonoBehaviour
{
	public BrickDustController()
	{
	}

	public string animationName = Text.StringTable.sq();

	private void Start()
	{
		Vector3 position = base.transform.position;
		position.z = 3f;
		base.transform.position = position;
		this.PlayAnimation();
	}

	private void PlayAnimation()
	{
		tk2dSpriteAnimator animator = base.gameObject.GetComponent<tk2dSpriteAnimator>();
		// Plain assignment replaces any completion handler already on the animator.
		animator.AnimationCompleted = new Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip>(this._HandleAnimationCompleted);
		animator.Play(this.animationName);
	}

	private void _HandleAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip _clip)
	{
		// Unhooks the callback before destruction so it cannot fire again.
		animator.AnimationCompleted = null;
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
