/*
 * When OnClick runs, it notifies subscribers without arguments.
 */
using UnityEngine.UI;
using UnityEngine;





public class ShopBtn : MonoBehaviour {

    public delegate void ShopClickHandler();

    public event ShopClickHandler OnBtnClick;

	void OnClick () {
        // With no subscribers, nothing happens.
        if (this.OnBtnClick != null) {
            this.OnBtnClick();
        }
	}
}
