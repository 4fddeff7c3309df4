// Stand-in for Prime31's Etcetera plug-in for Android (EtceteraAndroid, EtceteraAndroidManager): the web
// view and the store's review page are logged and nothing is shown; the review prompt is logged and,
// with nobody to answer it, raises none of its events.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showWebView(string url)
	{
		Debug.Log("[Etcetera] showWebView " + url);
	}

	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		Debug.Log("[Etcetera] askForReviewNow " + title + ": " + message);
	}

	public static void openReviewPageInPlayStore(bool isAmazonAppStore)
	{
		Debug.Log("[Etcetera] openReviewPageInPlayStore");
	}
}

public static class EtceteraAndroidManager
{
	public static event Action askForReviewDontAskAgainEvent;

	public static event Action askForReviewRemindMeLaterEvent;

	public static event Action askForReviewWillOpenMarketEvent;
}
