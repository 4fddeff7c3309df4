// Stand-in for NGUI's NGUIMath: the bounds of the widgets under a transform, relative to another.
using UnityEngine;

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		Bounds bounds = new Bounds();
		bool found = false;
		foreach (UIWidget widget in content.GetComponentsInChildren<UIWidget>())
		{
			Vector3 center = widget.transform.position - relativeTo.position;
			Bounds own = new Bounds(center, new Vector3(widget.width, widget.height, 0f));
			if (found) bounds.Encapsulate(own);
			else bounds = own;
			found = true;
		}
		return bounds;
	}
}
