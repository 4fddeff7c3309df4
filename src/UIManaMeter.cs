/*
 * Passes the current mana to a child ManaMeterController whenever mana or manaLimit changes. At
 * game start it shows the meter only if no tutorial is active or the current tutorial enables
 * mana. Any increase in either variable also announces the meter as a power-up trail target.
 */
using UnityEngine;
using Social;
using Tasks;

public class UIManaMeter : MonoBehaviour {

	ManaMeterController _meterController;
	
	void Start () {
		_meterController = GetComponentInChildren<ManaMeterController>();
		
		Singleton<EventManager>.Instance.AddEventListener(VariableDefinitions.mana, _VarsChangeEventListener);
		Singleton<EventManager>.Instance.AddEventListener(VariableDefinitions.manaLimit, _VarsChangeEventListener);
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _StartGameEventListener);
	}
	
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(VariableDefinitions.mana, _VarsChangeEventListener);
			Singleton<EventManager>.Instance.RemoveEventListener(VariableDefinitions.manaLimit, _VarsChangeEventListener);
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _StartGameEventListener);
		}
	}
	
	void _StartGameEventListener(EventData e) {
		gameObject.SetActive(!Singleton<TutorialsManager>.Instance.hasActiveTutorial || Singleton<TutorialsManager>.Instance.currentTutorial.manaEnabled);
	}
	
	void _VarsChangeEventListener(EventData e) {
		// Each event is expected to carry a VarEntry<int> inside ValueEventData<int>. A rise in
		// manaLimit announces the trail target just as a rise in mana does.
		ValueEventData<int> orgEvent = e as ValueEventData<int>;
		VarEntry<int> eventVar = orgEvent.data as VarEntry<int>;
		if (eventVar.previousVal < eventVar.val) {
			Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.POWERUP_TRAIL_TARGET_CREATED, gameObject));
		}
		// Always sends the current mana from VarManager, even when the event was a manaLimit
		// change.
		_meterController.SetMana(Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.mana));
	}
}
