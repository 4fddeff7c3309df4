/*
 * Links game shop items to native store products. Awake builds a map from Item ids to Product ids,
 * and Start asks StoreKitBridge for product data for LITTLE_COIN. purchaseProduct looks up the
 * product for a ShopItem2 and hands it to StoreKitBridge. The StoreKit-named handlers take string
 * results: a completed purchase is mapped back from product id to item and given to
 * OnPurchaseCallback, and failure or cancellation passes null. The remaining handlers only log.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Services;

namespace Assets.Scripts.Dialog.Dialogue
{
    internal class StoreKitManager : MonoBehaviour
    {
        private const string WRONG_RETURN_ITEM_NAME = "ItemDoubleCoin";

        public delegate void PurchaseCallback(ShopItem2 item);
        public event PurchaseCallback OnPurchaseCallback;

        /// <summary>
        /// Keys are Item ids and values are Product ids. The purchase handler searches the values
        /// one by one to go from a product back to its item, so each product id should appear only
        /// once.
        /// </summary>
        private Dictionary<string, string> itemNameMap;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each Item id may be listed only once.
        /// </summary>
        void Awake() {
            itemNameMap = new Dictionary<string, string>();
            itemNameMap.Add(Item.id.LITTLE_COIN, Product.id.LITTLE_COIN);
            itemNameMap.Add(Item.id.BIG_COIN, Product.id.BIG_COIN);
            itemNameMap.Add(Item.id.BRICK_DASH, Product.id.BRICK_BASH);
            itemNameMap.Add(Item.id.MORE_ENERGY, Product.id.MORE_ENERGY);
            itemNameMap.Add(Item.id.MORE_SCORE, Product.id.MORE_SCORE);
            itemNameMap.Add(Item.id.YUAN_BAO, Product.id.YUAN_BOA);
            itemNameMap.Add(Item.id.DIAMOND, Product.id.DIAMOND);
            itemNameMap.Add(Item.id.CONTINUE_DIAMOND, Product.id.CONTINUE_DIAMOND);
            itemNameMap.Add(Item.id.DOUBLE_COIN, Product.id.DOUBLE_COIN);
            itemNameMap.Add(Item.id.GIFT_PACK, Product.id.GIFT_PACK);
        }

        void Start() {
            StoreKitBridge.requestProductData(Item.id.LITTLE_COIN);
        }

        /// <summary>
        /// Payment availability is checked first, so when payments are off ERROR1 is reported even
        /// for an unmapped item. HINT27 is reported only when payments work but the item has no
        /// mapping. Subscribers see both failures as a null item.
        /// </summary>
        public void purchaseProduct(ShopItem2 item) {
            if (StoreKitBridge.canMakePayments() && itemNameMap.ContainsKey(item.sItemName)) {
                StoreKitBridge.purchaseProduct(itemNameMap[item.sItemName], 1);
            } else if (!StoreKitBridge.canMakePayments()) {
                StoreKitDidFailWithErrorEvent(Language.id.ERROR1);
            } else if (!itemNameMap.ContainsKey(item.sItemName)) {
                StoreKitDidFailWithErrorEvent(Language.id.HINT27);
            }
        }

        private void StoreKitDidPurchaseEvent(string ccstrReceipt) {
            // Only the text before the first '|' is used as the product id: a receipt "p|x|y"
            // yields "p", and a receipt with no '|' is used whole.
            string[] strItemName = ccstrReceipt.Split(new char[] { '|', '|', '|' });
            string strItmName = strItemName[0];
            NELogger.Log("one to one? strItemName==");
            // The first entry whose product id matches gives the Item id, which ItemMgr turns into
            // the ShopItem2 sent to subscribers. An id with no match notifies no one.
            foreach (KeyValuePair<string, string> entry in itemNameMap) {
                if (entry.Value.Equals(strItmName)) {
                    if (OnPurchaseCallback != null) {
                        OnPurchaseCallback(Singleton<ItemMgr>.Instance.GetItemByItemName(entry.Key));
                        break;
                    }
                }
            }
        }

        private void StoreKitDidFailWithErrorEvent(string errorCode) {
            NELogger.Log("--StoreKitDidFailWithErrorEvent--" + errorCode);
            if (OnPurchaseCallback != null) {
                OnPurchaseCallback(null);
            }
        }

        private void StoreKitDidCancelEvent(string arg) {
            NELogger.Log("--StoreKitDidCancelEvent--" + arg);
            if (OnPurchaseCallback != null) {
                OnPurchaseCallback(null);
            }
        }

        private void StoreKitDidGetProductEvent(string itemString) {
            NELogger.Log("StoreKitDidGetProductEvent : " + itemString);
        }

        private void StoreKitDidRestoreEvent(string ccstrReceipt) {
            NELogger.Log("--StoreKitDidRestoreEvent--" + ccstrReceipt);
        }

        private void StoreKitDidFailEvent(string errorCode) {
            NELogger.Log("--StoreKitDidFailEvent--" + errorCode);
        }

        private void StoreKitProductRequestFailedEvent(string arg) {
            NELogger.Log("--StoreKitProductRequestFailedEvent--" + arg);
        }

        private void StoreKitRestoreCompletedEvent(string arg) {
            NELogger.Log("--StoreKitRestoreCompletedEvent--" + arg);
        }

        private void StoreKitRestoreFailedEvent(string arg) {
            NELogger.Log("--StoreKitRestoreFailedEvent--" + arg);
        }
    }
}
