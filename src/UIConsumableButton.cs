/*
 * A button for a consumable boost. A press spends one boost from the stack variable, buying one
 * with coins first when the stack is empty. It then dispatches eventName and slides the button
 * out. Start subscribes to state changes and to the coins and stack variables, finds the matching
 * ConsumableShopItem in the menu groups, and refreshes the button once. The variable listener
 * keeps the enabled state, alpha and label current. The state listener re-arms the button when the
 * game enters one of activeStates.
 */
using UnityEngine;
using System.Collections;
using Common;
using Social;
using Tasks;

public class UIConsumableButton : MonoBehaviour {
	
	const int INSUF_COINS_ANIM_CYCLES = 3;
	const float INSUF_COINS_ANIM_CYCLE_DURATION = 0.12f;
	const float BUTTON_ALPHA_UNSTACKED = 0.5f;
	
	public string eventName;
	
	public VarPicker boostStackVarPicker = new VarPicker();
	public StatePicker[] activeStates;
	public bool enableInsufficientCoins = false;
	
	bool _isActive = true;
	
	/// <summary>
	/// Set in Start by matching varName to the stack variable. The price checks in onClick and
	/// _VarChangeEventListener read it directly, so a matching item must exist in the menu groups.
	/// </summary>
	ConsumableShopItem _shopItem;
	GameObject _coinsLabel;
	UILabel _stackLabel;
	UIWidget[] _widgets;
	
	void Start() {
		Singleton<EventManager>.Instance.AddEventListener(StateChangeEvent.CHANGE, _StateChangeEventListener);
		Singleton<EventManager>.Instance.AddEventListener(VariableDefinitions.coins, _VarChangeEventListener);
		Singleton<EventManager>.Instance.AddEventListener(boostStackVarPicker.selected, _VarChangeEventListener);
		
		_coinsLabel = ObjectFinder.FindChildByName(gameObject, "CoinsLabel");
		_stackLabel = ObjectFinder.FindInChildrenByName<UILabel>(gameObject, "StackLabel");
		_widgets = GetComponentsInChildren<UIWidget>(true);
		
		// The inner break only leaves the item loop. The check after it stops the group loop, so
		// the first matching item found wins.
		foreach (MenuGroup group in Singleton<MenuManager>.Instance.menuGroups) {
			foreach (BaseEntry item in group.menuItems) {
				if (item is ConsumableShopItem) {
					ConsumableShopItem shopItem = (ConsumableShopItem)item;
					if (shopItem.varName == boostStackVarPicker.selected) {
						_shopItem = shopItem;
						break;
					}
				}
			}
			if (_shopItem != null) {
				break;
			}
		}
		
		// Called with null data to set the initial enabled state, alpha and label. The listener
		// never reads its argument.
		_VarChangeEventListener(null);
	}
	
	void OnDestroy() {
		if (Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener(StateChangeEvent.CHANGE, _StateChangeEventListener);
			Singleton<EventManager>.Instance.RemoveEventListener(boostStackVarPicker.selected, _VarChangeEventListener);
			Singleton<EventManager>.Instance.RemoveEventListener(VariableDefinitions.coins, _VarChangeEventListener);
		}
	}
	
	void OnPress(bool isPressed) {
		if (!isPressed) {
			onClick();
		}
	}
	
