// Stand-in for NGUI's widgets: they hold their data (size, colour, text, sprite name) and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width { get; set; } = 100;

	public int height { get; set; } = 100;

	public Color color { get; set; } = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }
}

public class UILabel : UIWidget
{
	public string text { get; set; } = string.Empty;
}
