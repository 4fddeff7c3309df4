/*
 * A button for a stackable perk. Releasing it uses the perk when available, and otherwise
 * dispatches USE_DEPLETED_MANA. Update dims the stack sprite to 0.5 while the perk is unavailable
 * and restores it when it returns. At game start the button hides itself during a tutorial unless
 * that tutorial enables undos.
 */
using UnityEngine;
using System.Collections;
using Social;
using Tasks;

public class UIStackablePerkButton : MonoBehaviour {
	
	const float INACTIVE_ALPHA = 0.5f;
	
	public Perk perk;
	public UIGrid boostButtonsGrid;
	
	UISprite _stackSprite;
	
	public VarPicker boostStackVarPicker = new VarPicker();
	
	bool _active = true;
	
	void Start () {
		Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, _StartGameEventListener);
		
		_stackSprite = ObjectFinder.FindChildByName(gameObject, "StackSprite").GetComponent<UISprite>();
	}
	
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, _StartGameEventListener);
		}
	}
	
	void _StartGameEventListener(EventData e) {
		gameObject.SetActive(!Singleton<TutorialsManager>.Instance.hasActiveTutorial || Singleton<TutorialsManager>.Instance.currentTutorial.undosEnabled);
	}
	
	void OnPress(bool isPressed) {
		if (!isPressed) {
			onClick();
		}
	}
	
	void Update() {
		// _active remembers the last alpha applied, so the sprite changes only when availability
		// flips. perk is read here without a null check, so it must be assigned.
		if (_active && !perk.available) {
			_active = false;
			_SetStackSpriteAlpha(INACTIVE_ALPHA);
		}
		if (!_active && perk.available) {
			_active = true;
			_SetStackSpriteAlpha(1);
		}
	}
	
	void _SetStackSpriteAlpha(float alpha) {
		_stackSprite.alpha = alpha;
	}
	
	void onClick() {
		if (perk != null) {
			if (perk.available) {
				perk.UsePerk();
			} else {
				Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.USE_DEPLETED_MANA, null));
			}
		}
	}
	
	void _hidePerkButton() {
		Hashtable targs = new Hashtable();
		targs.Add("time", 0.2f);
		targs.Add("islocal", true);
		targs.Add("x", 154);

		targs.Add("easetype", "easeInExpo");
		iTween.MoveTo(gameObject, targs);
	}
	
	/// <summary>
	/// Slides in to x 0 over 0.4 s with the given easing, then calls reactivateBoost.
	/// _hidePerkButton slides out to x 154 over 0.2 s.
	/// </summary>
	void _showPerkButton(string easeType) {
		Hashtable targs = new Hashtable();
		targs.Add("time", 0.4f);
		targs.Add("islocal", true);
		targs.Add("x", 0);
		targs.Add("easetype", easeType);
		targs.Add("oncomplete", "reactivateBoost");
		targs.Add("oncompletetarget", gameObject);
		iTween.MoveTo(gameObject, targs);
	}
	
	void reactivateBoost() {
		enabled = true;
	}
	
}
