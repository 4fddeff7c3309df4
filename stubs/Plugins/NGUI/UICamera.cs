// Stand-in for NGUI's UICamera: the host delivers a tap through it, as NGUI does: OnPress(true),
// OnPress(false), then OnClick, sent to the object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>No pointer hovers here: nothing is highlighted.</summary>
	public static bool IsHighlighted(GameObject go) { return false; }

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj);
	}
}
