using System;
using System.Collections.Generic;
using Items;
using Social;
using Tasks;

/// <summary>
/// The tutorials, in the order they were registered. The current tutorial is the first one whose
/// conditions are met; once started, it is done when the player places a brick: its flag variable
/// (its id) is set, so it does not come again.
/// </summary>
public class TutorialsManager : Singleton<TutorialsManager>
{
	private List<Tutorial> _tutorials = new List<Tutorial>();

	private Tutorial _currentTutorial;

	private bool _running;

	public event Action<TutorialsManager> OnTutorialComplete;

	public Tutorial currentTutorial
	{
		get { return _currentTutorial; }
	}

	public bool hasActiveTutorial
	{
		get { return _currentTutorial != null; }
	}

	public void RegisterTutorial(Tutorial tutorial)
	{
		_tutorials.Add(tutorial);
	}

	/// <summary>
	/// Keeps the current tutorial while its conditions still hold, unless reset asks for a fresh
	/// choice.
	/// </summary>
	public void UpdateCurrentTutorial(bool reset = false)
	{
		if (!reset && _currentTutorial != null && _currentTutorial.isCompleted)
		{
			return;
		}
		_currentTutorial = _tutorials.Find(tutorial => tutorial.isCompleted);
	}

	public void StartTutorials()
	{
		if (_currentTutorial == null || _running)
		{
			return;
		}
		_running = true;
		NELogger.Log("Tutorial " + _currentTutorial.id + " started");
		if (_currentTutorial.effects != null)
		{
			foreach (LevelEffect effect in _currentTutorial.effects)
			{
				effect.SetToTarget();
			}
		}
		EventManager.Instance.AddEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
	}

	public void StopTutorials()
	{
		_running = false;
		EventManager.Instance.RemoveEventListener(GameEvent.BRICK_PLACED, _HandleBrickPlaced);
	}

	private void _HandleBrickPlaced(EventData e)
	{
		Tutorial done = _currentTutorial;
		StopTutorials();
		NELogger.Log("Tutorial " + done.id + " done");
		VarManager.Instance.SetVar<bool>(done.id, true);
		UpdateCurrentTutorial(true);
		if (OnTutorialComplete != null)
		{
			OnTutorialComplete(this);
		}
	}
}
