using System;

/// <summary>
/// An inspector picker: the variable name chosen in the scene.
/// </summary>
[Serializable]
public class VarPicker
{
	public string selected;

	/// <summary>
	/// The variable that keeps the player's id for social-media support.
	/// </summary>
	public string mediaSupportPlayerIDVar = "mediaSupportPlayerIDVar";
}
