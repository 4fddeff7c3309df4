/*
 * Shows the end-of-run dialog, which either ends the game or spends diamonds to continue it. Open
 * pauses the game, darkens the screen and hooks the three buttons. It then picks a continue view
 * or a purchase view by comparing the stored diamond count with the current continue cost. Close
 * unhooks the buttons, resumes and restores the darken color. Continuing adds energy, deducts the
 * cost, raises the next cost and logs the spend. Buying goes through PaymentService and, on
 * success, credits diamonds before continuing.
 */
using UnityEngine;
using Utility;
using Tasks;
using Common;
using Services;

public class EndGameDialog : Dialog {

    public GameObject msg1Container;
    public GameObject msg2Container;
    public UIDialogButton endGameBtn;
    public UIDialogButton continuedBtn;
    public UIDialogButton purchaseBtn;

    public UILabel purchaseLabel;
    public UILabel reminderLabel;
    public UILabel needLabel;
    public UILabel nicknameLabel;
	public UILabel diamondLabel;

    private const int REQUIRED_DIAMOND = 8;
    private const float REWARDED_ENERGY = 1500f;

    public override void Open() {
        OnSimulatePause();

        endGameBtn.OnClickEvent += OnEndGameBtnClicked;
        continuedBtn.OnClickEvent += OnContinuedGame;
        purchaseBtn.OnClickEvent += onPurchaseBtnClicked;

        Singleton<EventManager>.Instance.DispatchEvent(
            new GameEvent(GameEvent.DARKEN_ALPHA_CHANGED, new Color(0f, 0f, 0f, 0.8f)));

        int diamond = Singleton<VarManager>.Instance.GetVar<int>(VarConstants.DIAMOND_COUNT);
        int cost = Singleton<VarManager>.Instance.GetVar<int>(VarConstants.CONTINUED_GAME_COST);
        nicknameLabel.text = Singleton<SettingsManager>.Instance.nickname;
        // With too few diamonds the purchase button replaces the continue button, and the text
        // quotes REQUIRED_DIAMOND rather than the current cost.
        if (diamond < cost) {
            msg1Container.SetActive(false);
            msg2Container.SetActive(true);

            purchaseBtn.gameObject.SetActive(true);
            continuedBtn.gameObject.SetActive(false);

            purchaseLabel.text = Language.id.MSG4
                + REQUIRED_DIAMOND + Language.id.MSG5;
			diamondLabel.text = StringConstants.DIAMOND_PREFIX + REQUIRED_DIAMOND;
        } else {
            needLabel.text = StringConstants.DIAMOND_PREFIX + cost;
            reminderLabel.text = Language.id.MSG2
                + diamond + Language.id.MSG3;
        }
    }

    public override void Close() {
        endGameBtn.OnClickEvent -= OnEndGameBtnClicked;
        continuedBtn.OnClickEvent -= OnContinuedGame;
        purchaseBtn.OnClickEvent -= onPurchaseBtnClicked;

        OnSimulatePlay();

        Singleton<EventManager>.Instance.DispatchEvent(
            new GameEvent(GameEvent.DARKEN_ALPHA_CHANGED, Darken.defaultColor));
    }

    /// <summary>
    /// Ending the game spends no diamonds and leaves CONTINUED_GAME_COST unchanged.
    /// </summary>
    private void OnEndGameBtnClicked() {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER, null));
        Singleton<StateManager>.Instance.state = StateConstants.GAME_OVER;

        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    private void onPurchaseBtnClicked() {
        NELogger.Log("-***-[INFO]Start purchase of diamond to continue with StoreKit-***-");

        ShopItem2 item = Singleton<ItemMgr>.Instance.GetItemByItemName(Item.id.CONTINUE_DIAMOND);
        PaymentService.buyGoods(item.sItemName, PurchaseCallback, item);
    }

    /// <summary>
    /// Called back with the purchased item or with null, and the button is re-enabled either way.
    /// On success 8 diamonds are credited and OnContinuedGame deducts the cost right away, so with
    /// a cost of 2 the net gain is 6.
    /// </summary>
    private void PurchaseCallback(object item) {
        UIButton btn = purchaseBtn.GetComponent<UIButton>();
        if (!btn.isEnabled) {
            btn.isEnabled = true;
        }

        if (item != null) {
			Singleton<VarManager>.Instance.AddToVar<int>(VarConstants.DIAMOND_COUNT, 8);
			OnContinuedGame();
		}
    }

    /// <summary>
    /// The cost is read before GetNextCost raises it, so the deducted and logged amounts are the
    /// cost the dialog showed.
    /// </summary>
    private void OnContinuedGame() {
        Singleton<RewardStage>.Instance.AddEnergy(REWARDED_ENERGY, false);
        Singleton<StateManager>.Instance.state = StateConstants.CONTINUED_GAME;

        int cost = Singleton<VarManager>.Instance.GetVar<int>(VarConstants.CONTINUED_GAME_COST);
        Singleton<VarManager>.Instance.AddToVar<int>(VarConstants.DIAMOND_COUNT, cost*(-1));
        Singleton<VarManager>.Instance.SetVar<int>(VarConstants.CONTINUED_GAME_COST, GetNextCost(cost));

        Singleton<LogUtil>.Instance.SaveYuanbaoUseInfo(LogUtil.CONTINUED_RETRY, cost);
        Singleton<HttpBusiness>.Instance.PostYuanbaoUseInfo ();
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    /// <summary>
    /// The continue cost steps from 1 to 2 to 3. From 3, or from any other value, it becomes 65535.
    /// </summary>
    private int GetNextCost(int cost) {
        switch (cost) {
            case 1:
                return 2;
            case 2:
                return 3;
            default:
                return 65535;
        }
    }

    private void OnSimulatePause() {
        Singleton<GameManager>.Instance.paused = true;
    }

    private void OnSimulatePlay() {
        Singleton<GameManager>.Instance.paused = false;
    }
}
