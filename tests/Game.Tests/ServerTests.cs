/*
 * Drives the gift code dialog through GameHost taps and checks what reached the local server, read
 * back from server.log in the data folder. Submit waits one second to catch the notice panel, then
 * two more before returning. A codes file written before Start decides which code can be redeemed
 * and what it pays. The last test checks LogUtil's AES round trip on its own.
 */
using System.IO;
using System.Security.Cryptography;
using Common;
using UnityEngine;
using Xunit;

public class ServerTests
{
	internal static string ServerLog(string data)
	{
		return File.ReadAllText(Path.Combine(data, "server.log"));
	}

	/// <summary>Types the code into the open gift dialog and submits it; the notice shown, or null.</summary>
	private static string Submit(string code)
	{
		GameHost.Perform("tap", "codeInput");
		GameHost.Perform("type", code);
		GameHost.Perform("tap", "submitBtn");
		GameHost.Perform("wait", "1");
		GradientNumberPanel notice = Object.FindObjectOfType<GradientNumberPanel>();
		// A null result means no notice panel was up after the first second, which is what a
		// successful redemption shows.
		string shown = notice == null ? null : notice.numberLabel.text;
		GameHost.Perform("wait", "2");
		return shown;
	}

	[Fact]
	public void AListedCodeIsRedeemedWithItsRewardsIntoTheVariablesAndTheDialog()
	{
		string data = StartTests.NewDataFolder();
		// Each line holds a code followed by name=amount rewards; the amounts 100, 5, 1, 2 and 3
		// are the ones asserted on the variables below.
		File.WriteAllText(Path.Combine(data, GameServers.CODES_FILE), "XS123456 coin=100 diamond=5 brick_dash=1 more_score=2 more_energy=3\n");
		StartTests.Start(data);
		GameHost.Perform("tap", "GiftExchangeButton");

		Assert.Null(Submit("XS123456"));
		GiftExchangeDialog dialog = Object.FindObjectOfType<GiftExchangeDialog>();
		Assert.Equal(100, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.Equal(5, VarManager.Instance.GetVar<int>(VarConstants.DIAMOND_COUNT));
		Assert.Equal(1, VarManager.Instance.GetVar<int>(VarConsts.VAR_NAME_CUR_USER_BRICKDASH));
		Assert.Equal(2, VarManager.Instance.GetVar<int>(VarConsts.VAR_NAME_CUR_USER_MORE_SCORE));
		Assert.Equal(3, VarManager.Instance.GetVar<int>(VarConsts.VAR_NAME_CUR_USER_MORE_WAIT));
		Assert.Equal("100", dialog.coinLabel.text);
		Assert.Equal("3", dialog.energyLabel.text);
		Assert.True(dialog.bonusContainer.activeSelf);
		Assert.False(dialog.codeInput.gameObject.activeSelf);
		Assert.Contains("\"mhtype\":1,\"gift_key\":\"XS123456\"", ServerLog(data));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EmptyAndShortCodesAreRefusedUnsentWrongAndUnreachedOnesGetTheirErrors()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		GameHost.Perform("tap", "GiftExchangeButton");

		Assert.Equal(LanguageManager.Gets(Language.id.HINT48), Submit(""));
		// A seven-character code gets a different notice from an empty one, and neither is sent,
		// since the log shows no gift query.
		Assert.Equal(LanguageManager.Gets(Language.id.HINT46), Submit("XS12345"));
		Assert.DoesNotContain("gift query", ServerLog(data));
		Assert.Equal(LanguageManager.Gets(Language.id.HINT47), Submit("XS999999"));
		// With the gift host removed from the host map, the request cannot reach the server, and
		// the same unknown code now gets HINT54.
		Engine.hostMap.Remove("gift.example");
		Assert.Equal(LanguageManager.Gets(Language.id.HINT54), Submit("XS999999"));
		Assert.Equal(0, VarManager.Instance.GetVar<int>(VarKey.COINS));
		Assert.True(Object.FindObjectOfType<GiftExchangeDialog>().submitBtn.gameObject.activeSelf);
	}

	[Fact]
	public void TheLoginAtStartAndTheLogoutAtQuitReachTheLogServerDecrypted()
	{
		string data = StartTests.NewDataFolder();
		StartTests.Start(data);
		Engine.Quit();

		string log = ServerLog(data);
		Assert.Contains("log " + EventNames.Login + ": {", log);
		Assert.Contains("\"" + NEConstants.key_AppVersionCode + "\":86", log);
		Assert.Contains("log " + EventNames.Logout + ": {", log);
	}

	[Fact]
	public void PayloadsDecryptToTheirTextWithTheFixedAndWithARandomIV()
	{
		LogUtil log = LogUtil.Instance;
		// Passing true uses a random IV, so two encryptions of the same text differ, and the
		// decrypted text carries trailing '\0' padding that the test trims.
		byte[] first = log.AESEncrypt("{\"coin\":1}", CipherMode.CBC, true);
		byte[] second = log.AESEncrypt("{\"coin\":1}", CipherMode.CBC, true);
		byte[] fixedIV = log.AESEncrypt("{\"coin\":1}", CipherMode.CBC);

		Assert.NotEqual(first, second);
		Assert.Equal("{\"coin\":1}", log.AESDecrypt(second, CipherMode.CBC, true).TrimEnd('\0'));
		// Without that flag the IV is fixed, so the same text encrypts to equal bytes and decrypts
		// with no padding left.
		Assert.Equal(fixedIV, log.AESEncrypt("{\"coin\":1}", CipherMode.CBC));
		Assert.Equal("{\"coin\":1}", log.AESDecrypt(fixedIV, CipherMode.CBC));
		Assert.Single(log.AESEncrypt(string.Empty, CipherMode.CBC));
		Assert.Equal(string.Empty, log.AESDecrypt(new byte[15], CipherMode.CBC, true));
	}
}
