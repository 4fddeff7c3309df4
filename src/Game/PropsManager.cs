/*
 * Shows the power-up items as a vertical stack at the start of a player's first gameplay and
 * slides them away on game events. When the state changes to GAME, with a game type other than
 * TASK and a play count of 0, _TweenIn records each prop whose count is positive and moves only
 * those in. These props are stacked 100 units apart with no gaps for hidden ones. The end of the
 * game, a roof spawn, a checkpoint, a reward stage or a termination stage sends the recorded props
 * back out. The _started latch is reset on every START_GAME. ShowPropsForTutorial runs the same
 * show step without these checks. ItemUsedEvent supplies event type names for item use.
 */
using System.Collections.Generic;
using UnityEngine;

using Game;
using Social;
using Tasks;

namespace Game {
	public class ItemUsedEvent : EventData {
		public const string MORE_SCORE_USED = "MORE_SCORE_USED";
		public const string ENERGY_POTION_USED = "ENERGY_POTION_USED";
		public ItemUsedEvent (string type, System.Object data = null) : base (type, data) {}
	}
}

public class PropsManager : Singleton<PropsManager> {
	/// <summary>
	/// Vertical spacing of the visible props: the first sits at y 0, the second at -100 and the
	/// third at -200.
	/// </summary>
	private const float pixelsPerProp = -100f;
	
	/// <summary>
	/// Latch that lets _HandleStateChange show the props at most once between START_GAME events.
	/// </summary>
	private bool _started;
	
	private GameObject _props;
	private List<Props> _propItems = new List<Props>();
	/// <summary>
	/// Indices into _propItems of the props found visible by the last _TweenIn; _TweenOut moves
	/// only these.
	/// </summary>
	private List<int> _visibleProps = new List<int>();
	
	public PropsManager () {}
	
	private void Start () {
		EventManager.Instance.AddEventListener(GameEvent.START_GAME, this._Init);
		EventManager.Instance.AddEventListener(StateChangeEvent.CHANGE, this._HandleStateChange);
		EventManager.Instance.AddEventListener(GameEvent.ROOF_SPAWNED, this._TweenOut);
		EventManager.Instance.AddEventListener(GameEvent.END_GAME, this._TweenOut);
		EventManager.Instance.AddEventListener(GameEvent.CHECKPOINT_REACHED, this._TweenOut);
		EventManager.Instance.AddEventListener(GameEvent.REWARD_STAGE_ENTER, this._TweenOut);
		EventManager.Instance.AddEventListener(GameEvent.TERMINATION_STAGE_ENTER, this._TweenOut);
		this._props = SceneManager.Instance.GetObject (GameObjects.POWERUPS);
		// The prop list is collected once here, so props added under the container later are never
		// shown or hidden.
		this._props.transform.GetComponentsInChildren<Props>(this._propItems);
	}
	
	private void _ClearProps() {
		this._visibleProps.Clear ();
	}

	private void OnDestroy ()
	{
		if (EventManager.exists) {
			EventManager.Instance.RemoveEventListener(GameEvent.START_GAME, this._Init);
			EventManager.Instance.RemoveEventListener(StateChangeEvent.CHANGE, this._HandleStateChange);
			EventManager.Instance.RemoveEventListener(GameEvent.END_GAME, this._TweenOut);
			EventManager.Instance.RemoveEventListener(GameEvent.ROOF_SPAWNED, this._TweenOut);
			EventManager.Instance.RemoveEventListener(GameEvent.CHECKPOINT_REACHED, this._TweenOut);
			EventManager.Instance.RemoveEventListener(GameEvent.REWARD_STAGE_ENTER, this._TweenOut);
			EventManager.Instance.RemoveEventListener(GameEvent.TERMINATION_STAGE_ENTER, this._TweenOut);
		}
	}

	private void _Init (EventData msg)
	{
		this._started = false;
	}

	public void ShowPropsForTutorial() {
		this._TweenIn ();
	}
	
	private void _HandleStateChange (EventData msg) {
		if (this._started) {
			return;
		}

		if (GameManager.Instance.gameType == GameMode.TASK) {
			return;
		}
		
		string state = (msg as StateChangeEvent).stateName;
		// Shows props only on entering GAME while the stored play count is still 0.
		if (state != DuckJumpState.GAME || VarManager.Instance.GetVar<int>(VariableName.GAME_PLAY_COUNT) > 0) {
			return;
		}
		
		this._started = true;
		this._TweenIn();
	}
	
	private void _TweenIn () {
		this._ClearProps ();

		for (int i = 0; i < this._propItems.Count; ++i) {
			// Every prop is reset to the local origin before counting, so props that are not
			// visible stay there.
			this._propItems[i].transform.localPosition = Vector3.zero;

			// An item is visible only when UpdateCount returns more than 0.
			int count = this._propItems[i].UpdateCount();

			if (count > 0) {
				this._visibleProps.Add(i);
			}
		}

		for (int i = 0; i < this._visibleProps.Count; ++i) {
			// Slots follow the position in _visibleProps and not in _propItems: if props 0 and 2
			// are visible, prop 0 goes to y 0 and prop 2 to y -100.
			NETools.SetTranPosY(this._propItems[this._visibleProps[i]].transform, PropsManager.pixelsPerProp*i);
			this._propItems[this._visibleProps[i]].MoveIn();
		}
	}

	private void _TweenOut() {
		for (int i = 0; i < this._visibleProps.Count; ++i) {
			// Each prop is put back into its stacked slot before MoveOut. The list is not cleared,
			// so every later hide event calls MoveOut on the same props again.
			NETools.SetTranPosY(this._propItems[this._visibleProps[i]].transform, PropsManager.pixelsPerProp*i);
			this._propItems[this._visibleProps[i]].MoveOut();
		}
	}
	
	private void _TweenOut(EventData msg) {
		this._TweenOut();
	}
}
