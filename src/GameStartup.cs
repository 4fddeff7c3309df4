using App.Menus;
using Callbacks;
using Text;
using Tooling;
using UnityEngine;

/// <summary>
/// The start object of the main-menu scene: it runs the startup steps of App.Menus, each going on
/// when the one before is done or has reported, then enters the first state.
/// </summary>
public class GameStartup : MonoBehaviour
{
	void Start()
	{
		_Run(new SaveDataRegistration());
		_Run(new LoadSaveDataCommand());
		_Run(new RegisterResourcesStep());
		_Run(new RegisterWorldsCommand());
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

	private void _EnterMainState(object result)
	{
		Singleton<StateManager>.Instance.state = "mainState";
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
