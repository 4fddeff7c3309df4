/*
 * Offers two graphics quality buttons that set the LOW_GRAPHICS_QUALITY var. Each click writes the
 * var and then refreshes both buttons, so only the button for the other setting stays enabled.
 */
using UnityEngine;
using Social;

public class QualityShopItemRenderer : ShopItemRenderer {

	private UIButton _qualityHighButton;
	private UIButton _qualityLowButton;
	private UIDelegateButton _qualityHighDelegateButton;
	private UIDelegateButton _qualityLowDelegateButton;

	protected override void _Init () {
		base._Init ();

		_qualityHighButton = ObjectFinder.FindChildByName (gameObject, "QualityHighButton").GetComponent<UIButton>();
		// UIDelegateButton components are added here, and their Press handlers are removed in
		// _Cleanup.
		_qualityHighDelegateButton = _qualityHighButton.gameObject.AddComponent<UIDelegateButton> ();
		_qualityHighDelegateButton.Press += _OnQualityHighButtonClick;

		_qualityLowButton = ObjectFinder.FindChildByName (gameObject, "QualityLowButton").GetComponent<UIButton>();
		_qualityLowDelegateButton = _qualityLowButton.gameObject.AddComponent<UIDelegateButton> ();
		_qualityLowDelegateButton.Press += _OnQualityLowButtonClick;
				
		// Runs once so the buttons match the stored setting before any click.
		_HandleQualityChanged ();
		
	}

	protected override void _Cleanup ()
	{
		base._Cleanup ();

		_qualityHighDelegateButton.Press -= _OnQualityHighButtonClick;
		_qualityLowDelegateButton.Press -= _OnQualityLowButtonClick;

	}
	
	private void _OnQualityHighButtonClick(UIDelegateButton button, object data){
        Singleton<VarManager>.Instance.SetVar(PlayerPrefVars.LOW_GRAPHICS_QUALITY, false);
        _HandleQualityChanged();
	}
	
	private void _OnQualityLowButtonClick(UIDelegateButton button, object data){
		Singleton<VarManager>.Instance.SetVar (PlayerPrefVars.LOW_GRAPHICS_QUALITY, true);
		_HandleQualityChanged();
	}

	private void _HandleQualityChanged(){
        bool lowQuality = Singleton<VarManager>.Instance.GetVar<bool>(PlayerPrefVars.LOW_GRAPHICS_QUALITY);
		// With low quality on, only the high button is enabled, and the other way round.
		_qualityHighButton.isEnabled = lowQuality;
		_qualityLowButton.isEnabled = !lowQuality;
	}
}
