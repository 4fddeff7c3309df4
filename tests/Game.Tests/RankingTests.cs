using Text;
using UnityEngine;
using Utility;
using Xunit;

public class RankingTests
{
	private const string ANSWER = "{\"ErrCode\":0,\"OpCode\":6,\"MyAccount\":\"b\",\"RankList\":[" +
		"{\"Name\":\"Ann\",\"Rank\":1,\"Score\":90,\"Account\":\"a\"},{\"Name\":\"Bob\",\"Rank\":2,\"Score\":80,\"Account\":\"b\"}]}";

	private static RankingListDialog OpenRanking()
	{
		StartTests.Start(StartTests.NewDataFolder());
		GameHost.Perform("tap", "RankingListButton");
		GameHost.Perform("wait", "1");
		return Object.FindObjectOfType<RankingListDialog>();
	}

	[Fact]
	public void TheRankingAsksForMyRankAndStaysLoadingWithItsSwitchOffWhileSignedOut()
	{
		RankingListDialog dialog = OpenRanking();
		GameHost.Perform("tap", "switchRankingBtn");
		GameHost.Perform("wait", "1");

		Assert.False(dialog.switchRankingBtn.isTop);
		Assert.Equal(StringConstants.RANK_LOADING_TEXT, dialog.switchRankingBtn.btnLabel.text);
		Assert.False(dialog.switchRankingBtn.GetComponent<UIButton>().isEnabled);
		RankingScrollItem[] rows = dialog.rankingGrid.GetComponentsInChildren<RankingScrollItem>();
		Assert.Equal(30, rows.Length);
		Assert.All(rows, row => Assert.Equal(string.Empty, row.nameLabel.text));
		GameHost.Perform("tap", "closeDialogBtn");
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void ARankAnswerFillsTheRowsMarksThePlayersOwnAndScrollsToIt()
	{
		RankingListDialog dialog = OpenRanking();
		dialog.gameObject.SendMessage("NetResultCallback", ANSWER);

		RankingScrollItem[] rows = dialog.rankingGrid.GetComponentsInChildren<RankingScrollItem>();
		Assert.Equal("Ann", rows[0].nameLabel.text);
		Assert.Equal("80", rows[1].scoreLabel.text);
		Assert.Equal("2", rows[1].rankLabel.text);
		Assert.Equal((Color)new Color32(189, 110, 37, 255), rows[1].background.color);
		Assert.NotEqual(rows[1].background.color, rows[0].background.color);
		Assert.Equal(string.Empty, rows[2].nameLabel.text);
		Assert.Equal((2 - 5) / 20f, dialog.scrollBar.value);
		Assert.True(dialog.switchRankingBtn.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void AWorldLeaderboardShowsTheFallbackRowsWithThePlayersBestAndReloadsOnTheMenu()
	{
		StartTests.Start(StartTests.NewDataFolder());
		SettingsManager.Instance.nickname = "Ann";
		string best = StringTable.HardcoreWorldName() + StringTable.Height();
		VarManager.Instance.SetVar(best, 3000.4f);
		GameObject.Find("WorldMenu").GetComponent<SubMenu>().CreateSubMenu(WorldManager.Instance.GetMenuGroup(StringTable.HardcoreWorldName()));
		Engine.Step();

		LeaderboardRenderer board = Object.FindObjectOfType<LeaderboardRenderer>();
		LeaderboardItemRenderer[] rows = board.GetComponentsInChildren<LeaderboardItemRenderer>();
		Assert.Equal(6, rows.Length);
		Assert.Equal(LanguageManager.Gets("leaderboard_demo_david"), OptionsTests.Label(rows[0], "NameLabel").text);
		Assert.Equal("Ann", OptionsTests.Label(rows[3], "NameLabel").text);
		Assert.StartsWith("3000", OptionsTests.Label(rows[3], "ScoreLabel").text);
		Assert.NotEqual(OptionsTests.Label(rows[2], "NameLabel").color, OptionsTests.Label(rows[3], "NameLabel").color);

		VarManager.Instance.SetVar(best, 6000f);
		StateManager.Instance.state = StringTable.ma();
		StateManager.Instance.state = "mainState";
		rows = board.GetComponentsInChildren<LeaderboardItemRenderer>();
		Assert.Equal("Ann", OptionsTests.Label(rows[0], "NameLabel").text);
		Assert.Equal(6, rows.Length);
	}
}
