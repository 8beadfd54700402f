using UnityEngine;
using Xunit;
using static GameTest;

// The boot of a new player: splash, intro, LINE connect, language choice, LINE login and server login
// against the server stand-in, then the lobby with the account's values.
public class BootTests
{
	[Fact]
	public void NewPlayerChoosesLanguageAndReachesLobby()
	{
		Start("boot" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
		Engine.LoadFirstScene();
		Until("IntroPop(Clone)/Body/SkipButton");
		Click("IntroPop(Clone)/Body/SkipButton");
		Until("SettingLanguagePop(Clone)/Body/JA");
		Click("SettingLanguagePop(Clone)/Body/JA");
		Click("SettingLanguagePop(Clone)/Body/OkayButton");

		Until(() => Engine.FindByPath("TopStateUI/Ruby/Count") != null && Text("TopStateUI/Ruby/Count") != "", "the lobby");
		Assert.Equal(LRLanguageCode.JA, MUPreference.GetLanguage());
		Assert.Equal((int)LRSceneType.LOBBY, Application.loadedLevel);
		Assert.NotNull(Object.FindObjectOfType<MULobbyUI>());
		LRAccount account = GameInfoManager.GetAccount();
		Assert.Equal(account.ruby.ToString(), Text("TopStateUI/Ruby/Count"));
		Assert.Equal(account.coin.ToString(), Text("TopStateUI/Coin/Count").Replace(",", ""));
		Assert.NotNull(Engine.FindByPath("MULobbyUI/RunnerView/Runner/O_CH_" + GameInfoManager.Runner + "(Clone)"));
	}

	// The app left for longer than the idle limit: on return the LINE token is verified again, then the time-out
	// popup's OK restarts the game from the splash.
	[Fact]
	public void BackFromTheBackgroundAfterHalfAnHourRestarts()
	{
		Login("away" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
		Engine.SendApplicationFocus(false);
		Engine.SendApplicationPause(true);
		Engine.PassRealTime(31f * 60f);
		Engine.SendApplicationPause(false);
		Engine.SendApplicationFocus(true);
		Until("CommonPop(Clone)/Body/OkaySingleButton");
		Assert.Equal("Time out.\nReturning to the main screen.", Text("CommonPop(Clone)/Body/TextSingle"));
		Click("CommonPop(Clone)/Body/OkaySingleButton");
		Until(() => Application.loadedLevel == (int)LRSceneType.SPLASH, "the restart");
	}

	[Fact]
	public void BackKeyOnTheTitleAsksAndOkEndsTheProgram()
	{
		Start("quit" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
		MUPreference.SetLanguage(LRLanguageCode.EN);
		Engine.LoadFirstScene();
		Until("IntroPop(Clone)/Body/SkipButton");
		Click("IntroPop(Clone)/Body/SkipButton");
		Until(() => Application.loadedLevel == (int)LRSceneType.MAIN && Object.FindObjectOfType<UEPopup>() == null, "the title during the login");
		Engine.KeyTap(KeyCode.Escape);
		Until("CommonPop(Clone)/Body/OkayDualButton");
		Assert.Equal(LRLocalize.GetText(LRLanguage.TextType.MSG_QUIT_GAME), Text("CommonPop(Clone)/Body/TextSingle"));
		Click("CommonPop(Clone)/Body/OkayDualButton");
		Until(() => Engine.HasQuit, "the quit");
		Assert.Equal((int)LRSceneType.EXIT, Application.loadedLevel);
	}
}
