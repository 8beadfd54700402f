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
		GamePlayData.Cleanup();	// the road level, as InGameManager.Reset leaves it when a run is left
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
			Step();
	}

	static void Until(Func<bool> done, float maxSeconds)
	{
		for (float t = 0; t < maxSeconds && !done(); t += Dt)
			Step();
		Assert.True(done());
	}

	// How far along the road the runner is: a run's first road runs along z, the corners turn the road after it
	static float Z;
	static Transform rig;
	static Vector3 last;

	static void Step()
	{
		Engine.Step(Dt);
		if (!InGameManager.Loaded || !PlayerController.Loaded)
			return;
		Transform now = PlayerController.RigidbodyTransform;
		if (ReferenceEquals(now, rig))
			Z += Vector3.Dot(now.position - last, PlayerController.BaseTransform.forward);
		else
			Z = now.position.z;
		rig = now;
		last = now.position;
	}

	// The host's swipe: a finger drag of a fifth of the screen over a few frames
	static void Swipe(Vector3 way)
	{
		var from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		for (int i = 0; i <= 4; i++)
		{
			Engine.SetMouse(from + way * (Screen.height / 5f) * i / 4f, true);
			Step();
		}
		Engine.SetMouse(from + way * (Screen.height / 5f), false);
		Step();
	}

	[Fact]
	public void StageLoadsFromTheMapFile()
	{
		Assert.Equal(4, MapFileManager.LevelInfo.levelCount);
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
	public void SwipeDownSlidesThenRunsAgain()
	{
		// the character's controller (15_Controller/CH_Cony_Controller): Slide 0.6 s -> Slide_End -> Run
		CapsuleCollider body = (CapsuleCollider)PlayerController.Prefab.charCtrl.collider;
		Swipe(Vector3.down);
		Run(0.3f);
		Assert.Equal(MoveState.Slide, PlayerController.Ani.State);
		Assert.Equal(0.75f, body.height);
		Run(1.5f);
		Assert.Contains(PlayerController.Ani.State, new[] { MoveState.Run, MoveState.Run_Idle });
		Assert.True(body.height > 1f, "height " + body.height);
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
		Assert.True((RoadPatternSpawner.CurRoad.transform.position - first.transform.position).magnitude > 250f);
	}

	[Fact]
	public void CoinsRaiseTheCherryCount()
	{
		// the connect road's first row: four cherries in the centre lane at 120..135 m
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
		// the connect road's box, on its corner at 189 m
		Until(() => Z > 180f, 10f);
		float energy = InGameParameters.CurrentEnergy;
		Until(() => Z > 195f, 5f);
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
		// the result waits for the server's answer: real time, not only frames
		GameTest.Until(() => UnityEngine.Object.FindObjectOfType<IUResultPop>() != null, "the result");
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
		Vector3 at = PlayerController.RigidbodyTransform.position;	// past a fork the road runs along x
		Run(2f);
		Assert.True((PlayerController.RigidbodyTransform.position - at).magnitude > 15f);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void SallyItemOpensTheBossModeUntilTheBossRunsAway()
	{
		// the connect road's sally item (all letters) waits in the left lane at 268 m, past its corner
		Until(() => Z > 248f, 20f);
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

	// The runner takes the lane of the nearest attack item the boss has thrown, ahead of it and past the traps beside it
	static void HeadForTheAttackItem()
	{
		Transform rig = PlayerController.RigidbodyTransform;
		float nearest = 30f, x = 0f;
		foreach (ObstacleItemBossAttack item in UnityEngine.Object.FindObjectsOfType<ObstacleItemBossAttack>())
		{
			Vector3 at = rig.InverseTransformPoint(item.transform.position);
			if (at.z > 2f && at.z < nearest && at.y < 1.5f)
			{
				nearest = at.z;
				x = at.x;
			}
		}
		if (Mathf.Abs(x) > 1.25f)
			Swipe(x < 0f ? Vector3.left : Vector3.right);
	}

	[Fact]
	public void BeatenBossPlaysItsDieAnimationAndTheModeCloses()
	{
		Until(() => Z > 248f, 20f);
		Swipe(Vector3.left);
		Until(() => UnityEngine.Object.FindObjectOfType<CtrlBossBase>() != null && UnityEngine.Object.FindObjectOfType<CtrlBossBase>().ReadyToPlay, 20f);
		CtrlBossBase boss = UnityEngine.Object.FindObjectOfType<CtrlBossBase>();
		int cleared = ServerGameData.BossSuccessCount;
		// boss_info: theme 0's boss has 80 HP, a first-level runner hits for 11: 8 of the items a 30 s fight throws
		Assert.Equal(80f, boss.fBossHP);
		// the boss controller (05_Boss/O_NP_BO_A_Controller): trigger Die + ActionState 19 -> Die_Start, 2.5 s
		Until(() => { HeadForTheAttackItem(); return boss.listAnimator[0].GetCurrentAnimatorStateInfo(0).IsName("Die_Start"); }, 30f);
		Until(() => ServerGameData.BossSuccessCount == cleared + 1, 10f);
		Assert.False(InGameParameters.MissBoss);
		Until(() => !InGameManager.BossPlayMode, 20f);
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

	[Fact]
	public void AttackItemsTheRunnerHitsFlyToTheBoss()
	{
		Until(() => Z > 248f, 20f);
		Swipe(Vector3.left);	// the sally item: boss mode
		Until(() => UnityEngine.Object.FindObjectOfType<CtrlBossBase>() != null && UnityEngine.Object.FindObjectOfType<CtrlBossBase>().ReadyToPlay, 20f);
		CtrlBossBase boss = UnityEngine.Object.FindObjectOfType<CtrlBossBase>();
		float hp = boss.fBossHP;
		EventManager.RegisterListener(EventManager.EVENTTYPE.BossHpSet, (t, p) => hp = p[1].fval);
		// the map's attack pattern: an attack item in every lane every 2 s, thrown back at the runner
		Until(() => UnityEngine.Object.FindObjectOfType<ObstacleItemBossAttack>() != null, 6f);
		Until(() => hp < boss.fBossHP, 6f);
		Assert.Equal(boss.fBossHP - InGameParameters.Runner.TotalPower, hp, 1);
		Assert.True(InGameManager.BossPlayMode);
	}

	static void Tap(string path)
	{
		GameObject go = Engine.FindByPath(path);
		foreach (UnityEngine.EventSystems.IPointerClickHandler h in go.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>())
			h.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { pointerPress = go });
	}

	// the run goes on (the last step's popup gone) up to the next step, which pauses it
	static void NextTutorialStep()
	{
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 3f);
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Paused, 10f);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<IUTutorialPop>());
	}

	[Fact]
	public void TutorialStepsWaitForWhatTheyShowAndEndTheTutorial()
	{
		// a new player's first run (MUInGameLoading's tutorial start): scene 8 and the map 06_Data/tutorial/tutorial_001,
		// whose second road holds the steps (z 150..288)
		Lobby();
		Engine.RegisterScene(8, "Tutorial", "Scenes/InGame/InGameManager", "Scenes/InGame/Player", "Scenes/InGame/CameraSelector", "Scenes/InGame/IUInGameUI", "Scenes/Main/EventSystem");
		InGameParameters.ClearGameEvent();
		InGameParameters.SetPlayInfo(new List<LRCharacter> { GameInfoDB.GetCharacter(new LRCharacter(200004)) }, new List<LRBoostItem>(), 0);
		InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 1.0f, 0, new List<LREpisodeMission>());
		InGameParameters.SetTutorial(true, false);
		InGameParameters.TutorialNumber = (int)LRTutorialType.INGAME_TUTORIAL_INITIAL;
		UnityEngine.SceneManagement.SceneManager.LoadScene(8);
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);

		NextTutorialStep();	// "Look! Sally's here!": the Next button goes on
		float z = Z;
		Run(2f);
		Assert.Equal(z, Z, 1);
		Tap("IUTutorialPop(Clone)/Body/NextButton");
		NextTutorialStep();	// "Chase after her!"
		Run(2f);
		Tap("IUTutorialPop(Clone)/Body/NextButton");
		NextTutorialStep();	// "Step to the right!"
		Swipe(Vector3.left);	// not what the step asks
		Run(0.5f);
		Assert.Equal(InGameManager.PLAYSTATE.Paused, InGameManager.PlayState);
		Swipe(Vector3.right);
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 3f);
		Assert.Equal(eLineType.Right, PlayerController.RunCtrl.Path.CurrentLane);
		NextTutorialStep();	// "Left! Left!"
		Swipe(Vector3.left);
		NextTutorialStep();	// "Roll now!"
		Swipe(Vector3.up);
		Run(0.5f);
		Assert.Equal(InGameManager.PLAYSTATE.Paused, InGameManager.PlayState);
		Swipe(Vector3.down);
		NextTutorialStep();	// "Jump to avoid obstacles!"
		Swipe(Vector3.up);
		NextTutorialStep();	// the end
		Assert.False(IUTutorialManager.GetInstance().IS_DONE);
		Run(2f);
		Tap("IUTutorialPop(Clone)/Body/NextButton");
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 3f);
		Assert.True(LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_INITIAL));
		Assert.True(IUTutorialManager.GetInstance().IS_DONE);
	}

	// Two quick touches in place: SwipeSensor.OnDoubleTouch -> SkillButtonPress -> the HUD skill button
	static void DoubleTap()
	{
		var at = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		for (int i = 0; i < 2; i++)
		{
			Engine.SetMouse(at, true);
			Step();
			Engine.SetMouse(at, false);
			Step();
		}
	}

	[Fact]
	public void DoubleTapStartsTheReadyCharacterSkill()
	{
		// Pilot Cony's active skill (every 28 s, a 3.5 s dash): FeverRunSkill
		Lobby();
		Start(200007);
		SkillBase dash = PlayerController.FindSkill(SkillType.FeverModeSkill);
		GameObject button = Engine.FindByPath("IUInGameUI/HUD/IUHUDBasic(Clone)/Skill");
		DoubleTap();
		Run(1.5f);
		Assert.False(dash.IsSkillRunning);
		Assert.False(button.GetComponent<UEButton>().enabled);
		Until(() => PlayerController.Skill.IsSkillReadyComplete, 40f);
		Assert.True(button.GetComponent<UEButton>().enabled);
		DoubleTap();
		Until(() => dash.IsSkillRunning, 2f);
		Assert.False(button.GetComponent<UEButton>().enabled);
		Until(() => !dash.IsSkillRunning, 6f);
		Assert.False(PlayerController.Skill.IsSkill);
	}

	[Fact]
	public void APauseDuringTheSkillsReadyMotionHoldsTheSkillUntilTheCountEnds()
	{
		Lobby();
		Start(200007);
		SkillBase dash = PlayerController.FindSkill(SkillType.FeverModeSkill);
		Until(() => PlayerController.Skill.IsSkillReadyComplete, 40f);
		DoubleTap();
		Tap("IUInGameUI/HUD/IUHUDBasic(Clone)/Pause");
		Run(0.5f);
		Tap("IUPausePop(Clone)/Body/ContinueButton");
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 5f);
		Until(() => dash.IsSkillRunning, 2f);
	}

	[Fact]
	public void UnlockedTierSkillsLengthenTheCharacterSkill()
	{
		// Pilot Cony's tier skills ITEM_TIME and SKILL_TIME (+5 s each), as a promotion unlocks them
		Lobby();
		LRCharacter pilot = GameInfoDB.GetCharacter(new LRCharacter(200007));
		foreach (AddSKill add in pilot.addSkills)
			add.enabled = true;
		InGameParameters.ClearGameEvent();
		InGameParameters.SetPlayInfo(new List<LRCharacter> { pilot }, new List<LRBoostItem>(), 0);
		InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 1.0f, 0, new List<LREpisodeMission>());
		InGameParameters.SetTutorial(false, false);
		InGameParameters.SetMode(LRInGameMode.INGAME_MODE_NORMAL);
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);
		Assert.Equal(5f, TierSkillManager.GetTierSkillValue(LRTierSkillCategory.SKILL_TIME));
		Until(() => PlayerController.Skill.IsSkillReadyComplete, 40f);
		DoubleTap();
		Run(1f + 3.5f + 5f);	// ready motion, the skill's own 3.5 s, then into the tier time
		Assert.True(PlayerController.Skill.IsSkill);
		Until(() => !PlayerController.Skill.IsSkill, 7f);
	}

	// A run that starts on level 1 (as after the debug key U's level up), so that level 2 comes next: its pattern
	// after level 1's corner (100..278 m): a road to 478 m, then a tilt slide to 678 m, then its forked connect road to 878 m
	static void ToLevel2()
	{
		Lobby();
		GamePlayData.PlayLevelUP();
		Start(200004);
		Until(() => Z > 280f, 40f);
	}

	[Fact]
	public void GiantItemBreaksTheBoxesInItsWay()
	{
		ToLevel2();
		// a giant item at 298 m, then boxes in the centre lane at 348, 368 and 388 m
		Until(() => Z > 308f, 5f);
		Assert.True(PlayerController.FindSkill(SkillType.GiantSkill).IsSkillRunning);
		float energy = InGameParameters.CurrentEnergy;
		int boxes = InGameParameters.dBlockIGP;
		Until(() => Z > 393f, 10f);
		Assert.Equal(boxes + 3, InGameParameters.dBlockIGP);
		Assert.True(energy - InGameParameters.CurrentEnergy < 10f, energy + " -> " + InGameParameters.CurrentEnergy);
	}

	[Fact]
	public void TiltSlideLocksTheSwipesAndRunsFaster()
	{
		ToLevel2();
		Until(() => Z > 508f, 20f);
		Assert.True(PlayerController.Tilt.Tilting);
		Assert.Equal(16.5f, PlayerController.RunCtrl.Speed, 1);	// the slide's road speed from the map
		float energy = InGameParameters.CurrentEnergy;
		Swipe(Vector3.left);
		Run(1f);
		Assert.Equal(eLineType.Center, PlayerController.RunCtrl.Path.CurrentLane);
		Assert.Equal(energy, InGameParameters.CurrentEnergy);	// no drain on the slide
		Until(() => Z > 698f, 20f);
		Assert.False(PlayerController.Tilt.Tilting);
		Assert.False(PlayerController.Input.LockSwipe);
		Swipe(Vector3.left);
		Run(0.5f);
		Assert.Equal(eLineType.Left, PlayerController.RunCtrl.Path.CurrentLane);
	}

	[Fact]
	public void BoxesBrokenInARowMakeACombo()
	{
		ToLevel2();
		Until(() => Z > 343f, 10f);
		Assert.Equal(0, ComboSysManager.TotalComboAmount);
		float score = InGameParameters.m_fTotalComboScore;
		Until(() => Z > 390f, 10f);	// the giant has broken the boxes at 348, 368 and 388 m
		Assert.Equal(3, ComboSysManager.TotalComboAmount);
		Assert.Equal("combo_03", UnityEngine.Object.FindObjectOfType<IUHUDBasicCombo>().countImage.overrideSprite.name);
		Assert.Equal(score + 30f, InGameParameters.m_fTotalComboScore);	// combo_info: 10 a step up to 10 in a row
		Run(2.2f);
		Assert.Equal(3, ComboSysManager.TotalComboAmount);
		Run(0.4f);
		Assert.Equal(0, ComboSysManager.TotalComboAmount);	// no combo within combo_info's 2.5 s ends the chain
	}

	// Run to the fork (728 m on level 2's connect road, centred at 778 m) with the given energy; the fork's road
	static Transform ToFork(float energy)
	{
		ToLevel2();
		Until(() => RoadPatternSpawner.CurRoad is TwoSideRoadInfo, 30f);
		Until(() => Z > 718f, 10f);
		InGameParameters.CurrentEnergy = energy;
		return RoadPatternSpawner.CurRoad.transform;
	}

	// Where the runner is on a road, in the road's own frame (z along its entry, x to the right)
	static Vector3 On(Transform road)
	{
		return road.InverseTransformPoint(PlayerController.RigidbodyTransform.position);
	}

	[Fact]
	public void ForkTurnsTheRoadToTheChosenSide()
	{
		Transform fork = ToFork(50f);
		Swipe(Vector3.right);
		Until(() => On(fork).x > 100f, 20f);
		Assert.InRange(On(fork).z, -5f, 0f);
		Assert.True(InGameParameters.CurrentEnergy > 40f);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void CentreLaneAtAForkCostsEnergyAndTakesTheLeftWay()
	{
		Transform fork = ToFork(50f);
		Until(() => Z > 730f, 5f);
		Assert.InRange(InGameParameters.CurrentEnergy, 25f, 31f);
		Assert.Equal(eLineType.Left, PlayerController.RunCtrl.Path.CurrentLane);
		Until(() => On(fork).x < -100f, 20f);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void CentreLaneAtAForkEndsARunnerWithLittleEnergy()
	{
		ToFork(15f);
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.GameOver, 5f);
		Assert.Equal(VARIOUS_DEATH_ADDITIONAL_TYPE.TWOWAY_CRASH, InGameParameters.lastDieType);
		Assert.Equal(0f, InGameParameters.CurrentEnergy);
	}

	[Fact]
	public void ShieldBreaksAtAForkInsteadOfTheEnergy()
	{
		ToFork(15f);
		EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameShield, (EventParam)8f);	// what a shield item sends
		SkillBase shield = PlayerController.FindSkill(SkillType.ShieldSkill);
		Assert.True(shield.IsSkillRunning);
		Until(() => Z > 730f, 5f);
		Assert.False(shield.IsSkillRunning);
		Assert.True(InGameParameters.CurrentEnergy > 13f);
		Assert.Equal(InGameManager.PLAYSTATE.Playing, InGameManager.PlayState);
	}

	[Fact]
	public void ASecondRunStartsWithFreshSkillListeners()
	{
		var errors = new List<string>();
		Application.RegisterLogCallback((text, stack, type) => { if (type == LogType.Exception) errors.Add(text); });
		Until(() => Z > 165f, 10f);	// the first run's magnet item: its skill listens
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Opening, 20f);
		EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameMagnet, (EventParam)8f);	// swept up in the opening
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);
		Until(() => Z > 165f, 10f);
		Application.RegisterLogCallback(null);
		Assert.True(PlayerController.FindSkill(SkillType.MagnetSkill).IsSkillRunning);
		Assert.Empty(errors);
	}

	[Fact]
	public void EveryThemesAndStagesMapLoadsAsTheRunLoadsIt()
	{
		// the master data's themes (06_Data/map_<theme+1>, map_101) and stages (06_Data/stage/<chapter>/stage_<chapter>_<seq>)
		var maps = new List<(string path, bool boss, bool gate)>();
		foreach (DataRow row in DBConnection.Instance.GetData("select theme_no, theme_type from theme_info"))
			maps.Add((CommonPath.GetMapFilePath(LRInGameMode.INGAME_MODE_NORMAL, false, (int)row["theme_no"]), (string)row["theme_type"] == "THEME", false));
		foreach (DataRow row in DBConnection.Instance.GetData("select chapter, seq, stageType from stage_info"))
			maps.Add((CommonPath.GetMapFilePath(LRInGameMode.INGAME_MODE_STAGEMISSION, false, (int)row["chapter"], (int)row["seq"]), (string)row["stageType"] == "BOSS", (string)row["stageType"] != "BOSS"));
		var errors = new List<string>();
		Application.RegisterLogCallback((text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); });
		foreach (var map in maps)
		{
			foreach (float step in MapFileManager.LoadStage(map.path)) { }
			// the speed table's rising entries, one a level; a boss where the run can meet one; a gate at a stage's end
			int[] speeds = MapFileManager.LevelInfo.levelSpeed;
			Assert.True(speeds[0] > 0 && speeds[speeds.Length - 1] > speeds[0], map.path);
			Assert.True(speeds[speeds.Length - 1] < LineRushValues.Data.charMoveData.Count, map.path);
			Assert.Equal(map.boss, MapFileManager.BossInfo.prefab != null);
			Assert.Equal(map.gate, PrefabInfo.PrefabIdMap.ContainsValue("O_OB_StageGate"));
		}
		Application.RegisterLogCallback(null);
		Assert.Empty(errors);
	}

	[Fact]
	public void TheOpeningCostsNoEnergyAndTheSpeedRisesFromLevelToLevel()
	{
		// the opening swept through the first road, which carries nothing; level 1 runs at the speed table's 16 m/s
		Assert.Equal(InGameParameters.MaxEnergy, InGameParameters.CurrentEnergy);
		Run(1f);
		Assert.Equal(16f, PlayerController.RunCtrl.Speed, 1);
		// level 1's corner (CurveRoadInfo) brings level 2's 18 m/s half way round it, before level 2's patterns
		ToLevel2();
		Assert.Equal(18f, PlayerController.RunCtrl.Speed, 1);
	}

	[Fact]
	public void PausePopContinuesAfterTheCountOrEndsTheRun()
	{
		Tap("IUInGameUI/HUD/IUHUDBasic(Clone)/Pause");
		Run(0.5f);
		Tap("IUPausePop(Clone)/Body/ContinueButton");
		Run(1f);	// the pop's hide, then IUCount's real-time 3-2-1
		Assert.True(Engine.FindByPath("IUCountPop(Clone)/Body/Three").activeInHierarchy);
		Assert.Equal(InGameManager.PLAYSTATE.Paused, InGameManager.PlayState);
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 4f);
		float z = Z;
		Run(1f);
		Assert.True(Z > z + 5f);

		Tap("IUInGameUI/HUD/IUHUDBasic(Clone)/Pause");
		Run(0.5f);
		Tap("IUPausePop(Clone)/Body/MainButton");
		Assert.Equal(InGameManager.PLAYSTATE.GameOver, InGameManager.PlayState);
		GameTest.Until(() => UnityEngine.Object.FindObjectOfType<IUResultPop>() != null, "the result");
	}

	[Fact]
	public void DeathWithEnoughRubiesOffersAReviveThatTheResultPays()
	{
		// a new account's rubies pay one revive (shop_product REVIVE_TICKET_RUBY) once the revive tutorial's free one is had;
		// the run has an episode mission to save
		string mid = "revive" + Guid.NewGuid().ToString("N").Substring(0, 6);
		GameTest.Login(mid);
		LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE);
		bool saved = false;
		LRServerAPI.UpdateTutorialState(r => saved = true);
		GameTest.Until(() => saved, "the tutorial state");
		GamePlayData.Cleanup();
		int rubies = GameInfoManager.GetAccount().ruby;
		InGameParameters.ClearGameEvent();
		InGameParameters.SetPlayInfo(new List<LRCharacter> { GameInfoDB.GetCharacter(new LRCharacter(200004)) }, new List<LRBoostItem>(), 0);
		InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 1.0f, 0, GameInfoManager.GetCurrentTheme().missions);
		InGameParameters.SetTutorial(false, false);
		InGameParameters.SetMode(LRInGameMode.INGAME_MODE_NORMAL);
		InGameParameters.SetCondition(true, LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE), true, false);
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);
		Until(() => InGameManager.Loaded && InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 20f);
		InGameManager.Invincible = true;	// past 500 m, the least run a revive is offered for
		Until(() => InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP) > 500f, 120f);
		InGameManager.Invincible = false;
		InGameParameters.CurrentEnergy = 0f;

		GameTest.Until("IUContinuePop(Clone)/Body/ReviveButton/Pay/Price");
		Assert.Equal(GameInfoManager.RevivePrice.ToString(), GameTest.Text("IUContinuePop(Clone)/Body/ReviveButton/Pay/Price"));
		Run(1f);
		Tap("IUContinuePop(Clone)/Body/ReviveButton");
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.Playing, 10f);
		Assert.True(InGameParameters.Rebirthed);
		Assert.True(InGameParameters.CurrentEnergy > 0f);

		InGameParameters.CurrentEnergy = 0f;	// a second death ends in the result, which pays the revive
		GameTest.Until(() => UnityEngine.Object.FindObjectOfType<IUResultPop>() != null && UnityEngine.Object.FindObjectOfType<IUResultPop>().CompleteShow, "the result");
		Assert.Equal(rubies - GameInfoManager.RevivePrice, GameInfoManager.GetAccount().ruby);
		Assert.Null(UnityEngine.Object.FindObjectOfType<IUContinue>());
		GameInfoManager.Reset();	// the other runs here are a player without an account
	}

	[Fact]
	public void RollingIntoAKuruKnocksItOutAndCountsIt()
	{
		// the connect road's Kurus (O_NP_Kuru, map object kind 804) stand in the centre lane of its corner at 213, 225 and 238 m
		Until(() => Z > 205f, 20f);
		Assert.Equal(0, InGameParameters.touchNPCIGP);
		float energy = InGameParameters.CurrentEnergy;
		Swipe(Vector3.down);
		Until(() => InGameParameters.GetTotalPlayValue(CONDITION_INT.touchNPCIGP) == 1, 1f);	// what NPC_NORMAL and TOUCH_NPC read
		Assert.True(InGameParameters.CurrentEnergy > energy);	// a Kuru knocked out gives back a bit of HP
		// met head-on once the roll is over, a Kuru is an obstacle
		energy = InGameParameters.CurrentEnergy;
		Until(() => Z > 232f, 2f);
		Assert.Equal(1, InGameParameters.touchNPCIGP);
		Assert.True(InGameParameters.CurrentEnergy < energy - 10f, energy + " -> " + InGameParameters.CurrentEnergy);
	}

	[Fact]
	public void AKuruMetHeadOnWithLittleEnergyEndsTheRun()
	{
		Until(() => Z > 205f, 20f);
		InGameParameters.CurrentEnergy = 5f;
		Until(() => InGameManager.PlayState == InGameManager.PLAYSTATE.GameOver, 2f);	// its DieDirection shows the death
		Assert.Equal(VARIOUS_DEATH_ADDITIONAL_TYPE.CRASH, InGameParameters.lastDieType);
		Assert.Equal(0f, InGameParameters.CurrentEnergy);
	}
}
