using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out top to bottom, each below the one before by its widgets' height, when
/// repositionNow is set, then tells onReposition.
/// </summary>
public class UIRelativeTable : MonoBehaviour
{
	public delegate void OnReposition();

	public OnReposition onReposition;

	public bool repositionNow;

	private List<Transform> _children = new List<Transform>();

	public List<Transform> children
	{
		get { return _children; }
	}

	void LateUpdate()
	{
		if (!repositionNow)
		{
			return;
		}
		repositionNow = false;
		_children.Clear();
		float y = 0f;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			_children.Add(child);
			child.localPosition = new Vector3(child.localPosition.x, y, child.localPosition.z);
			y -= NGUIMath.CalculateRelativeWidgetBounds(child, child).size.y;
		}
		if (onReposition != null)
		{
			onReposition();
		}
	}
}
