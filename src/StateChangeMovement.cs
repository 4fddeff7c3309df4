/*
 * Moves its GameObject to targetPos in local space whenever the game state matches one of the
 * configured states. States in states use an iTween tween, and states in instantStates snap at
 * once. Several of these components can sit on one object. Starting a move clears the others'
 * moving flag and stops every tween on the object, so only one move runs at a time. Tween start
 * and completion reach this component through iTween callbacks, and are re-raised as
 * movementStarted and movementComplete. Some labels also hide on checkpoint events.
 */
using System;
using System.Collections;
using UnityEngine;
using Tasks;

public class StateChangeMovement : MonoBehaviour
{
    /// <summary>
    /// The label is used to pick a component through MoveExternal and
    /// StateChangeMovementEventDispatcher. The values "costume-hat" and "mysteryMeter" also choose
    /// which checkpoint event is watched.
    /// </summary>
    public string label;
    public StatePicker[] states;
    public StatePicker[] instantStates;

    public Vector2 targetPos = new Vector2();
    public iTween.EaseType ease = iTween.EaseType.easeOutExpo;

    public float time;
    public float delay;
    public bool hideWhenCheckPointReached = false;
    public bool hideWhenRewarding = false;

    /// <summary>
    /// Set while a move is running, and used to ignore new move requests. It is cleared when the
    /// move completes or when HostileTakeOver is called.
    /// </summary>
    private bool _moving = false;

    private event Action<StateChangeMovement> _movementStarted;
    public event Action<StateChangeMovement> movementStarted
    {
        add
        {
            _movementStarted += value;
        }
        remove
        {
            _movementStarted -= value;
        }
    }

    private event Action<StateChangeMovement> _movementComplete;
    public event Action<StateChangeMovement> movementComplete
    {
        add
        {
            _movementComplete += value;
        }
        remove
        {
            _movementComplete -= value;
        }
    }

    public bool atTargetPos
    {
        get
        {
            // Compares x and y exactly and ignores z. A tween that stops even slightly off the
            // target counts as not there.
            return gameObject.transform.localPosition.x == targetPos.x && 
                   gameObject.transform.localPosition.y == targetPos.y;
        }
    }

