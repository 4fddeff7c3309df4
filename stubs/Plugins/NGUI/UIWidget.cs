// Stand-in for NGUI's widgets: they hold their data (size, colour, text, sprite name) and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width { get; set; } = 100;

	public int height { get; set; } = 100;

	public Color color { get; set; } = Color.white;

	public float alpha { get; set; } = 1f;

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public int depth { get; set; }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = string.Empty;

	/// <summary>The text as shown: nothing is drawn, so nothing is clipped.</summary>
	public string processedText { get { return text; } }

	/// <summary>The label's font; a blank one named Font unless the scene gives another.</summary>
	public Object ambigiousFont { get; set; } = new Object { name = "Font" };

	public int fontSize { get; set; } = 20;

	public enum Overflow { ResizeFreely }

	public enum Effect { Outline }

	public Overflow overflowMethod { get; set; }

	public Effect effectStyle { get; set; }

	public Vector2 effectDistance { get; set; }

	public Color effectColor { get; set; }

	public Color gradientTop { get; set; }

	public Color gradientBottom { get; set; }
}
