// The main-menu scene's content: what the game's code finds in it (by name, by type, by tag or
// through inspector fields) and nothing creates, each object with its component and the plainest
// values; then the scene's start object.
using System;
using Tasks;
using Text;
using UnityEngine;

public static class MainMenuScene
{
	public static void Build()
	{
		Engine.Place<Camera>(Common.SceneObjectNames.MAIN_CAMERA, c =>
		{
			c.tag = "MainCamera";
			c.gameObject.AddComponent<ZoomCamera>();
		});

		// The world-select floor and its buttons, found by WorldSelectManager by the GameMenu tag.
		Menu<Floor>("floor");
		Menu<WorldItemListContainer>("WorldListContainer");
		Menu<WorldScoreBoardContainer>("WorldScoreBoardContainer");
		Menu<UIEventButton>("StartButton", b => b.eventPicker.selected = GameEvent.START_WORLD);
		Menu<UIButtonPopupOpen>("ShopButton", b =>
		{
			b.popupPicker = new PopupPicker { selected = "ShopWindow" };
			b.statePicker = new StatePicker();
		});
		Menu<PopupCountActivator>("Settings", a => a.activePopupCountMax = 0);
		Engine.Place<LoadingPanel>("LoadingPanel");
		Engine.Place<WorldNavigation>("WorldNavigation");
		Engine.Place<UIWorldPagination>("WorldPagination", p =>
		{
			for (int i = 0; i < 6; i++)
			{
				GameObject indicator = new GameObject(StringTable.paginationIndicatorName());
				indicator.transform.SetParent(p.transform, false);
				indicator.transform.localPosition = new Vector3(i * 20f, 0f, 0f);
			}
		});

		// The round: its tower, energy stage, companion, sky and landmarks, and the HUD's lives and mana.
		BrickManager bricks = Engine.Place<BrickManager>("BrickManager");
		Engine.Place<RewardStage>("RewardStage");
		Engine.Place<XPosIndicator>("XPosIndicator", x =>
		{
			x.brickManager = bricks;
			x.gameObject.AddComponent<tk2dTiledSprite>();
			x.gameObject.AddComponent<WaterFullAnimation>();
			x.gameObject.AddComponent<Renderer>();
		});
		Engine.Place<FloatingCharacterPositioner>("Character", c =>
		{
			c.brickManager = bricks;
			c.gameObject.AddComponent<tk2dSpriteAnimator>();
			c.gameObject.AddComponent<CharacterAnimator>();
		});
		Engine.Place<UIEventButton>("NextButton", b => b.eventPicker.selected = GameEvent.NEXT);
		Engine.Place<Curtain>("Curtain");
		Engine.Place<Camera>("BackgroundCamera", c =>
		{
			GameObject sky = new GameObject("Gradient");
			sky.transform.SetParent(c.transform, false);
			sky.AddComponent<MeshFilter>();
			sky.AddComponent<Gradient>();
		});
		Engine.Place<BuildingBackController>("BuildingBack");
		Engine.Place<RuinPlatformManager>("RuinPlatforms");
		Engine.Place<PropsManager>("PropsManager");
		Engine.Place<ScoreBaseFlag>("ScoreBaseFlag");
		for (int life = 1; life <= 3; life++)
		{
			int slot = life;
			Engine.Place<UILifeFlag>("life_flag_" + life, f =>
			{
				f.life = slot;
				f.varPicker.selected = "health";
				f.gameObject.AddComponent<UISprite>();
			});
			Engine.Place<UILifeMeter>("LifeMeter" + life, m =>
			{
				m.life = slot;
				m.varPicker.selected = "health";
			});
		}
		Engine.Place<UIManaMeter>("ManaMeter", m => m.gameObject.AddComponent<ManaMeterController>().gameObject.AddComponent<UILabel>());
		Engine.Place<CloudMovement>("Cloud", c => c.speed = 0.2f);
		Engine.Place<CharacterCloudScaler>("CharacterCloud");
		Engine.Place<FloatingBubbleBehaviour>("Bubble");
		Engine.Place<HighscoreLabel>("HighscoreLabel", h => h.gameObject.AddComponent<UILabel>());

		// The popups, by the ids their openers use, inactive until opened.
		Engine.Place<PopupManager>("PopupManager", m => m.popups = new[]
		{
			Popup<BasePopup>("ShopWindow"),
			Dialog<EndGameDialog>(PopupType.END_GAME),
			// Statistics, language, share and the nickname dialog.
			Popup<StatisticsPopup>("StatisticsPopup", p => Child<UIEventButton>(p, "BackButton").eventPicker.selected = GameEvent.BACK),
			Popup<BasePopup>(DuckJumpPopup.LANGUAGE, p =>
			{
				Child<UILanguageButton>(p, "Language_en").cite = "en";
				Child<UILanguageButton>(p, "Language_zh").cite = "zh";
			}),
			Popup<SharePopup>("popPhotoShare"),
			Dialog<NicknameInputDialog>(PopupType.NICKNAME_INPUT),
		});

		Engine.Place<GameStartup>("GameStartup");

		// Statistics, language, settings, share, rating and web pages: the buttons that open their
		// popups, a label in the player's language, the settings' toggles, and what the statistics row,
		// the results panel and the screenshot flash prefabs hold. They come after the start object, so
		// the language and the settings they show are loaded when they start.
		Engine.Place<UIButtonPopupOpen>("StatisticsButton", b =>
		{
			b.popupPicker = new PopupPicker { selected = "StatisticsPopup" };
			b.statePicker = new StatePicker();
		});
		Engine.Place<OpenLanguagePopupButton>("LanguageButton");
		Engine.Place<UILanguageLabel>("WorldLabel", l =>
		{
			l.languageID = UILanguageManager.WORLD;
			l.gameObject.AddComponent<UILabel>();
		});
		Engine.Place<UIToggleButton>("QualityToggle").gameObject.AddComponent<UIVarToggleButton>().varPicker.selected = PlayerPrefVars.LOW_GRAPHICS_QUALITY;
		Engine.Place<UIVarSetValueButton>("LowQualityButton", b =>
		{
			b.varPicker = new VarPicker { selected = PlayerPrefVars.LOW_GRAPHICS_QUALITY };
			b.valueToSet = 1f;
		});
		Engine.Place<UIVarSetValueButton>("HighQualityButton", b => b.varPicker = new VarPicker { selected = PlayerPrefVars.LOW_GRAPHICS_QUALITY });
		Engine.Place<UIVarVisibleToggle>("LowQualityMark", v => v.varPicker.selected = PlayerPrefVars.LOW_GRAPHICS_QUALITY);
		Engine.Place<UIVarPositionTweenToggle>("QualitySwitch", t =>
		{
			t.varPicker.selected = PlayerPrefVars.LOW_GRAPHICS_QUALITY;
			t.varTruePosition = new Vector3(40f, 0f, 0f);
		});
		Engine.Place<MenuItemModifyNickname>("ModifyNickname", m =>
		{
			GameObject toggle = new GameObject("NicknameToggle");
			toggle.AddComponent<UIToggle>();
			m.toggle = toggle.AddComponent<UIEventToggle>();
		});
		Engine.Place<OpenWebPageButton>("WebPageButton", b => b.varPicker.selected = SettingsManager.SOCIAL_MEDIA_SUPPORT);
		Engine.Place<SocialMediaSupportButton>("SocialMediaSupportButton", b => b.varPicker.selected = SettingsManager.SOCIAL_MEDIA_SUPPORT);
		Engine.Place<RateUsButton>("RateUsButton");
		Prefab(ResourceName.STATISTICS_ITEM).AddComponent<StatisticsItemRenderer>();
		Prefab("_Bask").transform.Find("_ShareButton").gameObject.AddComponent<UIEventButton>().eventPicker.selected = InteractionEvent.SHARE_REQUEST;
		Prefab("HUD_ScreenshotEffect").AddComponent<CameraFlash>();
	}

	private static T Menu<T>(string name, Action<T> configure = null) where T : Component
	{
		return Engine.Place<T>(name, c =>
		{
			c.tag = "GameMenu";
			if (configure != null) configure(c);
		});
	}

	/// <summary>
	/// A child of the given name carrying a T.
	/// </summary>
	private static T Child<T>(Component parent, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child.AddComponent<T>();
	}

	/// <summary>
	/// The prefab a resource path loads.
	/// </summary>
	private static GameObject Prefab(string path)
	{
		return (GameObject)Resources.Load(path, typeof(GameObject));
	}

	/// <summary>
	/// A dialog held inactive, named by its PopupType.
	/// </summary>
	private static GameObject Dialog<T>(PopupType type) where T : Dialog
	{
		return Engine.Place<T>(type.ToString(), null, false).gameObject;
	}

	/// <summary>
	/// A popup held inactive, with a button that closes it.
	/// </summary>
	private static GameObject Popup<T>(string id, Action<T> configure = null) where T : Component
	{
		T popup = Engine.Place<T>(id, configure, false);
		GameObject close = new GameObject("CloseButton");
		close.transform.SetParent(popup.transform, false);
		close.AddComponent<UIButtonPopupCloseTop>();
		return popup.gameObject;
	}
}
