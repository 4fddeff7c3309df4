// The main-menu scene's content: the scene's start object first, so the registries are filled when
// the rest starts; then what the game's code finds in it (by name, by type, by tag or through
// inspector fields) and nothing creates, each object with its component and the plainest values.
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

		Engine.Place<GameStartup>("GameStartup");

		// The world-select floor and its buttons, found by WorldSelectManager by the GameMenu tag.
		Menu<Floor>("floor");
		Menu<WorldItemListContainer>("WorldListContainer");
		Menu<WorldScoreBoardContainer>("WorldScoreBoardContainer");
		Menu<UIEventButton>("StartButton", b =>
		{
			b.eventPicker.selected = GameEvent.START_WORLD;
			b.gameObject.AddComponent<UIImageButton>();
			b.gameObject.AddComponent<UIEnableButtonOnWorldUnlock>();
		});
		Transform shopButton = Menu<UIButtonPopupOpen>("ShopButton", b =>
		{
			b.popupPicker = new PopupPicker { selected = "ShopWindow" };
			b.statePicker = new StatePicker();
		}).transform;
		Menu<PopupCountActivator>("Settings", a => a.activePopupCountMax = 0);
		Engine.Place<LoadingPanel>("LoadingPanel");
		Engine.Place<WorldNavigation>("WorldNavigation");
		Engine.Place<UIWorldPagination>("WorldPagination", p =>
		{
			for (int i = 0; i < 6; i++)
			{
				Child(p.gameObject, StringTable.paginationIndicatorName()).transform.localPosition = new Vector3(i * 20f, 0f, 0f);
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
		GameObject character = Engine.Place<FloatingCharacterPositioner>("Character", c =>
		{
			c.brickManager = bricks;
			c.gameObject.AddComponent<tk2dSpriteAnimator>();
			c.gameObject.AddComponent<CharacterAnimator>();
		}).gameObject;
		Engine.Place<UIEventButton>("NextButton", b => b.eventPicker.selected = GameEvent.NEXT);
		Engine.Place<Curtain>("Curtain");
		Engine.Place<Camera>("BackgroundCamera", c =>
		{
			GameObject sky = Child(c.gameObject, "Gradient");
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
		// The figure shop's opener; its popup is among the popups below.
		Menu<UIButtonPopupOpen>("FigureShopButton", b =>
		{
			b.popupPicker = new PopupPicker { selected = "FigureShopPanel" };
			b.statePicker = new StatePicker();
		});
		Engine.Place<UIManaMeter>("ManaMeter", m => m.gameObject.AddComponent<ManaMeterController>().gameObject.AddComponent<UILabel>());
		Engine.Place<CloudMovement>("Cloud", c => c.speed = 0.2f);
		Engine.Place<CharacterCloudScaler>("CharacterCloud");
		Engine.Place<FloatingBubbleBehaviour>("Bubble");
		Engine.Place<HighscoreLabel>("HighscoreLabel", h => h.gameObject.AddComponent<UILabel>());

		// The daily task: its dialog holds the sign-in week; the round's pause button.
		GameObject dailyTask = Dialog<DailyTaskDialog>(PopupType.DAILY_TASK);
		SignRewardController week = Engine.Place<SignRewardController>("SignRewards");
		week.transform.SetParent(dailyTask.transform, false);
		for (int day = 1; day <= 7; day++)
		{
			Engine.Place<SignReward>("SignReward" + day).transform.SetParent(week.transform, false);
		}
		Engine.Place<PauseButton>("PauseButton");

		// The gift code and online ranking buttons, the RalmeTor icon, and the prefab of the world menu's
		// height leaderboard item, which carries its renderer.
		Engine.Place<GiftExchangeButton>("GiftExchangeButton");
		Engine.Place<RankingListButton>("RankingListButton");
		Engine.Place<RalmeTorButton>("RalmeTorButton");
		Prefab(StringTable.WorldHeightHighscoreText()).AddComponent<LeaderboardRenderer>();

		// The popups, by the ids their openers use, inactive until opened.
		Engine.Place<PopupManager>("PopupManager", m => m.popups = new[]
		{
			ShopWindow(),
			Dialog<EndGameDialog>(PopupType.END_GAME),
			// A world's level-up (WizardLevelManager).
			Popup<BasePopup>(PopupKey.ALL_VALIDATED),
			Popup<BasePopup>(PopupKey.NEXT_WORLD),
			Popup<BasePopup>(PopupKey.VICTORY),
			dailyTask,
			Dialog<PauseTaskDialog>(PopupType.PAUSE_TASK),
			Popup<TaskRewardPopup>(TaskManager.TASK_REWARD_POPUP),
			FigureShop(),
			Dialog<GiftExchangeDialog>(PopupType.GIFT_EXCHANGE),
			Dialog<RankingListDialog>(PopupType.RANKING_LIST),
			// Statistics, language, share and the nickname dialog.
			Popup<StatisticsPopup>("StatisticsPopup", p => Child(p.gameObject, "BackButton").AddComponent<UIEventButton>().eventPicker.selected = GameEvent.BACK),
			Popup<BasePopup>(DuckJumpPopup.LANGUAGE, p =>
			{
				Child(p.gameObject, "Language_en").AddComponent<UILanguageButton>().cite = "en";
				Child(p.gameObject, "Language_zh").AddComponent<UILanguageButton>().cite = "zh";
			}),
			Popup<SharePopup>("popPhotoShare"),
			Dialog<NicknameInputDialog>(PopupType.NICKNAME_INPUT),
		});

		// Power-ups, boost, undo and mana (bought with coins), the companion's casts and the
		// achievement banner. The buttons come after the start object, so the menus they look their
		// item up in are built when they start.
		character.AddComponent<CharacterCastEffects>();
		Engine.Place<UIPerkButton>("PowerUpButton", b => b.varPicker.selected = StringTable.az());
		Engine.Place<UIConsumableButton>("BoostButton", b =>
		{
			b.eventName = GameEvent.EXTRA_LIFE;
			b.boostStackVarPicker.selected = VariableDefinitions.mana;
			b.activeStates = new[] { new StatePicker { selected = StringTable.ma() }, new StatePicker { selected = "playState" } };
			b.enableInsufficientCoins = true;
			b.gameObject.AddComponent<UIImageButton>();
		});
		Engine.Place<UIStackablePerkButton>("UndoButton", b => b.boostStackVarPicker.selected = VariableDefinitions.mana);
		Engine.Place<IndividualConsumableButton>("ManaButton", b =>
		{
			b.consumableVarName.selected = VariableDefinitions.mana;
			b.gameObject.AddComponent<UIImageButton>();
		});
		Engine.Place<AchievementNotification>("AchievementNotification", n =>
		{
			n.gameObject.AddComponent<UILabel>();
			Child(n.gameObject, "Animation").AddComponent<UISpriteAnimation>();
		});

		// The shop and the character's looks, woken after the start object so the menus they count
		// and the saved choices they show are there: the shop button's badge and sun rays, the
		// character's staff and wardrobe sprites, and the row prefabs the shop's lists load by the
		// items' ids, each with its renderer.
		Engine.Place<UIMenuNotificationIcon>("ShopBadge", b =>
		{
			b.transform.SetParent(shopButton, false);
			Child(b.gameObject, "Icon").AddComponent<UISprite>();
			Child(b.gameObject, "Count").AddComponent<UILabel>();
		});
		Engine.Place<UIMenuSunRays>("ShopSunRays", r => r.transform.SetParent(shopButton, false));
		foreach (string part in new[] { StringTable.TA(), StringTable.sy(), StringTable.sZ(), StringTable.sz() })
		{
			GameObject sprite = Child(character, part);
			sprite.AddComponent<tk2dSprite>();
			sprite.AddComponent<tk2dSpriteAnimator>().Library = new GameObject(part + "Library").AddComponent<tk2dSpriteAnimation>();
		}
		character.AddComponent<CharacterStaff>();
		character.AddComponent<CharacterWardrobe>();
		Prefab(StringTable.StartingCoins()).AddComponent<UpgradableShopListItemRenderer>();
		Prefab(StringTable.CoinIconText()).AddComponent<UpgradableShopListItemRenderer>();
		Prefab("SelectableShopItem").AddComponent<SelectableShopListItemRenderer>();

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
	/// The figure shop, as FigureShopPanel finds it: each role's items ItemR_I (R the role,
	/// I the index) with their buy buttons, the role tabs RoleTabR, the previews and the App Store
	/// manager; the rest are blank parts found by name.
	/// </summary>
	private static GameObject FigureShop()
	{
		return Popup<FigureShopPanel>("FigureShopPanel", panel =>
		{
			Transform root = panel.transform.Find(ConstData.FigureItemsRootPanel);
			int[] itemCounts = { 9, 6, 7, 6 };
			for (int role = 0; role < itemCounts.Length; role++)
			{
				Transform items = root.Find(string.Format(ConstData.SubMenuRootItem, role) + "/ScrollView/Grid");
				for (int index = 0; index < itemCounts[role]; index++)
				{
					ItemBuyBtn button = items.Find("Item" + role + "_" + index + "/" + ConstData.Btn).gameObject.AddComponent<ItemBuyBtn>();
					button.itemType = role;
					button.itemIndex = index;
				}
				root.Find(ConstData.RoleTabBarsRootPanel + "/RoleTab" + role).gameObject.AddComponent<ShopTabBtn>().index = role;
				root.Find(ConstData.MainBoard + "/" + ConstData.CharsPreview + "/Preview" + role).gameObject.AddComponent<tk2dSpriteAnimator>();
			}
			panel.transform.Find("StoreKitManager").gameObject.AddComponent<Assets.Scripts.FigureShop.StoreKitManager>();
		});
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
		Child(popup.gameObject, "CloseButton").AddComponent<UIButtonPopupCloseTop>();
		return popup.gameObject;
	}

	/// <summary>
	/// The shop popup, held inactive: the container of its lists, the description panel's labels (the
	/// description one types) and buy buttons, and a close button that goes back, which the popup
	/// answers by restoring the state it was opened in.
	/// </summary>
	private static GameObject ShopWindow()
	{
		return Engine.Place<ShopPopup>("ShopWindow", shop =>
		{
			shop.menuContent = Child(shop.gameObject, "menuContent");
			GameObject panel = Child(shop.gameObject, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_NAME);
			Child(panel, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL_NAME).AddComponent<UILabel>();
			GameObject description = Child(panel, VarConsts.LEVEL_SCORE_POPUP_UI_INGNORE_DESCRIPTION_PANEL_LABEL02_NAME);
			description.AddComponent<UILabel>();
			description.AddComponent<UITypingLabel>();
			foreach (string name in new[] { VarConsts.SHOP_FOCUS_EQUIP_BUTTON_NAME, VarConsts.SHOP_FOCUS_BUY_BUTTON_NAME })
			{
				GameObject button = Child(panel, name);
				button.AddComponent<UIBuyButton>().label = Child(button, "Label").AddComponent<UILabel>();
			}
			Child(shop.gameObject, "CloseButton").AddComponent<UIEventButton>().eventPicker.selected = GameEvent.BACK;
		}, false).gameObject;
	}

	/// <summary>
	/// A child of the given name.
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}
}
