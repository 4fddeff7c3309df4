using Tasks;
using UnityEngine;

/// <summary>
/// A scene button that dispatches the GameEvent picked for it when clicked, e.g. START_WORLD on the
/// start button.
/// </summary>
public class UIEventButton : MonoBehaviour
{
	public EventPicker eventPicker = new EventPicker();

	void OnClick()
	{
		EventManager.Instance.DispatchEvent(new GameEvent(eventPicker.selected));
	}
}
