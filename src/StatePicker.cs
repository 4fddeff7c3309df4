using System;

/// <summary>
/// An inspector picker: the state name chosen in the scene.
/// </summary>
[Serializable]
public class StatePicker
{
	public string selected;
}
