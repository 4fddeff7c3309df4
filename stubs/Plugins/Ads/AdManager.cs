// Stand-in for the ad service's manager: no ad network here, so no ad is shown; each request is logged.
using UnityEngine;

public class AdManager
{
	public static readonly AdManager Instance = new AdManager();

	public void ShowBannerAd()
	{
		Debug.Log("[Ads] ShowBannerAd: no ad network, nothing shown");
	}

	public void HideBannerAd()
	{
		Debug.Log("[Ads] HideBannerAd");
	}
}
