/*
 * Turns the movement events of the StateChangeMovement components on the same GameObject into game
 * events on EventManager. It uses the event chosen for start and the event chosen for completion.
 * Start collects the components and subscribes to them, and OnDestroy unsubscribes.
 */
using UnityEngine;
using Tasks;

public class StateChangeMovementEventDispatcher : MonoBehaviour
{
    public string label;
    public EventPicker movementStartEvent;
    public EventPicker movementCompleteEvent;

    StateChangeMovement[] _movements;

    private void Start()
    {
        _movements = gameObject.GetComponents<StateChangeMovement>();

        if(_movements == null || _movements.Length == 0)
        {
            NELogger.LogWarning("Could not locate movements for StateChangeMovementEventDispatcher attached to "+gameObject.name+ " gameobject.");
            return;
        }

        // When a label is set, only the first component with that label is kept. If no component
        // matches, all components stay subscribed.
        if(!string.IsNullOrEmpty(label))
        {
            foreach(StateChangeMovement movement in _movements)
            {
                if(movement.label == label)
                {
                    _movements = new StateChangeMovement[]{movement};
                    break;
                }
            }
        }


        foreach(StateChangeMovement movement in _movements)
        {
            movement.movementStarted += _HandleMovementStarted;
            movement.movementComplete += _HandleMovementComplete;
        }
    }

    private void OnDestroy()
    {
        // _movements is null if Start never ran, and then there is nothing to unsubscribe.
        if(_movements != null)
        {
            foreach(StateChangeMovement movement in _movements)
            {
                movement.movementStarted -= _HandleMovementStarted;
                movement.movementComplete -= _HandleMovementComplete;
            }
        }
    }

    private void _HandleMovementStarted(StateChangeMovement movement)
    {
        // Nothing is dispatched when the picker is empty or set to GameEvent.NONE. The same rule
        // applies to the completion event.
        if(!string.IsNullOrEmpty(movementStartEvent.selected) && movementStartEvent.selected != GameEvent.NONE)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(movementStartEvent.selected));
        }
    }

    private void _HandleMovementComplete(StateChangeMovement movement)
    {
        if(!string.IsNullOrEmpty(movementCompleteEvent.selected) && movementCompleteEvent.selected != GameEvent.NONE)
        {
            Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(movementCompleteEvent.selected));
        }
    }
}
