/*
 * Drives a single button that buys one consumable for coins, showing its name, price and how many
 * are in stock. Start looks up the ConsumableShopItem whose varName matches the picked var, then
 * listens to that var and to the coin count. A click buys when the cached coin check passes and
 * pops the stock label. Otherwise it disables the button, reports not enough coins and blinks an
 * error background before re-enabling the button. The stock handler also disables the button once
 * stock reaches the item's limit.
 */
using UnityEngine;
using System.Collections;
using Social;
using Tasks;

public class IndividualConsumableButton : MonoBehaviour {

	const int ERROR_BUTTON_BLINKS = 2;
	const float ERROR_BUTTON_ANIMATION_TIME = 0.12f;

	GameObject errorBackground;
	UILabel buttonLabelText;
	UILabel priceText;
	UILabel amountText;

	UIButtonDelegate[] buttonDelegates;
	ConsumableShopItem consumableItem;
	bool enoughCoins;

	public VarPicker consumableVarName = new VarPicker();

	Vector3 amoutOriginalScale;

	void Start(){
		errorBackground = ObjectFinder.FindChildByName (gameObject, "ErrorBackground");
		buttonLabelText = ObjectFinder.FindInChildrenByName<UILabel> (gameObject, "ItemName");
		priceText = ObjectFinder.FindInChildrenByName<UILabel> (gameObject, "CoinText");
		amountText = ObjectFinder.FindInChildrenByName<UILabel> (gameObject, "ItemAmountInStockText");

		amoutOriginalScale = amountText.gameObject.transform.localScale;

		// Falls back to a delegate added on this object when no child has one, so clicks still
		// arrive.
		buttonDelegates = gameObject.GetComponentsInChildren<UIButtonDelegate>();

		if(buttonDelegates.Length == 0){
			buttonDelegates = new UIButtonDelegate[]{gameObject.AddComponent<UIButtonDelegate>()};
		}

		ConsumableShopItem menuItem;

		// Takes the first matching item across all menu groups. The inner break only leaves the
		// inner loop, so the outer check is needed to stop the search.
		foreach (var menu in Singleton<MenuManager>.Instance.menuGroups) {
			foreach (var item in menu.menuItems) {
				if (item is ConsumableShopItem) {
					menuItem = item as ConsumableShopItem;
					if (menuItem.varName == consumableVarName.selected) {
						consumableItem = menuItem;
						break;
					}
				}
			}
			if (consumableItem != null) {
				break;
			}
		}

		foreach (var d in buttonDelegates) {
			d.OnClickEvent += _HandleItemButtonClick;
		}

		Singleton<EventManager>.Instance.AddEventListener (consumableVarName.selected, _HandleConsumableVarChange);
		Singleton<EventManager>.Instance.AddEventListener (PlayerProfileVars.COINS, _HandleCoinsChange);

		errorBackground.SetActive (false);

		buttonLabelText.text = Singleton<LanguageManager>.Instance.GetById (consumableItem.varName);
		priceText.text = consumableItem.GetPrice ().ToString ();

		// Both handlers run once so that enoughCoins and the stock text are set before any click.
		_HandleCoinsChange ();
		_HandleConsumableVarChange ();

	}
    
    void OnDestroy ()
	{
		if(Singleton<EventManager>.exists){
			Singleton<EventManager>.Instance.RemoveEventListener (PlayerProfileVars.COINS, _HandleCoinsChange);
			Singleton<EventManager>.Instance.RemoveEventListener (consumableVarName.selected, _HandleConsumableVarChange);
		}

		foreach (var d in buttonDelegates) {
			d.OnClickEvent -= _HandleItemButtonClick;	
		}
	}

    private void _NotEnoughCoins(){

		UIImageButton button = this.gameObject.GetComponent<UIImageButton>();
		button.isEnabled = false;
		NELogger.Log("Not enough coins for " + consumableItem.varName);

		Singleton<EventManager>.Instance.DispatchEvent (new PowerUpCastEvent (PowerUpCastEvent.NOT_ENOUGH_COINS, null, 0f));

		StartCoroutine(_PlayNotEnoughCoinsAnim(ERROR_BUTTON_BLINKS));

    }

	/// <summary>
	/// Each step waits 0.12 s and then toggles the background, counting down only when it hides it.
	/// Starting from 2 with the background hidden, the steps go show, hide (1), show, hide (0). The
	/// button is then re-enabled after four steps, about 0.48 s.
	/// </summary>
	IEnumerator _PlayNotEnoughCoinsAnim(int amount){

		yield return new WaitForSeconds (ERROR_BUTTON_ANIMATION_TIME);

		if (errorBackground.activeInHierarchy) {
			errorBackground.SetActive (false);
			amount--;
		} else {
			errorBackground.SetActive (true);
		}

		if (amount > 0) {
			StartCoroutine (_PlayNotEnoughCoinsAnim (amount));
		} else {
			UIImageButton button = this.gameObject.GetComponent<UIImageButton>();
			button.isEnabled = true;
		}
	}
 
    private void _PlayBuyConsumableAnim(){
		
		// Doubles the label's x and y scale, then tweens it back to the stored original scale over
		// 0.4 s.
		amountText.gameObject.transform.localScale = new Vector3 (amoutOriginalScale.x * 2.0f, amoutOriginalScale.y * 2.0f, amoutOriginalScale.z);

		iTween.ScaleTo (amountText.gameObject, amoutOriginalScale, 0.4f);
	}

	private void _HandleConsumableVarChange (EventData e = null)
	{
		int amount = Singleton<VarManager>.Instance.GetVar<int>(consumableVarName.selected);

		UIImageButton button = this.gameObject.GetComponent<UIImageButton>();

		// Below the limit, the label shows the count and the button is enabled. At or above it,
		// for example amount 3 with limit 3, the label shows the max text and the button is
		// disabled.
		if (amount < consumableItem.limit) {
			amountText.text =  Singleton<LanguageManager>.Instance.GetById ("SHOP_CONSUMABLE_IN_STOCK_AMOUNT") + amount.ToString();
			button.isEnabled = true;
		} else {
			amountText.text = Singleton<LanguageManager>.Instance.GetById ("SHOP_CONSUMABLE_IN_STOCK_MAX");
			button.isEnabled = false;
		}
	}

	private void _HandleCoinsChange (EventData e = null)
	{
		// The result is cached so a click only checks a flag. A price equal to the coin count
		// counts as enough.
		enoughCoins = consumableItem.GetPrice () <= Singleton<VarManager>.Instance.GetVar<int> (PlayerProfileVars.COINS);
	}

	private void _HandleItemButtonClick (EventData e){

		if (enoughCoins) {
			consumableItem.Buy ();
			_PlayBuyConsumableAnim ();
		} else {
			_NotEnoughCoins ();
		}
	}
}
