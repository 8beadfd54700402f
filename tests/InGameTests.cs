using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The run in the in-game scene (scene 7), entered as the lobby's start button leaves it: InGameParameters on a kept
// object filled through SetPlayInfo/SetThemeInfo/SetMode, then the scene's root prefabs and the theme-0 map file.
public class InGameTests
{
	const float Dt = 1f / 30f;

	public InGameTests()
	{
		Lobby();
		Start(200004);
	}

	// What the lobby leaves behind (the kept InGameParameters and the server's game info).
	static void Lobby()
	{
		Engine.Reset();
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "LineRushTests", "ingame");
		PlayerPrefs.DeleteAll();
		Engine.RegisterScene(7, "InGame", "Scenes/InGame/InGameManager", "Scenes/InGame/Player", "Scenes/InGame/CameraSelector", "Scenes/InGame/IUInGameUI", "Scenes/Main/EventSystem");
		var kept = new GameObject("Managers");
		kept.AddComponent<DontDestroyOnLoad>();
		kept.AddComponent<InGameParameters>();
		Engine.Step(Dt);
		GameInfoManager.SetShopInfoList(new List<LRShopInfo>());
		GameInfoManager.SetUserLevelList(new List<LRUserLevel>());
		LineManager.GAME_SERVER_URL = "http://127.0.0.1:9";
	}

	// The lobby's play button: the runners and the theme into InGameParameters, then the in-game scene.
	static void Start(params int[] runners)
	{
		InGameParameters.ClearGameEvent();
		InGameParameters.SetPlayInfo(new List<int>(runners).ConvertAll(id => GameInfoDB.GetCharacter(new LRCharacter(id))), new List<LRBoostItem>(), 0);
		InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 1.0f, 0, new List<LREpisodeMission>());	// theme 0's rps
		InGameParameters.SetTutorial(false, false);
		InGameParameters.SetMode(LRInGameMode.INGAME_MODE_NORMAL);

		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);
	}

	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Dt)
			Engine.Step(Dt);
	}

	static void Until(Func<bool> done, float maxSeconds)
	{
		for (float t = 0; t < maxSeconds && !done(); t += Dt)
			Engine.Step(Dt);
		Assert.True(done());
	}

	static float Z { get { return PlayerController.RigidbodyTransform.position.z; } }

	// The host's swipe: a finger drag of a fifth of the screen over a few frames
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

	[Fact]
	public void StageLoadsFromTheMapFile()
	{
		Assert.Equal(2, MapFileManager.LevelInfo.levelCount);
		Assert.NotNull(MapFileManager.BossInfo.prefab);
		Assert.NotNull(RoadPatternSpawner.CurRoad.roadPrefabInfo);
		Assert.Equal("O_CH_200004(Clone)", PlayerController.CharTransform.name);
		Assert.Equal(1f, InGameManager.ReadyProgress);
	}

	[Fact]
	public void RunnerRunsForward()
	{
		float z = Z;
		Run(2f);
		Assert.True(Z > z + 15f, "moved " + (Z - z));
	}

	[Fact]
	public void SwipeChangesTheLane()
	{
		Assert.Equal(eLineType.Center, PlayerController.RunCtrl.Path.CurrentLane);
		Swipe(Vector3.left);
		Run(0.5f);
		Assert.Equal(eLineType.Left, PlayerController.RunCtrl.Path.CurrentLane);
		Swipe(Vector3.right);
		Run(0.5f);
		Assert.Equal(eLineType.Center, PlayerController.RunCtrl.Path.CurrentLane);
	}

	[Fact]
	public void SwipeUpJumpsAndLands()
	{
		Swipe(Vector3.up);
		Run(0.2f);
		Assert.True(PlayerController.RigidbodyTransform.localPosition.y > 1f);
		Assert.False(PlayerController.JumpCtrl.IsOnGround);
		Run(1.5f);
		Assert.True(PlayerController.JumpCtrl.IsOnGround);
		Assert.Equal(0f, PlayerController.RigidbodyTransform.localPosition.y, 2);
	}

	[Fact]
	public void RoadsSpawnAheadAndDespawnBehind()
	{
		RoadInfoBase first = RoadPatternSpawner.CurRoad;
		Assert.NotNull(RoadPatternSpawner.NextRoad);
		Until(() => !ReferenceEquals(RoadPatternSpawner.CurRoad, first), 30f);
		Run(20f);
		Assert.False(first.gameObject.activeSelf);
		Assert.Null(first.PrefabTransform);
		Assert.True(RoadPatternSpawner.CurRoad.transform.position.z > 250f);
	}

	[Fact]
	public void CoinsRaiseTheCherryCount()
	{
		// the connect road's first row: four cherries in the centre lane at z 120..135
		Until(() => Z > 110f, 5f);
		int cherries = InGameParameters.cherryIGP;
		Until(() => Z > 140f, 5f);
		Assert.Equal(cherries + 4, InGameParameters.cherryIGP);
	}

	[Fact]
	public void ItemStartsItsSkill()
	{
		Assert.False(PlayerController.FindSkill(SkillType.MagnetSkill).IsSkillRunning);
		Until(() => Z > 165f, 10f);
		Assert.True(PlayerController.FindSkill(SkillType.MagnetSkill).IsSkillRunning);
	}

	[Fact]
	public void ObstacleHitLowersEnergy()
	{
		Until(() => Z > 190f, 10f);
		float energy = InGameParameters.CurrentEnergy;
		Until(() => Z > 205f, 5f);
		Assert.True(InGameParameters.CurrentEnergy < energy - 10f, energy + " -> " + InGameParameters.CurrentEnergy);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void EnergyDrainsWhileRunning()
	{
		float energy = InGameParameters.CurrentEnergy;
		Run(2f);
		Assert.InRange(energy - InGameParameters.CurrentEnergy, 1.5f, 2.5f);
	}

	[Fact]
	public void ScoreAndDistanceGrow()
	{
		float distance = InGameParameters.distanceIGP;
		float score = InGameParameters.scoreIGP;
		Run(3f);
		Assert.True(InGameParameters.distanceIGP > distance + 20f);
		Assert.True(InGameParameters.scoreIGP > score);
	}

	[Fact]
	public void EmptyEnergyEndsTheRunWithTheResult()
	{
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.GameOver, 150f);
		Assert.Equal(0f, InGameParameters.CurrentEnergy);
		Until(() => UnityEngine.Object.FindObjectOfType<IUResultPop>() != null, 10f);
		float z = Z;
		Run(1f);
		Assert.Equal(z, Z);
	}

	[Fact]
	public void EmptyEnergyRelaysToTheNextRunner()
	{
		Lobby();
		Start(200004, 210003);
		Until(() => InGameParameters.Runner.itemId == 210003, 150f);
		Until(() => !InGameParameters.PlayerChangingFlag, 10f);
		Assert.Equal("O_CH_210003(Clone)", PlayerController.CharTransform.name);
		Assert.True(InGameParameters.CurrentEnergy > 0f);
		float z = Z;
		Run(2f);
		Assert.True(Z > z + 15f);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void SallyItemOpensTheBossModeUntilTheBossRunsAway()
	{
		// the connect road's sally item (all letters) waits in the left lane at z 290
		Until(() => Z > 270f, 20f);
		Swipe(Vector3.left);
		Until(() => InGameManager.BossPlayMode, 5f);
		Until(() => UnityEngine.Object.FindObjectOfType<CtrlBossBase>() != null, 5f);
		float distance = InGameParameters.distanceIGP;
		Run(10f);
		Assert.Equal(distance, InGameParameters.distanceIGP);
		Until(() => !InGameManager.BossPlayMode, 60f);
		Run(2f);
		Assert.True(InGameParameters.distanceIGP > distance);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void CameraFollowsTheRunner()
	{
		CameraSelector selector = UnityEngine.Object.FindObjectOfType<CameraSelector>();
		Assert.Equal(CameraSelector.CAMERATYPE.Run, selector.curCamera.CameraType);
		Swipe(Vector3.up);
		Assert.Equal(CameraSelector.CAMERATYPE.Jump, selector.curCamera.CameraType);
		Run(1f);
		Vector3 offset = CameraSelector.MainCamera.transform.position - PlayerController.CharTransform.position;
		Assert.True(offset.z < -2f && offset.y > 1f, "camera offset " + offset);
	}

	[Fact]
	public void PauseButtonStopsTheRun()
	{
		GameObject pause = Engine.FindByPath("IUInGameUI/HUD/IUHUDBasic(Clone)/Pause");
		foreach (UnityEngine.EventSystems.IPointerClickHandler h in pause.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>())
			h.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { pointerPress = pause });
		Assert.Equal(InGameManager.PLAYSTATE.Paused, InGameManager.PlayState);
		float z = Z;
		Run(1f);
		Assert.Equal(z, Z, 1);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<IUPausePop>());
	}
}
