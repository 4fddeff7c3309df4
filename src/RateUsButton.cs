/*
 * Keeps the URL lookup of OpenWebPageButton, but on click opens the review page through
 * RatingsManager instead of the web view, and dispatches no event.
 */
using UnityEngine;

public class RateUsButton : OpenWebPageButton {

	protected override void _GenerateUrl()
	{
		base._GenerateUrl();
	}

	protected override void OnClick()
	{
		Singleton<RatingsManager>.Instance.OpenReviewPage();
	}
}
