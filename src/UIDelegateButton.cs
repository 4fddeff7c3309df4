using UnityEngine;

/// <summary>
/// Hands the press and the release of its object to the code that subscribed to them.
/// </summary>
public class UIDelegateButton : MonoBehaviour
{
	public delegate void ButtonHandler(UIDelegateButton button, object data);

	public event ButtonHandler Press;

	public event ButtonHandler Release;

	void OnPress(bool isPressed)
	{
		ButtonHandler handler = isPressed ? Press : Release;
		if (handler != null)
		{
			handler(this, null);
		}
	}
}
