/*
 * Opens the ranking dialog on a started game and checks how it fills its 30 rows. ANSWER is a JSON
 * rank answer with two entries, the second of which has the Account given as MyAccount. The second
 * test feeds ANSWER straight to the dialog's NetResultCallback through SendMessage, without any
 * network call.
 */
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
	public void TheRankingsErrorWhileSignedOutGivesTheSwitchBackSoItAsksForTheTopList()
	{
		RankingListDialog dialog = OpenRanking();
		GameHost.Perform("tap", "switchRankingBtn");
		GameHost.Perform("wait", "1");

		// After the failing switch, the button is back on the top list, shows its normal text and
		// is enabled, while all rows stay empty.
		Assert.True(dialog.switchRankingBtn.isTop);
		Assert.NotEqual(StringConstants.RANK_LOADING_TEXT, dialog.switchRankingBtn.btnLabel.text);
		Assert.True(dialog.switchRankingBtn.GetComponent<UIButton>().isEnabled);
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
		// The row whose Account matches MyAccount gets the highlight colour and the other rows do
		// not.
		Assert.Equal((Color)new Color32(189, 110, 37, 255), rows[1].background.color);
		Assert.NotEqual(rows[1].background.color, rows[0].background.color);
		Assert.Equal(string.Empty, rows[2].nameLabel.text);
		// The scroll value is (rank - 5) / 20, here (2 - 5) / 20 = -0.15.
		Assert.Equal((2 - 5) / 20f, dialog.scrollBar.value);
		Assert.True(dialog.switchRankingBtn.GetComponent<UIButton>().isEnabled);
	}
}
