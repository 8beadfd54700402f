using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The menu tutorials a new player meets after the in-game ones, and the tilt slide's steering.
public class TutorialTests
{
	const float Dt = 1f / 30f;

	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Dt)
			Engine.Step(Dt);
	}

	static void Until(System.Func<bool> done, float maxSeconds)
	{
		for (float t = 0; t < maxSeconds && !done(); t += Dt)
			Engine.Step(Dt);
		Assert.True(done());
	}

	static void Swipe(Vector3 way)
	{
		var from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		for (int i = 0; i <= 4; i++)
		{
			Engine.SetMouse(from + way * (Screen.height / 5f) * i / 4f, true);
			Engine.Step(Dt);
		}
		Engine.SetMouse(from + way * (Screen.height / 5f), false);
		Engine.Step(Dt);
	}

	// the in-game tutorial's next step, which pauses the run
	static void Step()
	{
		GameTest.Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, "the run");
		GameTest.Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Paused, "the next step");
	}

	static GameObject Pop(string name)
	{
		return GameTest.Until(name + "(Clone)");
	}

	// the sequence pop's next step, once its text has been typed
	static void Next(string path)
	{
		Run(3f);
		GameTest.Click(path);
	}

	[Fact]
	public void AfterTheFirstRunTheMenuTutorialLeadsToTheLobbyAndIsSaved()
	{
		string mid = "tut" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
		GameTest.Start(mid);
		GamePlayData.Cleanup();	// the road level a fresh start has (other tests' runs leave theirs)
		Engine.LoadFirstScene();
		GameTest.Until("IntroPop(Clone)/Body/SkipButton");
		GameTest.Click("IntroPop(Clone)/Body/SkipButton");
		GameTest.Until("SettingLanguagePop(Clone)/Body/EN");
		GameTest.Click("SettingLanguagePop(Clone)/Body/EN");
		GameTest.Click("SettingLanguagePop(Clone)/Body/OkayButton");
		// the first run: the in-game tutorial's steps
		GameTest.Until(() => Application.loadedLevel == 8 && InGameManager.Loaded, "the tutorial run");
		for (int i = 0; i < 2; i++)
		{
			Step();
			Next("IUTutorialPop(Clone)/Body/NextButton");
		}
		foreach (Vector3 way in new[] { Vector3.right, Vector3.left, Vector3.down, Vector3.up })
		{
			Step();
			Swipe(way);
		}
		Step();
		Next("IUTutorialPop(Clone)/Body/NextButton");

		// the result, then (after the level-up pop and the rank-up pop over the players already on the server, if any) the menu tutorial over it
		GameTest.Until(() =>
		{
			IUResultLevelUpPop up = UnityEngine.Object.FindObjectOfType<IUResultLevelUpPop>();
			if (up != null && up.CompleteShow)
				up.OnClickClose();
			IUResultRankUpPop rank = UnityEngine.Object.FindObjectOfType<IUResultRankUpPop>();
			if (rank != null && rank.CompleteShow)
				rank.OnClickClose();
			return Engine.FindByPath("INGAME_MENU_AFTER_INITIAL(Clone)") != null;
		}, "the menu tutorial after the first run", 300f);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<IUResultPop>());
		Next("INGAME_MENU_AFTER_INITIAL(Clone)/Body/TouchButton");
		Next("INGAME_MENU_AFTER_INITIAL(Clone)/Body/TouchButton");
		Assert.True(Engine.FindByPath("INGAME_MENU_AFTER_INITIAL(Clone)/Body/OnClickCloseResultPop").activeInHierarchy);
		Next("INGAME_MENU_AFTER_INITIAL(Clone)/Body/OnClickCloseResultPop");

		// its button closes the result: the lobby, and the lobby's own tutorial
		Pop("MENU_LOBBY_INITIAL");
		Assert.Equal((int)LRSceneType.LOBBY, Application.loadedLevel);
		Run(3f);
		Assert.Equal("This is the\ntitle screen!", GameTest.Text("MENU_LOBBY_INITIAL(Clone)/Body/TextContainer/TextComponent/Message"));

		// saved on the server: a new session of the same player has it done, and the lobby's still to come
		GameTest.Login(mid);
		Assert.True(LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_MENU_AFTER_INITIAL));
		Assert.False(LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_INITIAL));
	}

	static float X { get { return ((MonoBehaviour)PlayerController.Tilt).transform.localPosition.x; } }

	[Fact]
	public void TiltMovesTheRunnerSidewaysOnTheTiltSlide()
	{
		// a run from level 1, as InGameTests.ToLevel2: level 2 has a tilt slide past its first road
		Engine.Reset();
		GamePlayData.Cleanup();
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", "tilt");
		PlayerPrefs.DeleteAll();
		Engine.RegisterScene(7, "InGame", "Scenes/InGame/InGameManager", "Scenes/InGame/Player", "Scenes/InGame/CameraSelector", "Scenes/InGame/IUInGameUI", "Scenes/Main/EventSystem");
		var kept = new GameObject("Managers");
		kept.AddComponent<DontDestroyOnLoad>();
		kept.AddComponent<InGameParameters>();
		Engine.Step(Dt);
		GameInfoManager.SetShopInfoList(new List<LRShopInfo>());
		GameInfoManager.SetUserLevelList(new List<LRUserLevel>());
		LineManager.GAME_SERVER_URL = "http://127.0.0.1:9";
		GamePlayData.PlayLevelUP();
		InGameParameters.ClearGameEvent();
		InGameParameters.SetPlayInfo(new List<LRCharacter> { GameInfoDB.GetCharacter(new LRCharacter(200004)) }, new List<LRBoostItem>(), 0);
		InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 1.0f, 0, new List<LREpisodeMission>());
		InGameParameters.SetTutorial(false, false);
		InGameParameters.SetMode(LRInGameMode.INGAME_MODE_NORMAL);
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);

		Until(() => PlayerController.Tilt.Tilting, 60f);
		Run(2f);
		Assert.Equal(0f, X, 1);
		Engine.SetAcceleration(new Vector3(-0.5f, 0f, 0f));
		Run(1f);
		Assert.True(X < -0.5f, "x " + X);
		Engine.SetAcceleration(new Vector3(0.5f, 0f, 0f));
		Run(2f);
		Assert.True(X > 0.5f, "x " + X);
		Engine.SetAcceleration(Vector3.zero);
	}
}
