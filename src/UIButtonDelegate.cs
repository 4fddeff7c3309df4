using Callbacks;
using Social;
using UnityEngine;

/// <summary>
/// Hands a click on its object to the code that subscribed to OnClickEvent; the event's data is this
/// button.
/// </summary>
public class UIButtonDelegate : MonoBehaviour
{
	public event ItemHandler OnClickEvent;

	/// <summary>
	/// Set by the code that adds it; a tap here lands on the button's own object.
	/// </summary>
	public bool includeChildren;

	void OnClick()
	{
		if (OnClickEvent != null)
		{
			OnClickEvent(new EventData(name, this));
		}
	}
}
