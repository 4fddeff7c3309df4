// Stand-in for NGUI's panels and scroll views: they hold their clip region and scroll value and
// draw nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 baseClipRegion { get; set; }

	public Vector2 clipOffset { get; set; }
}

public class UIScrollView : MonoBehaviour
{
	public UIScrollBar verticalScrollBar;
}

public class UIScrollBar : MonoBehaviour
{
	public float value { get; set; }
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
