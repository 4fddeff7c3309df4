using UnityEngine;

/// <summary>
/// The colour the screen is darkened with when nothing darkens it.
/// </summary>
public class Darken
{
	public static readonly Color defaultColor = new Color(0f, 0f, 0f, 0f);
}
