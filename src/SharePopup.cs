/*
 * Share popup that shows the latest screenshot, a message box and two target tabs, and configures
 * the ShareButton that does the actual sharing. _Init sizes the screenshot plane to the capture
 * area's aspect and wires the close button, message input and tabs. It also selects
 * WeChatFriendCircle, fills the message with one of thirteen localized texts and dispatches
 * SHARE_TOWER. Later, message edits copy the text into shareButton.sText and tab clicks change
 * shareButton.shareType.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Social;
using Tasks;


public class SharePopup : BasePopup {
	
	protected GameObject _cameraRollButton;
	protected GameObject _closeButton;
    const string ralmeTorDownloadUrl = "http://share.example/play";

    private GameObject shareTexturePlane;
    private UIInput inputContent;
    private UILabel LableInputCount;
    private List<ShopTabBtn> shareBtnList;
    private ShareButton shareButton;
    protected UIButtonDelegate _closeButtonDelegate;

    protected override void _Init() {
        _InitSharePlane();
		if( Singleton<SettingsManager>.Instance.useSocialFeatures ) {
			Singleton<EventManager>.Instance.AddEventListener(InteractionEvent.SHARE_FACEBOOK,_FacebookClicked);
			Singleton<EventManager>.Instance.AddEventListener(InteractionEvent.SHARE_TWITTER,_TwitterClicked);
		}

        _closeButton = ObjectFinder.FindChildByName(gameObject, "closeButton");
        _closeButtonDelegate = _closeButton.AddComponent<UIButtonDelegate>();
        _closeButtonDelegate.OnClickEvent += OnCloseClick;
        _closeButtonDelegate.includeChildren = true;
       
        // The input's onChange feeds OnMessageChange, which keeps the remaining-character counter
        // and shareButton.sText in step.
        inputContent = gameObject.transform.FindChild("shareMsg").FindChild("inputContent").GetComponent<UIInput>();
        inputContent.onChange.Add(new EventDelegate(OnMessageChange));
        LableInputCount = gameObject.transform.FindChild("shareMsg").FindChild("LableInputCount").GetComponent<UILabel>();

        shareBtnList = new List<ShopTabBtn>();
        shareBtnList.Add(gameObject.transform.FindChild("ButtonWeChatF").GetComponent<ShopTabBtn>());
        shareBtnList.Add(gameObject.transform.FindChild("ButtonWeChatFC").GetComponent<ShopTabBtn>());
        shareButton = gameObject.transform.FindChild("butCamare").GetComponent<ShareButton>();
        // Starting from OnlyRalmeTor and then calling OnTabClick(1) leaves WeChatFriendCircle
        // selected when the popup opens.
        shareButton.shareType = ShareTarget.OnlyRalmeTor;
        // OnTabClick indexes shareBtnList, so index 0 is ButtonWeChatF and 1 is ButtonWeChatFC.
        for (int i = 0; i < 2; i++)
        {
            shareBtnList[i].OnBtnClick += OnTabClick;
        }
        // Needs shareBtnList filled and shareButton found first, since OnTabClick changes their
        // sprites and shareType.
        OnTabClick(1);


        // Random.Range with ints excludes the upper bound, so keys run from share_text_00 to
        // share_text_12; the "00" format pads, e.g. 7 becomes share_text_07.
        int randInt = Random.Range(0, 13);
        inputContent.value = Singleton<LanguageManager>.Instance.GetById("share_text_" + randInt.ToString("00"));

        Singleton<EventManager>.Instance.DispatchEvent(new InteractionEvent(InteractionEvent.SHARE_TOWER, null));
	}

 

    void OnDestroy() {
        _CleanupListeners();

    }

    /// <summary>
    /// Also unsubscribes from the close button so its delegate no longer calls into this popup
    /// after destruction.
    /// </summary>
    void _CleanupListeners() {
        if (Singleton<EventManager>.exists) {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _CurtainClosedClick);
        }
        _closeButtonDelegate.OnClickEvent -= OnCloseClick;
    }

    void _InitSharePlane() {
        GameObject sharePlane = ObjectFinder.FindChildByName(gameObject, "ShareTexturePlane");
        UISprite background = ObjectFinder.FindChildByName(sharePlane, "Background").GetComponent<UISprite>();
        shareTexturePlane = ObjectFinder.FindChildByName(sharePlane, "CaptureTexturePlane");

        Vector3 captureScale = shareTexturePlane.transform.localScale;
        Vector3 backgroundSize = background.localSize;
        Vector3 planePosition = sharePlane.transform.localPosition;

        // The background stays taller than the capture plane by this fixed margin, which is added
        // back after resizing.
        float offsetHeight = backgroundSize.y - captureScale.y;

        float planeAspect = captureScale.y / captureScale.x;
        float captureAspect = Singleton<ScreenshotManager>.Instance.captureArea.height / Singleton<ScreenshotManager>.Instance.captureArea.width;
        // Changes the plane's y scale so its height/width ratio matches the capture area's while x
        // stays fixed. A 400x300 plane (ratio 0.75) and a 1280x720 capture (ratio 0.5625) give y =
        // 0.5625 / 0.75 * 300 = 225; with a 340-high background, the 40 margin makes it 265.
        float newCaptureScaleY = captureAspect / planeAspect * captureScale.y;
        captureScale.y = newCaptureScaleY;
        shareTexturePlane.transform.localScale = captureScale;
        backgroundSize.y = newCaptureScaleY + offsetHeight;
        background.height = (int)backgroundSize.y;
        sharePlane.transform.localPosition = planePosition;

        // assign a texture
        shareTexturePlane.renderer.material.mainTexture = Singleton<ScreenshotManager>.Instance.screenshot;
    }


	#region - Events from the popup 
	void _FacebookClicked(EventData eEvent) {
	}

	void _TwitterClicked(EventData eEvent) {
	}
	#endregion


	#region - click handlers
	// X base button
	void OnCloseClick(EventData eEvent) {
		Singleton<PopupManager>.Instance._CloseTopPopup();
	}
	
	void _CurtainClosedClick(EventData eEvent){
        // Toggles on each CURTAIN_CLOSED: the first event hides the plane, the next shows it again
        // and stops listening.
        if (shareTexturePlane.activeSelf)
        {
            shareTexturePlane.SetActive(false);
		}else {
            shareTexturePlane.SetActive(true);
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.CURTAIN_CLOSED, _CurtainClosedClick);
        }
	}

    void OnMessageChange()
    {
        // Caps the message at 200 characters: 150 characters show 50 remaining, while 230 are cut
        // to the first 200 and show 0.
        int length = 200 - inputContent.value.Length;
        if (length<0)
        {
            inputContent.value = inputContent.value.Substring(0, 200);
            length = 0;
        }
        LableInputCount.text = length.ToString();
        // Keeps the ShareButton's text current, since it sends sText when clicked.
        shareButton.sText = inputContent.value;
    }


    /// <summary>
    /// Toggles between targets: clicking the selected tab goes back to OnlyRalmeTor, clicking the
    /// other tab switches to it, and the tab sprites are set to match.
    /// </summary>
    void OnTabClick(int picIndex)
    {

        // Traced from the opening state WeChatFriendCircle: clicking tab 1 gives OnlyRalmeTor and
        // resets tab 1's sprite, while clicking tab 0 gives WeChatFriend and updates both sprites.
        if ( shareButton.shareType == ShareTarget.OnlyRalmeTor)
        {
            if (picIndex == 0)
            {
                shareBtnList[0].GetComponent<UIButton>().normalSprite = "sel_btn_n_1";
                shareButton.shareType = ShareTarget.WeChatFriend;

            }
            else
            {
                shareBtnList[1].GetComponent<UIButton>().normalSprite = "sel_btn_s_1";
                shareButton.shareType = ShareTarget.WeChatFriendCircle;
            }
        }
        else if (shareButton.shareType == ShareTarget.WeChatFriend)
        {
            if (picIndex == 0)
            {
                shareBtnList[0].GetComponent<UIButton>().normalSprite = "sel_btn_s_0";
                shareButton.shareType = ShareTarget.OnlyRalmeTor;

            }
            else
            {
                shareBtnList[1].GetComponent<UIButton>().normalSprite = "sel_btn_s_1";
                shareBtnList[0].GetComponent<UIButton>().normalSprite = "sel_btn_s_0";
                shareButton.shareType = ShareTarget.WeChatFriendCircle;
            }
            
        }
        else if (shareButton.shareType == ShareTarget.WeChatFriendCircle)
        {
            if (picIndex == 0)
            {
                shareBtnList[0].GetComponent<UIButton>().normalSprite = "sel_btn_n_1";
                shareBtnList[1].GetComponent<UIButton>().normalSprite = "sel_btn_s_0";
                shareButton.shareType = ShareTarget.WeChatFriend;

            }
            else
            {
                shareBtnList[1].GetComponent<UIButton>().normalSprite = "sel_btn_s_0";
                shareButton.shareType = ShareTarget.OnlyRalmeTor;
            }
        }
    }

	#endregion
}
