/*
 * Shows the stored nickname with an agreement toggle and records whether the player accepted.
 * Submit stores AGREE_WITH_USER_PAYMENT_AGREEMENT as true and close stores it as false, and both
 * then ask for the dialog to close.
 */
using UnityEngine;
using Language;
using Utility;
using Tasks;

public class NicknameInputDialog : Dialog {
    public UILabel nickLabel;
    public UIDialogButton submitBtn;
    public UIEventToggle scoreToggle;
    public UIDialogButton closeBtn;

    //UIInput.Validation 自定义验证
    private char OnValidate(string text, int charIndex, char addedChar) {
        // Chinese
        if (addedChar >= 0x4E00 && addedChar <= 0x9FA5) {
            return addedChar;
        }
        //是字母
        if (addedChar >= 'A' && addedChar <= 'Z') {
            return addedChar;
        }
        if (addedChar >= 'a' && addedChar <= 'z') {
            return addedChar;
        }
        //是数字
        if (addedChar >= '0' && addedChar <= '9') {
            return addedChar;
        }
        //是 - _ 或者 ‘ ’
        if (addedChar == '-' || addedChar == '_' || addedChar == ' ') {
            return addedChar;
        }
        // Any character outside the accepted ranges maps to '\0', and UIInput treats that as
        // rejecting the character.
        return '\0';
    }

    public override void Open() {
        submitBtn.OnClickEvent += onSubmitHandler;
        scoreToggle.OnToggleEvent += onAgreementCheckBoxChangeHandler;
        // The dialog opens with the toggle checked. After that, submit is enabled only while the
        // toggle stays checked.
        scoreToggle.GetComponent<UIToggle>().value = true;
        closeBtn.OnClickEvent += onCloseHandler;
        nickLabel.text = Singleton<SettingsManager>.Instance.nickname;
    }

    public override void Close() {
        submitBtn.OnClickEvent -= onSubmitHandler;
        scoreToggle.OnToggleEvent -= onAgreementCheckBoxChangeHandler;
        closeBtn.OnClickEvent -= onCloseHandler;
    }

    private void onAgreementCheckBoxChangeHandler(bool isChecked) {
        NELogger.Log("user agreement checkbox status changed");
        submitBtn.GetComponent<UIButton>().isEnabled = isChecked;
    }

    private void onSubmitHandler() {
        Singleton<VarManager>.Instance.SetVar<bool>(VarConstants.AGREE_WITH_USER_PAYMENT_AGREEMENT, true);
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }

    private void onCloseHandler() {
        Singleton<VarManager>.Instance.SetVar<bool>(VarConstants.AGREE_WITH_USER_PAYMENT_AGREEMENT, false);
        Singleton<EventManager>.Instance.DispatchEvent(
            new NamedEvent(EventManager.DIALOG_CLOSED, null));
    }
}
