using App.Menus;
using Callbacks;
using Social;
using Tasks;
using Text;
using Tooling;
using UnityEngine;

/// <summary>
/// The start object of the main-menu scene: it runs the startup steps of App.Menus, each going on
/// when the one before is done or has reported, then enters the first state.
/// </summary>
public class GameStartup : MonoBehaviour
{
	/// <summary>
	/// The language loaded when none is saved.
	/// </summary>
	private const string DEFAULT_LANGUAGE = "en";

	void Awake()
	{
		_RegisterColors();
	}

	void Start()
	{
		_Run(new SaveDataRegistration());
		_Run(new LoadSaveDataCommand());
		_RegisterSettings();
		_Run(new RegisterResourcesStep());
		_Run(new RegisterWorldsCommand());
		_Run(new MissionSetup());
		_Run(new StaffSetup());
		_Run(new StatisticsSetup());
		_Run(new TutorialSetup());
		_Run(new TowerLevelSetup());
		_Run(new SuggestionSetup(), result => _Run(new SocialFeaturesCheck(), _HandleSocialFeaturesChecked));
	}

	/// <summary>
	/// aU: social features are on and the leaderboard steps run after the menus and purchases; aM:
	/// they are off and skipped.
	/// </summary>
	private void _HandleSocialFeaturesChecked(object result)
	{
		if (SettingsManager.Instance.useIAP)
		{
			InAppPurchaseManager.Instance.implementation = InAppPurchaseManager.Instance.gameObject.AddComponent<InAppBillingIAPManager>();
			InAppPurchaseManager.Instance.Initialize();
			// The products the shop menus look up by id: the three characters, each bought once; and
			// the shop's no-ads offer, in no menu.
			foreach (string product in new[] { StringTable.BasePlayer(), StringTable.PotatoPlayer(), StringTable.WoodyPlayer() })
			{
				InAppPurchaseManager.Instance.RegisterInAppPurchase(new PersistentInAppPurchase(product, "InAppPurchaseShopItemRenderer", StringTable.CharacterMenu()));
			}
			InAppPurchaseManager.Instance.RegisterInAppPurchase(new PersistentInAppPurchase(ShopKeeper.VAR_NAME_BOUGHT, "InAppPurchaseShopItemRenderer", null));
		}
		_Run(new ShowMenusCommand());
		_Run(new HousesMenuCommand());
		_Run(new ProductShopMenuCommand());
		_Run(new ShopMenuCommand());
		bool social = (string)result == StringTable.aU();
		_Run(new LoadInAppPurchasesCommand(), loaded =>
		{
			if (!social)
			{
				_EnterMainState(null);
				return;
			}
			LeaderboardManager.Instance.leaderboardManagerImplementation = LeaderboardManager.Instance.gameObject.AddComponent<PlatformLeaderboardService>();
			LeaderboardManager.Instance.leaderboardManagerImplementation.Initialize();
			_Run(new ReportLeaderboardsCommand(), reported => _Run(new SyncAllLeaderboardsCommand(), _EnterMainState));
		});
	}

	/// <summary>
	/// The tower's colours: one level, each named colour white.
	/// </summary>
	private void _RegisterColors()
	{
		ColorLevel colors = new ColorLevel(StringTable.LC());
		foreach (string name in new[] { ColorName.BACKGROUND_BOTTOM, ColorName.BACKGROUND_TOP, ColorName.CLOUD_FRONT, ColorName.CLOUD_BACK, ColorName.BRICK_BEAM, ColorName.CHECKPOINT, ColorName.SUNRAYS, ColorName.FRIEND_SCORES })
		{
			colors.AddColor(name, Color.white);
		}
		Singleton<ColorManager>.Instance.AddColorLevel(colors);
	}

	/// <summary>
	/// The log protocol is on and the login posted, the first world is selected, the worlds' power
	/// points watched, the house selection followed, each state's controller registered under the name
	/// the code switches to, and the main state entered; the day's sign-in is checked and the daily task
	/// shown.
	/// </summary>
	private void _EnterMainState(object result)
	{
		Singleton<VarManager>.Instance.SetVar(NEConstants.logProtocolEnable, true);
		Singleton<LogUtil>.Instance.Login();
		Singleton<WorldManager>.Instance.SelectFirstWorld();
		Singleton<WizardLevelManager>.Instance.Init();
		Singleton<HouseManager>.Instance.Init();
		StateManager states = Singleton<StateManager>.Instance;
		MainStateController main = gameObject.AddComponent<MainStateController>();
		states.RegisterState("mainState", main);
		// The menu while missions are waiting to be finished.
		states.RegisterState("nomoneyState", main);
		states.RegisterState(StringTable.ma(), gameObject.AddComponent<IntroStateController>());
		GameStateController play = gameObject.AddComponent<GameStateController>();
		states.RegisterState("playState", play);
		states.RegisterState(StateConstants.CONTINUED_GAME, play);
		BaskStateController results = gameObject.AddComponent<BaskStateController>();
		states.RegisterState("normalTKOState", results);
		states.RegisterState("baskState", results);
		states.state = "mainState";
		Singleton<RatingsManager>.Instance.CheckForRating(LanguageManager.Gets("txt_rate_title"), LanguageManager.Gets("txt_rate_message"));
		Singleton<TaskManager>.Instance.StartDay();
		Singleton<EventManager>.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.DAILY_TASK));
	}

	/// <summary>
	/// The player's settings: the language, the graphics quality and the nickname option, saved when
	/// they change; the saved language loaded (else the default); the rating's state; the support
	/// page's address.
	/// </summary>
	private void _RegisterSettings()
	{
		LanguageManager.Instance.InitVars();
		VarManager.Instance.RegisterVar(new VarEntry<bool>(PlayerPrefVars.LOW_GRAPHICS_QUALITY, false));
		VarManager.Instance.RegisterVar(new VarEntry<bool>(VariableName.IS_CUSTOM_NICKNAME, false));
		foreach (string setting in new[] { Var.SELECTED_LANGUAGE, PlayerPrefVars.LOW_GRAPHICS_QUALITY, VariableName.IS_CUSTOM_NICKNAME })
		{
			SaveDataManager.Instance.RegisterVar(setting);
			SaveDataManager.Instance.RegisterSaveEvent(setting);
		}
		string language = VarManager.Instance.GetVar<string>(Var.SELECTED_LANGUAGE);
		LanguageManager.Instance.LoadLanguage(language == string.Empty ? DEFAULT_LANGUAGE : language);
		Singleton<RatingsManager>.Instance.Init();
		VarManager.Instance.RegisterVar(new VarEntry<string>(SettingsManager.SOCIAL_MEDIA_SUPPORT + ".url", SettingsManager.Instance.socialMediaSupportUrl));
	}

	private void _Run(ActionBase step, ObjectCallback next = null)
	{
		NELogger.Log("Startup step " + step.GetType().Name);
		if (next != null)
		{
			step.resultCallback += next;
		}
		step.Execute();
	}
}
