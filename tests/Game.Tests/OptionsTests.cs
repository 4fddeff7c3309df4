/*
 * Checks the options reachable from the menus: the statistics popup, language switching, the text
 * dump, settings toggles, the agreement dialog, sharing, rating, web pages and the wizard test
 * scene. Several tests can observe a platform call only through what the game writes to the
 * console, which Log captures. Others restart on the same data folder to check that a setting was
 * saved. Row finds a statistics row by the index of its entry in the STATISTICS menu, and Label
 * finds a named UILabel under it.
 */
using System;
using System.IO;
using Common;
using Game;
using Services;
using Social;
using Tasks;
using Text;
using UnityEngine;
using Xunit;

public class OptionsTests
{
	/// <summary>What the game logs while the steps run.</summary>
	private static string Log(Action steps)
	{
		// Console output is redirected to a StringWriter and restored in finally, so a failing
		// step does not leave later tests writing into the capture.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			steps();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	internal static UILabel Label(Component row, string name)
	{
		return ObjectFinder.FindInChildrenByName<UILabel>(row.gameObject, name);
	}

	private static StatisticsItemRenderer Row(string varName)
	{
		// Rows are taken to be in the same order as the menu items, so the entry's index picks its
		// renderer.
		int index = MenuManager.Instance.GetMenuByName(MenuName.STATISTICS).menuItems.FindIndex(e => ((StatisticsEntry)e).varName == varName);
		return Engine.FindActive("StatisticsPopup(Clone)").GetComponentsInChildren<StatisticsItemRenderer>()[index];
	}

	[Fact]
	public void TheStatisticsPopupListsEachStatisticWithItsValueAndBackRestoresTheState()
	{
		// The drops give the statistics something to show before the popup opens.
		RoundTests.StartRound();
		RoundTests.Drop(0f);
		RoundTests.Drop(5f);
		GameHost.Perform("tap", "StatisticsButton");
		GameHost.Perform("wait", "1");

		Assert.Equal(StateName.Statistics, StateManager.Instance.state);
		Assert.Equal(MenuManager.Instance.GetMenuByName(MenuName.STATISTICS).menuItems.Count, Engine.FindActive("StatisticsPopup(Clone)").GetComponentsInChildren<StatisticsItemRenderer>().Length);
		// Texts in this setup resolve to their key plus a space and the language code, as in
		// "WORLD en".
		Assert.Equal(StringTable.ax() + " en", Label(Row(StringTable.ax()), "itemName").text);
		Assert.Equal("1", Label(Row(StringTable.ax()), "itemDescription").text);
		GameHost.Perform("tap", "BackButton");

		// Back returns to the round's state that was active before the popup opened.
		Assert.Equal("playState", StateManager.Instance.state);
		Assert.Equal(0, PopupManager.Instance.openPopupCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheSavedLanguageIsLoadedAtStartAndASwitchReachesEveryLabelAndIsKept()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		UILabel world = Engine.FindActive("WorldLabel").GetComponent<UILabel>();
		Assert.Equal("WORLD en", world.text);
		GameHost.Perform("tap", "StatisticsButton");
		GameHost.Perform("wait", "1");

		GameHost.Perform("tap", "LanguageButton");
		GameHost.Perform("tap", "Language_zh");

		// The language popup opens on top of the statistics popup, and switching the language
		// keeps both open.
		Assert.Equal(2, PopupManager.Instance.openPopupCount);
		Assert.Equal("WORLD zh", world.text);
		// Labels in the statistics popup, which was already open, are refreshed as well.
		Assert.Equal(StringTable.aI() + " zh", Label(Row(StringTable.aI()), "itemName").text);
		Engine.Quit();
		StartTests.Start(data);
		// The chosen language was saved, so the restart loads it.
		Assert.Equal("zh", LanguageManager.Instance.currentLanguage);
		Assert.Equal("WORLD zh", Engine.FindActive("WorldLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ARegisteredTextDumpsAsXmlThatLoadsBackTheSameText()
	{
		LanguageManager.Instance.RegisterLanguage("note", "Tom & Jerry <3\n\"hi\"");
		System.Xml.XmlDocument dump = new System.Xml.XmlDocument();
		// OutputXML yields data elements without a root, so a root is wrapped around them before
		// parsing.
		dump.LoadXml("<language>" + LanguageManager.Instance.OutputXML() + "</language>");

		// The ampersand, angle bracket and quotes survive the round trip, while the newline comes
		// back as @.
		Assert.Equal("Tom & Jerry <3@\"hi\"", dump.SelectSingleNode("language/data[id='note']/text").InnerText);
	}

	[Fact]
	public void ToggleAndSetValueButtonsWriteTheSettingTheOutputsFollowItAndItIsKept()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		UIToggleButton toggle = Engine.FindActive("QualityToggle").GetComponent<UIToggleButton>();
		Assert.Null(Engine.FindActive("LowQualityMark"));

		GameHost.Perform("tap", "QualityToggle");
		GameHost.Perform("wait", "1");
		// The toggle writes its bool setting, which shows the mark and moves the switch to x = 40.
		Assert.True(VarManager.Instance.GetVar<bool>(PlayerPrefVars.LOW_GRAPHICS_QUALITY));
		Assert.NotNull(Engine.FindActive("LowQualityMark"));
		Assert.Equal(new Vector3(40f, 0f, 0f), Engine.FindActive("QualitySwitch").transform.localPosition);
		// The set-value buttons write fixed values, and the toggle's selected state follows the
		// setting.
		GameHost.Perform("tap", "HighQualityButton");
		Assert.False(toggle.selected);
		Assert.Null(Engine.FindActive("LowQualityMark"));
		GameHost.Perform("tap", "LowQualityButton");
		Assert.True(toggle.selected);
		GameHost.Perform("tap", "NicknameToggle");
		Assert.True(VarManager.Instance.GetVar<bool>(VariableName.IS_CUSTOM_NICKNAME));

		Engine.Quit();
		StartTests.Start(data);
		// Both settings were saved and are read back after the restart.
		Assert.True(Engine.FindActive("QualityToggle").GetComponent<UIToggleButton>().selected);
		Assert.True(Engine.FindActive("NicknameToggle").GetComponent<UIToggle>().value);
	}

	[Fact]
	public void TheAgreementDialogSubmitsOnlyWhileCheckedAndRecordsTheAnswer()
	{
		StartTests.Start(StartTests.NewDataFolder());
		SettingsManager.Instance.nickname = "Ann";
		EventManager.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.NICKNAME_INPUT));
		NicknameInputDialog dialog = UnityEngine.Object.FindObjectOfType<NicknameInputDialog>();
		Assert.Equal("Ann", dialog.nickLabel.text);

		// The first tap unchecks the agreement, which disables submit, and the second tap checks
		// it again.
		GameHost.Perform("tap", "scoreToggle");
		Assert.False(dialog.submitBtn.GetComponent<UIButton>().isEnabled);
		GameHost.Perform("tap", "scoreToggle");
		GameHost.Perform("tap", "submitBtn");

		Assert.True(VarManager.Instance.GetVar<bool>(VarConstants.AGREE_WITH_USER_PAYMENT_AGREEMENT));
		Assert.False(dialog.gameObject.activeSelf);
	}

	[Fact]
	public void TheResultsShareTakesAScreenshotOpensTheShareWithItsTextAndHandsItToTheSdk()
	{
		StartTests.Start(StartTests.NewDataFolder());
		// A daily task round, lost, ends in baskState.
		GameHost.Perform("tap", "startTaskGameBtn");
		RoundTests.Drop(0f);
		for (int i = 0; i < 3; i++) RoundTests.Drop(5f);
		Assert.Equal("baskState", StateManager.Instance.state);

		GameHost.Perform("tap", "_ShareButton");
		// The share saves a screenshot file and shows a flash effect that is gone a second later.
		string file = ScreenshotManager.Instance.screenshotFilePath;
		Assert.True(File.Exists(file));
		Assert.NotNull(Engine.FindActive("HUD_ScreenshotEffect(Clone)"));
		GameHost.Perform("wait", "1");
		Assert.Null(Engine.FindActive("HUD_ScreenshotEffect(Clone)"));
		string text = Engine.FindActive("inputContent").GetComponent<UIInput>().value;
		// The pattern accepts only share_text_00 to share_text_12, so the text is one of thirteen
		// keys, followed by the language code.
		Assert.True(System.Text.RegularExpressions.Regex.IsMatch(text, "^share_text_(0[0-9]|1[0-2]) en$"), text);
		Assert.Equal(1, VarManager.Instance.GetVar<int>(StringTable.km()));
		// The handoff is visible only as a console line naming the screenshot path and the quoted
		// share text.
		string log = Log(() => GameHost.Perform("tap", "butCamare"));

		Assert.Contains("ShareWithRalmetor " + file + " \"" + text + "\"", log);
		Assert.Equal(0, PopupManager.Instance.openPopupCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TheRatingPromptAsksOnceADayAndTheRateButtonOpensTheStorePage()
	{
		string data = StartTests.NewDataFolder();
		// On a new data folder, the rating prompt is asked during start.
		Assert.Contains("askForReviewNow txt_rate_title en: txt_rate_message en", Log(() => StartTests.Start(data)));
		Engine.Quit();

		// A restart on the same data does not ask again, while the rate button still opens the
		// store page.
		string log = Log(() =>
		{
			StartTests.Start(data);
			GameHost.Perform("tap", "RateUsButton");
		});
		Assert.DoesNotContain("askForReviewNow", log);
		Assert.Contains("openReviewPageInPlayStore", log);
	}

	[Fact]
	public void TheWebPageButtonsOpenTheirPageAndTheSupportOneRecordsTheOptIn()
	{
		StartTests.Start(StartTests.NewDataFolder());
		int opened = 0;
		EventManager.Instance.AddEventListener(InteractionEvent.WEBPAGE_OPENED, e => opened++);

		// The page button opens its page without setting the support opt-in. The support button
		// sets it, and each button counts as one opened page.
		string log = Log(() => GameHost.Perform("tap", "WebPageButton"));
		Assert.Contains("showWebView http://support.example/", log);
		Assert.False(VarManager.Instance.GetVar<bool>(SettingsManager.SOCIAL_MEDIA_SUPPORT));
		GameHost.Perform("tap", "SocialMediaSupportButton");

		Assert.True(VarManager.Instance.GetVar<bool>(SettingsManager.SOCIAL_MEDIA_SUPPORT));
		Assert.Equal(2, opened);
	}

	[Fact]
	public void InTheWizardTestSpaceTogglesBetweenTheTwoAnimations()
	{
		// Here the wizard test scene is loaded instead of going through the normal start.
		GameHost.Boot(StartTests.NewDataFolder());
		Engine.LoadScene(GameHost.WIZARD_TEST_SCENE);
		GameHost.Perform("wait", "0.1");
		tk2dSpriteAnimator wizard = UnityEngine.Object.FindObjectOfType<tk2dSpriteAnimator>();

		// Each Space press switches between the two animations, beginning with the first.
		GameHost.Perform("key", "Space");
		Assert.True(wizard.IsPlaying(StringTable.Th()));
		GameHost.Perform("key", "Space");
		Assert.True(wizard.IsPlaying(StringTable.TI()));
		GameHost.Perform("key", "Space");
		Assert.True(wizard.IsPlaying(StringTable.Th()));
	}
}
