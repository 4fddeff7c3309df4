/*
 * Lets the player redeem a gift code. Open hides the reward panel, sets the prompt texts and hooks
 * the buttons. Submitting checks the input locally and, if it passes, sends it through
 * HttpBusiness with GiftCodeResponseHandler as the callback. A successful result fills the reward
 * labels and swaps the form for the reward panel, and any other result shows a short-lived notice.
 */
using UnityEngine;
using Utility;
using Tasks;
using Common;
using Callbacks;

public class GiftExchangeDialog : Dialog {

    public UIDialogButton closeBtn;
    public UIDialogButton submitBtn;
    public UIInput codeInput;
    public GameObject bonusContainer;

    public UILabel msg1Label;
    public UILabel msg2Label;

    public UILabel coinLabel;
    public UILabel diamondLabel;
    public UILabel bashLabel;
    public UILabel scoreLabel;
    public UILabel energyLabel;


    /// <summary>
    /// Prompt texts shown while a code is being entered; the rwdLabelIds texts replace them after a
    /// successful redemption.
    /// </summary>
    private readonly string[] labelIds = new string[] {
        Language.id.HINT44,
        Language.id.HINT45
    };

    private readonly string[] rwdLabelIds = new string[] {
        Language.id.HINT49,
        Language.id.HINT50
    };

    private const int CODE_LEN = 8;

    private string GetLocalizedLanguage(string languageId) {
        return Singleton<LanguageManager>.Instance.GetById(languageId);
    }

    public override void Open() {
		bonusContainer.SetActive (false);
        msg1Label.text = Singleton<LanguageManager>.Instance.GetById(labelIds[0]);
        msg2Label.text = Singleton<LanguageManager>.Instance.GetById(labelIds[1]);
        closeBtn.OnClickEvent += OnCloseBtnClicked;
        submitBtn.OnClickEvent += OnSubmitBtnClicked;
    }

    public override void Close() {
        closeBtn.OnClickEvent -= OnCloseBtnClicked;
        submitBtn.OnClickEvent -= OnSubmitBtnClicked;
    }

    private void OnCloseBtnClicked() {
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    /// <summary>
    /// Local checks come before any request: empty input gives HINT48, and fewer than CODE_LEN (8)
    /// characters gives HINT46. Codes of 8 or more characters are sent as typed.
    /// </summary>
    private void OnSubmitBtnClicked() {
        string code = codeInput.value;
        if (string.IsNullOrEmpty(codeInput.value)) {
            ShowNotice(Language.id.HINT48);
        } else if (code.Length < CODE_LEN) {
            ShowNotice(Language.id.HINT46);
        } else {
            NELogger.Log(Language.id.HINT51 + codeInput.value);
            Singleton<HttpBusiness>.Instance.HttpSendAndroidGiftRoutine(
                code, new ResultHandler(GiftCodeResponseHandler));
        }
    }

    /// <summary>
    /// Any result other than OK or NETWORK_ERROR falls through to the HINT47 notice.
    /// </summary>
    private void GiftCodeResponseHandler(RedeemResult result, GiftRewards rewards) {
		if (result == RedeemResult.OK) {
			msg1Label.text = 
				Singleton<LanguageManager>.Instance.GetById(rwdLabelIds[0]);
			msg2Label.text =
				Singleton<LanguageManager>.Instance.GetById(rwdLabelIds[1]);
			coinLabel.text = rewards.coin.ToString();
			diamondLabel.text = rewards.diamond.ToString();
			bashLabel.text = rewards.brick_dash.ToString();
			scoreLabel.text = rewards.more_score.ToString();
			energyLabel.text = rewards.more_energy.ToString();
			SetBonusVisibility(rewards);
		} else if (result == RedeemResult.NETWORK_ERROR) {
			ShowNotice(Language.id.HINT54);
		} else {
			ShowNotice(Language.id.HINT47);
        }
    }

    /// <summary>
    /// Spawns a notice panel under the OTHERS scene object that lives for 2 seconds and shows the
    /// localized text for languageId.
    /// </summary>
    private void ShowNotice(string languageId) {
        GameObject instance = 
            Singleton<ResourceManager>.Instance.InstantiateByName(
                ResourceConstants.NOTICE_PANEL,
                Vector3.zero,
                Singleton<SceneManager>.Instance.GetObject(Scene.OTHERS));

        GradientNumberPanel panel = instance.GetComponent<GradientNumberPanel>();
        panel.liveTime = 2f;
        panel.numberLabel.text = GetLocalizedLanguage(languageId);
    }

    /// <summary>
    /// After a redemption the input and submit button are hidden, so the form cannot be sent again,
    /// and the close button moves to x = 0.
    /// </summary>
    private void SetBonusVisibility(GiftRewards rewards) {
        if (!bonusContainer.activeSelf) {
            bonusContainer.SetActive(true);
        }
        
        submitBtn.gameObject.SetActive(false);
        codeInput.gameObject.SetActive(false);

        NETools.SetTranPosX(closeBtn.transform, 0f);
    }
}
