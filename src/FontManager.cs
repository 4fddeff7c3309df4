using UnityEngine;

/// <summary>
/// Gives a label the font the selected language needs. No language here brings a replacement, so a
/// label keeps its original font and size.
/// </summary>
public class FontManager : Singleton<FontManager>
{
	public void GetReplacementFont(UILabel label, Object originalFont, int originalFontSize)
	{
		label.ambigiousFont = originalFont;
		label.fontSize = originalFontSize;
	}
}
