using System;

/// <summary>
/// An inspector picker: the event name chosen in the scene.
/// </summary>
[Serializable]
public class EventPicker
{
	public string selected;
}