	void onClick() {
		if (_isActive) {
			// A boost already in the stack is used before any coins are spent. Buying happens only
			// when the stack is 0 and the price is affordable.
			if (Singleton<VarManager>.Instance.GetVar<int>(boostStackVarPicker.selected) > 0) {
				_UseBoost();
			} else if (_shopItem.GetPrice() <= Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.coins)) {
				_shopItem.Buy();
				_UseBoost();
			} else if (enableInsufficientCoins) {
				_ShowInsufficientCoinsIndicator();
			}
		}
	}
	
	void _UseBoost() {
		Singleton<VarManager>.Instance.AddToVar<int>(boostStackVarPicker.selected, -1);
		// Clearing _isActive makes later presses do nothing until a state change to one of
		// activeStates sets it again.
		_isActive = false;
		Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(eventName, null));
		_MoveOut();
	}
	
	void _MoveOut() {
		UIImageButton button = gameObject.GetComponent<UIImageButton>();
		button.isEnabled = false;
		StateChangeMovement.MoveExternal(gameObject, "gameover", false);
	}
	
	void _MoveIn() {
		if (_isActive) {
			enabled = true;
			UIImageButton button = gameObject.GetComponent<UIImageButton>();
			button.isEnabled = true;
		}
	}
	
	void _SetWidgetAlpha(float alpha) {
		foreach(UIWidget widget in _widgets) {
			widget.alpha = alpha;
		}
	}
	
	void _ShowInsufficientCoinsIndicator() {
		UIImageButton button = gameObject.GetComponent<UIImageButton>();
		button.isEnabled = false;
		NELogger.Log("Not enough coins for " + boostStackVarPicker.selected);
		Singleton<EventManager>.Instance.DispatchEvent(new PowerUpCastEvent(PowerUpCastEvent.NOT_ENOUGH_COINS, null, 0f));
		StartCoroutine(_BlinkButtonToIndicateInsufficientCoins(INSUF_COINS_ANIM_CYCLES));
	}
	
	/// <summary>
	/// Each step waits 0.12 s and then flips the widget alpha between 1 and 0.5. cycles only drops
	/// on a dimming step. With 3 cycles the steps go dim, bright, dim, bright, dim. The last step
	/// re-enables the button and restores alpha 1, about 0.6 s in all.
	/// </summary>
	IEnumerator _BlinkButtonToIndicateInsufficientCoins(int cycles) {
		yield return new WaitForSeconds(INSUF_COINS_ANIM_CYCLE_DURATION);
		
		bool dimTransition = false;
		if (_widgets.Length > 0) {
			if (_widgets[0].alpha == 1f) {
				dimTransition = true;
			}
		}
		
		// Toggle between stacked & unstacked button alpha during each cycle
		if (dimTransition) {
			_SetWidgetAlpha(BUTTON_ALPHA_UNSTACKED);
			cycles--;
		} else {
			_SetWidgetAlpha(1f);
		}
		
		// Repeat cycle or enable button
		if (cycles > 0) {
			// Each step starts a fresh coroutine with the remaining count rather than looping
			// inside this one.
			StartCoroutine(_BlinkButtonToIndicateInsufficientCoins(cycles));
		} else {
			UIImageButton button = gameObject.GetComponent<UIImageButton>();
			button.isEnabled = true;
			
			// end with stacked alpha
			_SetWidgetAlpha(1f);
		}
	}
	
	void _StateChangeEventListener(EventData e) {
		// The cast assumes every CHANGE event carries a StateChangeEvent.
		string stateName = (e as StateChangeEvent).stateName;
		foreach(StatePicker activeState in activeStates) {
			if (stateName == activeState.selected) {
				_isActive = true;
				_MoveIn();
				return;
			}
		}
		// Any other state only marks the button inactive. It is not moved; _MoveIn runs only on a
		// match.
		_isActive = false;
	}
	
	void _VarChangeEventListener(EventData e) {
		int boostStack = Singleton<VarManager>.Instance.GetVar<int>(boostStackVarPicker.selected);
		int cost = _shopItem.GetPrice();
		
		// Button is disabled if: no boosts in play, AND not enough currency to pay for new boost, AND Insufficient Coins are not enabled
		UIImageButton button = gameObject.GetComponent<UIImageButton>();
		// For example, with stack 0, cost 50, coins 30 and enableInsufficientCoins off, the button
		// is disabled and drawn at alpha 0.5.
		button.isEnabled = (boostStack > 0 || (cost <= Singleton<VarManager>.Instance.GetVar<int>(VariableDefinitions.coins)) || enableInsufficientCoins);
		_SetWidgetAlpha(button.isEnabled ? 1f : BUTTON_ALPHA_UNSTACKED);
		
		if (boostStack > 0) {
			// With boosts in stack the label shows the count, such as "x2", and the coin icon is
			// hidden. Otherwise it shows the price next to the coin icon.
			_stackLabel.text = "x" + boostStack.ToString();
			_coinsLabel.SetActive(false);
		} else {
			_stackLabel.text = cost.ToString();
			_coinsLabel.SetActive(true);
		}
	}
}
