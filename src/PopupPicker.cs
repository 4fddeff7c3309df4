using System;

/// <summary>
/// An inspector picker: the popup id chosen in the scene.
/// </summary>
[Serializable]
public class PopupPicker
{
	public string selected;
}
