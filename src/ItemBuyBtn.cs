/*
 * When OnClick runs, it passes this component's item type and index to each subscriber.
 */
using UnityEngine.UI;
using UnityEngine;





public class ItemBuyBtn : MonoBehaviour {

    public delegate void ItemClickHandler(int itemType,int itemIndex);

    public event ItemClickHandler OnBtnClick;

	void OnClick () {
        // Skips the call when nobody has subscribed.
        if (this.OnBtnClick != null) {
            this.OnBtnClick(this.itemType,this.itemIndex);
        }
	}

    public int itemType;
    public int itemIndex;
}
