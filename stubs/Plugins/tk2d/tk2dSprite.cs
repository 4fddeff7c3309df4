// Stand-in for tk2d's sprites and animators: they keep their collection and clip names and
// draw nothing. A clip plays for a second of simulated time, then completes.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;

	public tk2dSpriteCollectionData Collection { get; set; }

	public int SortingOrder { get; set; }

	public bool FlipX { get; set; }

	public void SetSprite(string name) { }
}

public class tk2dTiledSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
}

/// <summary>A library of clips; the art is missing, so a library holds none.</summary>
public class tk2dSpriteAnimation : MonoBehaviour
{
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	private const float CLIP_SECONDS = 1f;

	private float _endsAt;

	private tk2dSpriteAnimation _library;

	public tk2dSpriteAnimation Library
	{
		get { return _library; }
		set
		{
			_library = value;
			Debug.Log("[tk2d] " + gameObject.name + " library " + (value == null ? "none" : value.name));
		}
	}

	public tk2dSpriteAnimationClip CurrentClip { get; private set; }

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public void Play() { Play(CurrentClip == null ? "default" : CurrentClip.name); }

	public void Play(string name)
	{
		CurrentClip = new tk2dSpriteAnimationClip { name = name };
		_endsAt = Time.time + CLIP_SECONDS;
		Debug.Log("[tk2d] " + gameObject.name + " plays " + name);
	}

	/// <summary>The library's clip of that name: none, as a library holds no clips.</summary>
	public tk2dSpriteAnimationClip GetClipByName(string name) { return null; }

	/// <summary>Frames aren't kept: the clip plays from its start.</summary>
	public void PlayFromFrame(string name, int frame) { Play(name); }

	public bool IsPlaying(string name) { return CurrentClip != null && CurrentClip.name == name; }

	private void Update()
	{
		if (CurrentClip == null || Time.time < _endsAt) return;
		tk2dSpriteAnimationClip done = CurrentClip;
		CurrentClip = null;
		if (AnimationCompleted != null) AnimationCompleted(this, done);
	}
}
