using System.Collections.Generic;
using Tasks;

/// <summary>
/// The game's states by name. Setting state disables the controller of the state left, enables the
/// one of the state entered and tells listeners through StateChangeEvent.CHANGE; the current
/// controller is updated each frame.
/// </summary>
public class StateManager : Singleton<StateManager>
{
	/// <summary>
	/// The state of collecting a round's rewards; each value is its own name.
	/// </summary>
	public const string COLLECTING = "COLLECTING";

	private Dictionary<string, BaseStateController> _controllers = new Dictionary<string, BaseStateController>();

	private string _state;

	public void RegisterState(string name, BaseStateController controller)
	{
		_controllers[name] = controller;
	}

	public string state
	{
		get { return _state; }
		set
		{
			string previous = _state;
			BaseStateController controller;
			if (previous != null && _controllers.TryGetValue(previous, out controller))
			{
				controller.Disable(value);
			}
			_state = value;
			NELogger.Log("State " + previous + " -> " + value);
			if (_controllers.TryGetValue(value, out controller))
			{
				controller.Enable(previous);
			}
			EventManager.Instance.DispatchEvent(new StateChangeEvent(StateChangeEvent.CHANGE, value));
		}
	}

	void Update()
	{
		BaseStateController controller;
		if (_state != null && _controllers.TryGetValue(_state, out controller))
		{
			controller.UpdateController();
		}
	}
}
