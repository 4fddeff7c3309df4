// Stand-in for the FingerGestures plug-in: the host raises a swipe through Swipe; listeners get it
// through OnGestureEvent as the plug-in delivers it.
public class Gesture
{
}

public class SwipeGesture : Gesture
{
	public FingerGestures.SwipeDirection Direction { get; internal set; }
}

public static class FingerGestures
{
	public enum SwipeDirection
	{
		Right,
		Left,
		UpperLeftDiagonal,
		UpperRightDiagonal,
		LowerRightDiagonal,
		LowerLeftDiagonal
	}

	public static event System.Action<Gesture> OnGestureEvent;

	/// <summary>Not the plug-in's: the host's way to deliver a swipe. Listeners of a scene that is gone
	/// (their object destroyed) are dropped.</summary>
	public static void Swipe(SwipeDirection direction)
	{
		if (OnGestureEvent == null) return;
		foreach (System.Action<Gesture> listener in OnGestureEvent.GetInvocationList())
		{
			if (listener.Target is UnityEngine.Object owner && owner == null) OnGestureEvent -= listener;
			else listener(new SwipeGesture { Direction = direction });
		}
	}
}
