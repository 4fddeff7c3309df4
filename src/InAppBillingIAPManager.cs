using System;
using System.Collections.Generic;
using Social;
using UnityEngine;

#if UNITY_ANDROID
public class InAppBillingIAPManager : MonoBehaviour, IPurchasingService {
	public string publicKey;
	
	public event Action DataLoaded;

	public event Action DataLoadFailed;
	
	private List<InAppPurchase> _registeredInAppPurchases;

	private bool _loadOnInit;
	
	private bool _initComplete;
	
	private bool _dataLoaded;

	private bool _isAvailable;
	
	public bool isAvailable { get { return _isAvailable; } }

	public bool isEnabled { get { return _isAvailable && _initComplete; } }
	
	public InAppPurchase[] inAppPurchases => _registeredInAppPurchases != null ? _registeredInAppPurchases.ToArray() : new InAppPurchase[0];

	public bool isLoadingData => _dataLoaded;

	GameObject IPurchasingService.gameObject {
		get { return base.gameObject; }
	}

	Transform IPurchasingService.transform {
		get { return base.transform; }
	}

	public void Initialize() {
		if (_isAvailable) {
			return;
		}
		
		DontDestroyOnLoad(this);
		
		_registeredInAppPurchases = new List<InAppPurchase>();
		
		GoogleIABManager.billingSupportedEvent += _HandleBillingSupported;
		GoogleIABManager.billingNotSupportedEvent += _HandleBillingNotSupported;
		GoogleIABManager.queryInventorySucceededEvent += _HandleQueryInventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent += _HandleQueryInventoryFail;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += _HandlePurchaseCompleteAwaitingVerification;
		GoogleIABManager.purchaseSucceededEvent += _HandlePurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent += _HandlePurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent += _HandleConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent += _HandleConsumePurchaseFailed;

		if (string.IsNullOrEmpty(publicKey)) {
			NELogger.LogError("Public key is not assigned!");
			return;
		}
		GoogleIAB.init(publicKey);

		_isAvailable = true;
	}

	private void OnDestroy() {
		GoogleIABManager.billingSupportedEvent -= _HandleBillingSupported;
		GoogleIABManager.billingNotSupportedEvent -= _HandleBillingNotSupported;
		GoogleIABManager.queryInventorySucceededEvent -= _HandleQueryInventorySuccess;
		GoogleIABManager.queryInventoryFailedEvent -= _HandleQueryInventoryFail;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= _HandlePurchaseCompleteAwaitingVerification;
		GoogleIABManager.purchaseSucceededEvent -= _HandlePurchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= _HandlePurchaseFailed;
		GoogleIABManager.consumePurchaseSucceededEvent -= _HandleConsumePurchaseSucceeded;
		GoogleIABManager.consumePurchaseFailedEvent -= _HandleConsumePurchaseFailed;

		if (_registeredInAppPurchases != null) {
			foreach (InAppPurchase iap in _registeredInAppPurchases) {
				iap.Purchase -= _HandleInAppPurchase;
			}
		}
	}

	public void RegisterInAppPurchase(InAppPurchase iap) {
		iap.Purchase += _HandleInAppPurchase;
		_registeredInAppPurchases.Add(iap);
	}
	
	public void LoadData() {
		if (_dataLoaded) {
			return;
		}

		if (!_initComplete) {
			_loadOnInit = true;
			return;
		}
		
		NELogger.Log("Querying Google Play for in-app purchase data...");
		_dataLoaded = true;
		
		List<string> productIds = new List<string>();
		foreach (InAppPurchase iap in _registeredInAppPurchases) {
			productIds.Add(iap.productId);
		}
		
		GoogleIAB.queryInventory(productIds.ToArray());
	}
	
	public void Purchase(string productId, int quantity, Action<bool> callback) {
		if (!_initComplete) {
			return;
		}

		EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.PURCHASE_STARTED));
		
		PurchaseCommand purchaseCommand = new PurchaseCommand(productId, quantity, callback);
		purchaseCommand.Execute();
	}

	public void RestorePurchases() {
		if (!_initComplete) {
			return;
		}

		EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.RESTORE_PURCHASES_STARTED));
		LoadData();
	}
	
	private InAppPurchase _GetInAppPurchaseByProductId(string productId) {
		foreach (InAppPurchase iap in _registeredInAppPurchases) {
			if (iap.productId == productId) {
				return iap;
			}
		}
		return null;
	}

	private void _HandleInAppPurchase(string productId) {
		Purchase(productId, 1, null);
	}

	private void _HandleBillingSupported() {
		_initComplete = true;
		if (_loadOnInit) {
			_loadOnInit = false;
			LoadData();
		}
	}
	
	private void _HandleBillingNotSupported(string error) {
		_initComplete = false;
		NELogger.Log("Billing not supported, unable to load in-app purchase data!");
	}
	
	private void _HandleQueryInventorySuccess(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		foreach (GoogleSkuInfo sku in skus) {
			NELogger.Log("Adding IAP Data for " + sku.productId + ": " + sku.title + ", price: " + sku.price);
			
			InAppPurchase inAppPurchase = _GetInAppPurchaseByProductId(sku.productId);
			if (inAppPurchase != null) {
				inAppPurchase.title = sku.title;
				inAppPurchase.description = sku.description;
				inAppPurchase.formattedPrice = sku.price;
				inAppPurchase.price = sku.priceAmountMicros.ToString();
				inAppPurchase.currencyCode = sku.priceCurrencyCode;
			}
		}

		foreach (InAppPurchase iap in _registeredInAppPurchases) {
			bool found = false;
			foreach (GooglePurchase purchase in purchases) {
				if (purchase.productId == iap.productId) {
					_HandlePurchaseSucceeded(purchase);
					found = true;
					break;
				}
			}
			if (!found) {
				iap.UndoPurchase();
			}
		}
		
		EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.RESTORE_PURCHASES_SUCCESS));

		_dataLoaded = false;
		
		if (DataLoaded != null) {
			DataLoaded();
		}
	}

	private void _HandleQueryInventoryFail(string error) {
		NELogger.Log("Query inventory failed: " + error);
		_dataLoaded = false;
		
		if (DataLoadFailed != null) {
			DataLoadFailed();
		}
	}

	private void _HandlePurchaseCompleteAwaitingVerification(string purchaseData, string signature) {
		
	}

	private void _HandlePurchaseSucceeded(GooglePurchase purchase) {
		EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.PURCHASE_SUCCESS));
		
		NELogger.Log("Purchase succeeded: " + purchase.productId);

		InAppPurchase iap = _GetInAppPurchaseByProductId(purchase.productId);
		if (iap != null) {
			iap.EffectPurchase();
		}
	}

	private void _HandlePurchaseFailed(string error) {
		NELogger.Log("Purchase failed: " + error);
		
		EventManager.Instance.DispatchEvent(new PurchaseEvent(PurchaseEvent.PURCHASE_FAILED, error));
	}
	
	private void _HandleConsumePurchaseSucceeded(GooglePurchase purchase) {
	}

	private void _HandleConsumePurchaseFailed(string error) {
		NELogger.Log("Consume purchase failed: " + error);
	}
}
#endif