    private void Start ()
    {
        Singleton<EventManager>.Instance.AddEventListener(StateChangeEvent.CHANGE, _HandleStateChange);

        // Applies the current state at once, so the object starts in the right position without
        // waiting for a change event.
        _MoveForState(Singleton<StateManager>.Instance.state);

        if(hideWhenCheckPointReached)
        {
            if(label == "costume-hat")
            {
                Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleHatLabelAndArrowHide);
            }
            else if(label == "mysteryMeter")
            {
                Singleton<EventManager>.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, _HandleHatLabelAndArrowHide);
            }
        }
    }

    private void OnDestroy()
    {
        iTween.Stop(gameObject);

        if(Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(StateChangeEvent.CHANGE, _HandleStateChange);

            if(hideWhenCheckPointReached)
            {
                if(Singleton<EventManager>.exists)
                {
                    if(label == "costume-hat")
                    {
                        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_SOLIDIFIED, _HandleHatLabelAndArrowHide);
                    }
                    else if(label == "mysteryMeter")
                    {
                        Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, _HandleHatLabelAndArrowHide);
                    }
                }
            }
        }
    }

    private void _HandleStateChange(Social.EventData eventObject)
    {
        string state = (eventObject as StateChangeEvent).stateName;
        _MoveForState(state);
    }

    private void _HandleHatLabelAndArrowHide(Social.EventData eventObject)
    {
        if(hideWhenCheckPointReached)
        {
            // The hide is skipped while rewarding, but only if hideWhenRewarding is set. A
            // costume-hat is also kept in place during the COLLECTING state.
            if(Singleton<RewardStage>.Instance.rewarding && hideWhenRewarding)
            {
                return;
            }

            if(label == "costume-hat" && Singleton<StateManager>.Instance.state == StateManager.COLLECTING)
            {
                return;
            }
            
            _Move(false);
        }
    }

    protected virtual void _MoveForState(string state)
    {  
        // states are checked before instantStates, and the first match wins. A state found in both
        // lists therefore gets a tween. A state in neither list leaves the object where it is.
        foreach(StatePicker statePicker in states)
        {
            if(state == statePicker.selected)
            {
                Move(false);
                return;
            }
        }

        foreach(StatePicker statePicker in instantStates)
        {
            if(state == statePicker.selected)
            {
                Move(true);
                return;
            }
        }
    }

    public virtual void Move(bool instant = false)
    {
        _Move(instant);
    }

    private void _Move(bool instant)
    {
        // A request that arrives while a move is running is dropped, not queued.
        if(_moving)
        {
            return;
        }

        StateChangeMovement[] changeMovements = gameObject.GetComponents<StateChangeMovement>();
        for(int i = 0, l = changeMovements.Length; i < l; i++)
        {
            if(changeMovements[i] != this)
            {
                // iTween.Stop below cancels tweens that sibling components started on this object.
                // Their moving flag is cleared here so they are not left stuck as moving.
                changeMovements[i].HostileTakeOver();
            }
        }

        iTween.Stop(gameObject);
        _moving = true;

        if(instant)
        {
            // An instant move keeps the current z. It reports completion straight away, and
            // movementStarted is never raised.
            gameObject.transform.localPosition = new Vector3(targetPos.x, targetPos.y, gameObject.transform.localPosition.z);
            _HandleTweenComplete(this);
        }
        else
        {
            if(atTargetPos)
            {
                // Already at the target: the move completes without a tween, so movementStarted is
                // not raised.
                _HandleTweenComplete(this);
                return;
            }

            Hashtable tweenParams = new Hashtable();
            tweenParams.Add("time", time);
            tweenParams.Add("delay", delay);
            tweenParams.Add("islocal", true);

            if(delay == 0)
            {
                tweenParams.Add("oncompleteonstart", true);
            }

            tweenParams.Add("x", targetPos.x);
            tweenParams.Add("y", targetPos.y);
            tweenParams.Add("easetype", ease);
            tweenParams.Add("oncomplete", "_HandleTweenComplete");
            tweenParams.Add("oncompletetarget", gameObject);
            // iTween delivers the callbacks by message to the GameObject, so every
            // StateChangeMovement on it receives them. Passing this lets each handler ignore
            // callbacks that belong to a sibling.
            tweenParams.Add("oncompleteparams", this);
            tweenParams.Add("onstart", "_HandleTweenStarted");
            tweenParams.Add("onstarttarget", gameObject);
            tweenParams.Add("onstartparams", this);
            iTween.MoveTo(gameObject, tweenParams);
        }
    }

    private void _HandleTweenStarted(StateChangeMovement tweenElement)
    {
        if(tweenElement != this)
        {
            return;
        }

        if(_movementStarted != null)
        {
            _movementStarted(this);
        }
    }

    private void _HandleTweenComplete(StateChangeMovement tweenElement)
    {
        if(tweenElement != this)
        {
            return;
        }

        _moving = false;

        if(_movementComplete != null)
        {
            _movementComplete(this);
        }
    }

    public void HostileTakeOver()
    {
        // Clears the flag without stopping anything. It is called by a sibling that is taking over
        // the object.
        _moving = false;
    }

    public static void MoveExternal(GameObject gameObject, string label, bool instant = false)
    {
        StateChangeMovement[] changeMovements = gameObject.GetComponents<StateChangeMovement>();

        foreach(StateChangeMovement movement in changeMovements)
        {
            // Only the first component whose label matches is moved. State lists are bypassed, but
            // the moving guard still applies.
            if(movement.label == label)
            {
                movement._Move(instant);
                break;
            }
        }
    }
}
