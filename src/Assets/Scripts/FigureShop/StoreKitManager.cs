/*
 * Bridges the figure shop to App Store purchases through StoreKitBridge. Awake maps shop item
 * names to store SKUs. purchaseProduct checks that payments are possible and that the item is
 * mapped, caches the item, disables the shop's money-priced buttons and starts a one-unit
 * purchase. The result callbacks then re-enable those buttons and report success or failure to the
 * FigureShopPanel found in the parent hierarchy, with m_ItemCached carrying the pending item from
 * the request to its outcome.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;
using Services;

namespace Assets.Scripts.FigureShop
{
    public class StoreKitManager : MonoBehaviour
    {
        #region "member variables"
        
        const string c_PurchaseStatusFileName = "com.zenvalor.mtxy.301";
        
        /// <summary>
        /// Item of the latest purchase request; set only after both checks in purchaseProduct pass,
        /// and read by transactionSucceeded, transactionFailed and appStorePurchaseCanceled.
        /// </summary>
        FigureItem m_ItemCached;
        
        /// <summary>
        /// Keys are compared with FigureItem.sItemName, so the ConstData keys must equal the shop's
        /// item names; values are the SKUs sent to the store and matched against the receipt.
        /// </summary>
        Dictionary<string, string> m_PurchaseablesDictionary;
        
        FigureShopPanel m_FigureShop;
        
        #endregion
        
        void Awake()
        {
            // GetComponentInParent searches this object and then its ancestors, so this component
            // must sit on or under the FigureShopPanel.
            m_FigureShop = this.gameObject.GetComponentInParent< FigureShopPanel >();
            
            m_PurchaseablesDictionary = new Dictionary< string, string > 
            {
                { ConstData.DadaBought          , ConstData.PaySkuAppStoreDadaPackage           },

                { ConstData.GaoBought           , ConstData.PaySkuAppStoreGaoPackage            },

                { ConstData.QiQiBought          , ConstData.PaySkuAppStoreQiqiPackage           },

                { ConstData.MaoBought           , ConstData.PaySkuAppStoreMaoPackage            }
            };
        }
        
        void Start()
        {
            StoreKitBridge.requestProductData( ConstData.PaySkuAppStoreDadaPackage );
        }

        #region custom functions
        /// <summary>
        /// Starts a store purchase for a shop item. On refusal nothing is cached and no buttons are
        /// disabled, yet appStorePurchaseCanceled still re-enables them.
        /// </summary>
        public void purchaseProduct( FigureItem item )
        {
            // check if purchasable
            if( !StoreKitBridge.canMakePayments() || !m_PurchaseablesDictionary.ContainsKey( item.sItemName ) )
            {
                // canMakePayments is tested first, so when both checks fail the IAP reason code is
                // the one reported.
                if( !StoreKitBridge.canMakePayments() )
                {
                    this.appStorePurchaseCanceled( ConstData.PaySkuAppStoreIAP );
                } 
                else if( !m_PurchaseablesDictionary.ContainsKey( item.sItemName ) )
                {
                    this.appStorePurchaseCanceled( ConstData.PaySkuAppStoreID );   
                }
                return;
            }
            
            m_ItemCached = item;
            
            // disable payment buttons for not to overload
            m_FigureShop.DisablePaymentBtn();
            
            // for ios
            StoreKitBridge.purchaseProduct( m_PurchaseablesDictionary[ m_ItemCached.sItemName ], 1 );
        }

        #endregion
        
        #region callbacks for user initiated payment
        
        void transactionSucceeded( string receipt )
        {
            m_FigureShop.EnablePaymentBtn();
            
            // Split treats every '|' as a separator, so element 0 is the text before the first
            // '|': "abc|||xyz" yields "abc", and a receipt with no '|' yields the whole string.
            string productSKU = receipt.Split(new char[] {'|','|','|'})[0];
            
            // Normal case: the receipt SKU matches the pending item. The indexer needs the cached
            // name to be a key, which purchaseProduct checked before caching.
            if( m_ItemCached != null && m_PurchaseablesDictionary[m_ItemCached.sItemName].Equals( productSKU ) )
            {
                NELogger.Log( ConstData.PaySkuAppStoreSucc + "productSKU - " + productSKU + "   itemCached - " + m_ItemCached.sItemName );
                NELogger.Log( ConstData.PaySkuAppStoreSussMsg );
                
                m_FigureShop.ProductPurchased( m_ItemCached );
            } else {

                // Fallback when nothing is cached or the SKU differs: each entry whose SKU matches
                // is looked up by item name and granted, so a purchase is still delivered without
                // a matching pending request.
                NELogger.Log( ConstData.PaySkuAppStoreMayLost );

                foreach ( KeyValuePair<string, string> KeyAndValue in m_PurchaseablesDictionary)
                {
                    if( KeyAndValue.Value.Equals( productSKU ) )
                    {
                        m_FigureShop.ProductPurchased( Singleton<FigureItemMgr>.Instance.GetItemByItemName( KeyAndValue.Key) );

                    }
                }     
                
            }
        }
        
        void transactionFailed( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreFailed + error);
            m_FigureShop.productPurchaseFailed( m_ItemCached );
            
            m_FigureShop.EnablePaymentBtn();
        }
        
        #endregion
        
        #region store kit callbacks

        /// <summary>
        /// Shared failure path for refusals raised in purchaseProduct and for a cancel received
        /// from outside this class; it mirrors transactionFailed.
        /// </summary>
        void appStorePurchaseCanceled( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStorePurchaseCanceled + error );
            m_FigureShop.productPurchaseFailed( m_ItemCached );
            
            m_FigureShop.EnablePaymentBtn();
        }
        
        void productListReceived( string error )
        {
        }
        
        
        #region unused callbacks ( restore related )
        
        void productListRequestFailed( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreListRequestFailed + error );
        }
        
        void receiptLoadFailed( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreReceiptLoadFailed + error );
        }
        
        void restoreFailed( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreRestoreFailed + error );
        }
        
        #endregion  // unused callback ( restore related )
        
        #region unused call back ( debugging related )
        
        void StoreKitInitFailed( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreInitFailed + error );
            
        }
        
        void verifyReceiptFinished( string error )
        {
            NELogger.Log( ConstData.PaySkuAppStoreVerifyReceiptFinished + error );
        }
        
        #endregion  // unused call back ( debugging related )

        #endregion
    }
}
