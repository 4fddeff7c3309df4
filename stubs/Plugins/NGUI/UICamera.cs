// Stand-in for NGUI's UICamera: the host delivers a tap through it, as NGUI does: OnPress(true),
// OnPress(false), then OnClick, sent to the object. A disabled UIButton or UIImageButton has its
// collider off in NGUI, so it takes no tap.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>No pointer hovers here: nothing is highlighted.</summary>
	public static bool IsHighlighted(GameObject go) { return false; }

	/// <summary>The touch being delivered: a tap lands where it was pressed, at the origin.</summary>
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (System.Array.TrueForAll(go.GetComponents<UIButton>(), b => b.isEnabled) && System.Array.TrueForAll(go.GetComponents<UIImageButton>(), b => b.isEnabled)) go.SendMessage(funcName, obj);
	}
}
