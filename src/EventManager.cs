using System.Collections.Generic;
using Callbacks;
using Social;

/// <summary>
/// Named events: listeners are called in the order they were added, each once per dispatch.
/// </summary>
public class EventManager : Singleton<EventManager>
{
	public const string DIALOG_CLOSED = "DIALOG_CLOSED";

	private Dictionary<string, List<ItemHandler>> _listeners = new Dictionary<string, List<ItemHandler>>();

	public void AddEventListener(string type, ItemHandler listener)
	{
		List<ItemHandler> listeners;
		if (!_listeners.TryGetValue(type, out listeners))
		{
			listeners = new List<ItemHandler>();
			_listeners[type] = listeners;
		}
		listeners.Add(listener);
	}

	public void RemoveEventListener(string type, ItemHandler listener)
	{
		List<ItemHandler> listeners;
		if (_listeners.TryGetValue(type, out listeners))
		{
			listeners.Remove(listener);
		}
	}

	public bool HasEventListener(string type, ItemHandler listener)
	{
		List<ItemHandler> listeners;
		return _listeners.TryGetValue(type, out listeners) && listeners.Contains(listener);
	}

	public void DispatchEvent(EventData e)
	{
		List<ItemHandler> listeners;
		if (!_listeners.TryGetValue(e.type, out listeners))
		{
			return;
		}
		// A listener added while the event runs waits for the next dispatch; one removed is not called.
		foreach (ItemHandler listener in listeners.ToArray())
		{
			if (listeners.Contains(listener))
			{
				listener(e);
			}
		}
	}
}
