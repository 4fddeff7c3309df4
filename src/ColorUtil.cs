using UnityEngine;

/// <summary>
/// Colours from their hex form.
/// </summary>
public static class ColorUtil
{
	/// <summary>
	/// 0xRRGGBB, opaque.
	/// </summary>
	public static Color fromHex(int hex)
	{
		return new Color(((hex >> 16) & 0xff) / 255f, ((hex >> 8) & 0xff) / 255f, (hex & 0xff) / 255f, 1f);
	}
}
