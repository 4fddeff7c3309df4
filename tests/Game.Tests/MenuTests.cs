/*
 * Covers menu navigation on a started game. It browses worlds by button and by swipe, stacks
 * popups that PopupManager counts and closes, and opens dialogs through a NamedEvent that pause
 * the game until they are closed. Each test starts from its own new data folder.
 */
using Tasks;
using Text;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void WorldSelectBrowsesRefusesALockedWorldAndStartsAnUnlockedOne()
	{
		StartTests.Start(StartTests.NewDataFolder());

		GameHost.Perform("tap", StringTable.nextButtonName());
		// The wait gives the world move time to run before the index is checked.
		GameHost.Perform("wait", "1");
		Assert.Equal(1, WorldManager.Instance.currentWorldIndex);
		GameHost.Perform("swipe", "left");
		Assert.Equal(2, WorldManager.Instance.currentWorldIndex);
		GameHost.Perform("swipe", "right");
		// The world shown here is locked, so its start button is disabled, and tapping it leaves
		// the state at mainState.
		Assert.False(GameObject.Find("StartButton").GetComponent<UIImageButton>().isEnabled);
		GameHost.Perform("tap", "StartButton");
		Assert.Equal("mainState", StateManager.Instance.state);

		// Going back to world 0, which is unlocked, lets the start button leave the menu.
		GameHost.Perform("tap", StringTable.backButtonName());
		GameHost.Perform("tap", "StartButton");

		Assert.Equal(0, WorldManager.Instance.currentWorldIndex);
		Assert.Equal(StringTable.ma(), StateManager.Instance.state);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void PopupsStackAreCountedAndCloseFromTheTopOrByObject()
	{
		StartTests.Start(StartTests.NewDataFolder());
		int opened = 0, closed = 0;
		EventManager.Instance.AddEventListener(GameEventName.OPEN, e => opened++);
		EventManager.Instance.AddEventListener(GameEventName.CLOSED, e => closed++);

		GameHost.Perform("tap", "ShopButton");
		GameObject first = Engine.FindActive("ShopWindow(Clone)");
		// A second tap opens another shop window on top, giving two open popups.
		GameHost.Perform("tap", "ShopButton");
		Assert.Equal(2, PopupManager.Instance.openPopupCount);
		GameHost.Perform("tap", "StartButton");
		// With popups open, the state reports the shop popup and not a round.
		Assert.Equal(VarConsts.SHOP_STATE_POPUP, StateManager.Instance.state);

		PopupManager.Instance._CloseTopPopup();
		Assert.Equal(1, PopupManager.Instance.openPopupCount);
		Assert.True(first.activeSelf);
		PopupManager.Instance.ClosePopup(first);
		// Closing the same object twice counts only once, as opened and closed both end at 2.
		PopupManager.Instance.ClosePopup(first);
		PopupManager.Instance._CloseTopPopup();

		Assert.Equal(0, PopupManager.Instance.openPopupCount);
		Assert.Equal(2, opened);
		Assert.Equal(2, closed);
		// Unity's overloaded == makes a destroyed object compare equal to null, so this shows the
		// closed window was destroyed.
		Assert.True(first == null);
	}

	[Fact]
	public void ANamedEventOpensTheDialogOfItsTypeUntilItIsClosed()
	{
		StartTests.Start(StartTests.NewDataFolder());
		SettingsManager.Instance.nickname = "Ann";

		EventManager.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.END_GAME));
		EndGameDialog dialog = Object.FindObjectOfType<EndGameDialog>();
		// A second popup event leaves the first dialog's contents in place.
		EventManager.Instance.DispatchEvent(new NamedEvent(StringTable.NI(), PopupType.ACTIVATION_CODE_INPUT));

		Assert.Equal("Ann", dialog.nicknameLabel.text);
		Assert.True(GameManager.Instance.paused);
		EventManager.Instance.DispatchEvent(new NamedEvent(EventManager.DIALOG_CLOSED, null));
		Assert.False(dialog.gameObject.activeSelf);
		Assert.False(GameManager.Instance.paused);
	}
}
