/*
 * Gives the rest of the game one purchasing singleton that passes every call on to a pluggable
 * IPurchasingService held in implementation. Initialize must run first: it initializes the
 * implementation and creates the list of restore-trigger event names. Every other public operation
 * is refused with an error log until that has happened. LoadData subscribes to the
 * implementation's DataLoaded and DataLoadFailed for a single load, and the handlers unsubscribe
 * and broadcast the result through EventManager as DATA_LOADED or DATA_LOAD_FAILED. Event names
 * passed to RegisterRestorePurchasesEvent trigger RestorePurchases when they are dispatched, and
 * are unhooked in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Social;
using UnityEngine;

public class InAppPurchaseManager : Singleton<InAppPurchaseManager>, IPurchasingService {
	public static string DATA_LOADED = "DATA_LOADED";
	
	public static string DATA_LOAD_FAILED = "DATA_LOAD_FAILED";
		
	public event Action DataLoaded;

	public event Action DataLoadFailed;

	/// <summary>
	/// The concrete service that every call is delegated to; when it is null, each operation logs a
	/// warning and does nothing, and lookups return empty results.
	/// </summary>
	public IPurchasingService implementation;

	private List<string> _restorePurchasesEvents;
	
	/// <summary>
	/// Set only when Initialize finds an implementation; it gates every public operation and the
	/// three status properties.
	/// </summary>
	private bool _initializeOnStart;

	/// <summary>
	/// True after the last load succeeded and false after a failure; starting a new load does not
	/// reset it.
	/// </summary>
	private bool _dataLoaded;

	/// <summary>
	/// These report false before Initialize, whatever the implementation's own state is.
	/// </summary>
	public bool isAvailable => _initializeOnStart && implementation != null && implementation.isAvailable;

	public bool isEnabled => _initializeOnStart && implementation != null && implementation.isEnabled;

	public bool isLoadingData => _initializeOnStart && implementation != null && implementation.isLoadingData;

	public bool dataLoaded => _dataLoaded;

	public InAppPurchase[] inAppPurchases => implementation != null ? implementation.inAppPurchases : new InAppPurchase[0];

	GameObject IPurchasingService.gameObject {
		get { return base.gameObject; }
	}

	Transform IPurchasingService.transform {
		get { return base.transform; }
	}

	public void Initialize() {
		// A repeat call returns here, so the implementation is not initialized twice and the event
		// list is not replaced.
		if (_initializeOnStart) {
			return;
		}
		
		if (implementation != null) {
			implementation.Initialize();
		} else {
			NELogger.LogError("Can't initialize. No IAP implementation assigned!");
			// Returning here leaves _initializeOnStart false, so later calls are refused.
			return;
		}

		DontDestroyOnLoad(this);
		
		_restorePurchasesEvents = new List<string>();
		_initializeOnStart = true;
	}
	
	private void OnDestroy() {
		// Skips cleanup when EventManager is already gone during teardown, or when Initialize
		// never created the list.
		if (!EventManager.exists || _restorePurchasesEvents == null) {
			return;
		}
		foreach (string eventName in _restorePurchasesEvents) {
			EventManager.Instance.RemoveEventListener(eventName, _HandleRestorePurchasesEvent);
		}
	}

	public void RegisterInAppPurchase(InAppPurchase iap) {
		if (!_initializeOnStart) {
			NELogger.LogError("Unable to register IAP, InAppPurchaseManager has not been initialized!");
			return;
		}
		
		if (implementation != null) {
			implementation.RegisterInAppPurchase(iap);
		} else {
			NELogger.LogWarning("Can't register " + iap.productId + ", no IAP implementation assigned!");
		}
	}

	public void LoadData() {
		if (!_initializeOnStart) {
			NELogger.LogError("Unable to LoadData, InAppPurchaseManager has not been initialized!");
			return;
		}
		if (implementation != null) {
			// Subscribes only when the implementation is not already loading, so a second call
			// during a load does not add a second pair of handlers and a second result dispatch.
			if (!implementation.isLoadingData) {
				implementation.DataLoaded += _HandleDataLoaded;	
				implementation.DataLoadFailed += _HandleDataLoadFailed;
				implementation.LoadData();
			}
		} else {
			NELogger.LogWarning("Can't load data, no IAP implementation assigned!");
		}
	}

	public void Purchase(string productId, int quantity, Action<bool> callback) {
		if (!_initializeOnStart) {
			NELogger.LogError("Unable to Purchase, InAppPurchaseManager has not been initialized!");
			return;
		}
		if (implementation != null) {
			implementation.Purchase(productId, quantity, callback);
		} else {
			NELogger.LogWarning("Can't purchase " + quantity + " " + productId + ", no IAP implementation assigned!");
		}
	}

	public void RestorePurchases() {
		if (!_initializeOnStart) {
			NELogger.LogError("Unable to RestorePurchases, InAppPurchaseManager has not been initialized!");
			return;
		}
		if (implementation != null) {
			implementation.RestorePurchases();
		} else {
			NELogger.LogWarning("No IAP implementation assigned, can't restore purchases!");
		}
	}
	
	//Use this to enable automatic restoring of purchases when the specified event is dispatched
	public void RegisterRestorePurchasesEvent(string eventName) {
		// Before Initialize the list is still null, so this guard also protects the Add below.
		if (!_initializeOnStart) {
			NELogger.LogError("Unable to RegisterRestorePurchasesEvent, InAppPurchaseManager has not been initialized!");
			return;
		}
		
		EventManager.Instance.AddEventListener(eventName, _HandleRestorePurchasesEvent);
		// Kept so OnDestroy can remove the listener; registering the same name twice stores it
		// twice.
		_restorePurchasesEvents.Add(eventName);
	}
	
	/// <summary>
	/// Linear search of the implementation's array; the first match wins, and null is returned when
	/// nothing matches or no implementation is set.
	/// </summary>
	public InAppPurchase GetInAppPurchaseByProductId(string productId) {
		if (implementation != null) {
			foreach (InAppPurchase iap in implementation.inAppPurchases) {
				if (iap.productId == productId) {
					return iap;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Always returns a new list, empty when nothing matches; a null groupName matches items
	/// registered without a group.
	/// </summary>
	public List<InAppPurchase> GetInAppPurchasesByGroupName(string groupName) {
		List<InAppPurchase> iaps = new List<InAppPurchase>();
		if (implementation != null) {
			foreach (InAppPurchase iap in implementation.inAppPurchases) {
				if (iap.groupName == groupName) {
					iaps.Add(iap);
				}
			}
		}
		return iaps;
	}

	private void _HandleRestorePurchasesEvent(EventData e) {
		RestorePurchases();
	}

	private void _HandleDataLoaded() {
		// Both handlers are removed whichever one fires, so each subscribing LoadData call yields
		// exactly one broadcast.
		implementation.DataLoaded -= _HandleDataLoaded;
		implementation.DataLoadFailed -= _HandleDataLoadFailed;

		_dataLoaded = true;

		EventManager.Instance.DispatchEvent(new EventData(DATA_LOADED));
	}

	private void _HandleDataLoadFailed() {
		implementation.DataLoaded -= _HandleDataLoaded;
		implementation.DataLoadFailed -= _HandleDataLoadFailed;

		_dataLoaded = false;

		EventManager.Instance.DispatchEvent(new EventData(DATA_LOAD_FAILED));
	}
}
