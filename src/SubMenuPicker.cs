using System;

/// <summary>
/// An inspector picker: the sub-menu name chosen in the scene.
/// </summary>
[Serializable]
public class SubMenuPicker
{
	public string selected;
}
