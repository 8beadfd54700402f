/*
 * Keeps the state of one play session in a single GameObjectSingleton instance and exposes it
 * through static properties, so the menus, the game scene and the result scene share the same
 * values. Play counters live in one InGameConditionParameters entry per runner plus a separate
 * rebirth entry, and the long block of static counter properties forwards to whichever entry
 * CurrentCondition points at; InitRunnerInfo, RelayRunner and RebirthRunner repoint it. Event
 * handlers registered when scene index 7 or 8 loads update those counters, recompute scoreIGP
 * through RefreshTotalScore, then run the story-mission and episode-mission checks.
 * GetTotalPlayValue, GetTotalPlayValuef, CalcTotalGoldAmount and CalcTotalScoreAmount sum every
 * per-runner entry together with the rebirth entry. SetPlayInfo has to run before ResetData,
 * because ResetData reads Runner and ConditionList, which SetPlayInfo fills.
 */
#define COMMON_DEBUG_LOG
using System;
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------
//  @file   InGameParameters.cs
//  @brief  インゲーム内パラメータ
//  @date   2013/12/29
//---------------------------------------------------------

public class InGameParameters : GameObjectSingleton<InGameParameters>
{
	//---------------------------------------------------------
	//  構造体定義
	//---------------------------------------------------------
	//! テーマID
	public LRThemeNo            themeId = LRThemeNo.NONE;
	//! パーティーゲームカテゴリ
	public PartyCategory        partyCategory = PartyCategory.NONE;
	//! ストーリーエピソード
	public LRStagemissionEpisode stagemissionEpisode = LRStagemissionEpisode.Episode1;
	//! ストーリーカテゴリ
	public LRStageMissionCategory stagemissionCategory = LRStageMissionCategory.NONE;
	//! ストーリー走行距離
	public float                stagemissionCourseDistance = 400.0f;
	//! ストーリーのボスマップID
	public LRThemeNo            stagemissionBossStageType = LRThemeNo.NONE;
	//! 所持ゲーム中プレイモード
	public LRInGameMode         inGameMode;
	//! テーマの最高記録
	public double				themeBestScore;
	//! 世界の最高記録
	public double				worldBestScore;
	//! 世界の最高記録テーマID
	public LRThemeNo			worldBestTheme;
	//! ストーリーの現在のステージID
	public int					stagemissionStage         = 0;
	//! ストーリーのステージカテゴリ
	public LRStageMissionType	stagemissionStageType;
	//! ストーリークリア条件となる最大値
	public int					stagemissionMaxPoint      = 0;
	//! ストーリーステージ クリア済みフラグ
	public bool					stagemissionClearBefore   = false;
	/// <summary>
	/// Read by IsCanRebirth: in tutorial mode a rebirth is refused while this number is 4 or less.
	/// </summary>
	public int					tutorialNumber = 0;
	/// <summary>
	/// Backing flag for EnergyWarning. The property setter broadcasts the EnergyWarning event on
	/// every assignment. The energy handlers write this field directly and fire the event
	/// themselves, and only when the flag actually flips.
	/// </summary>
	public bool					energyWarning     = false;

	//バフアイテム
	public LRCharacterIDs		firstRunner       = LRCharacterIDs.NULL;
	public LRCharacterIDs		secondRunner      = LRCharacterIDs.NULL;
	public LRCharacterIDs		thirdRunner       = LRCharacterIDs.NULL;

	/// <summary>
	/// SetPlayInfo clears it at the start of every play. OnCancelCharSkillEnergyPause and
	/// OnCatchBonus set it to true, and OnGameConditionChange overwrites it with its first event
	/// parameter.
	/// </summary>
	public bool					skipEnergyReduce  = false;
	/// <summary>
	/// When true, OnAddMoveDistance counts zero elapsed time. pTimeIGP and every per-skill time
	/// counter then stop growing for those frames, while distance can still be added.
	/// </summary>
	public bool					skipTimeAdded     = false;
	/// <summary>
	/// When true, OnAddMoveDistance treats the step as zero distance. distanceIGP, the per-skill
	/// distance counters and the movement score stay unchanged, and no distance competition event
	/// is sent.
	/// </summary>
	public bool					skipDistanceAdded = false;

	//復活用フラグ
	public bool					playerChangingFlag = false;

	/// <summary>
	/// Set from the reviveTicket argument of SetPlayInfo. IsCanRebirth refuses a rebirth when this
	/// is zero and the account's ruby is below GameInfoManager.RevivePrice.
	/// </summary>
	public int					rebirthTicketCount = 0;

	public bool					startDash;
	public bool					missileUp;
	public bool					hpUp;
	public bool					itemDuration;
	public bool					easyStart;
	public bool					timePlus;
	public bool					increaseScore;
	public bool					scorePlus;
	public bool					unlimitiedShield;
	/// <summary>
	/// SetPlayInfo copies this from GameInfoManager.IsBeginner at the start of each play; the
	/// static IsBeginner property reads it.
	/// </summary>
	public bool					isBeginner;
	/// <summary>
	/// Tutorial and open-scene flags. The SetMode overloads and SetTutorial each overwrite
	/// isPassOpenScene, so the value left by the last of them called before the scene loads is the
	/// one in force.
	/// </summary>
	public bool					isReviveTutorial;
	public bool					isRecordTutorial;
	public bool					isBossTutorial;
	public bool					isPassOpenScene;
	public bool					isPartyTimeTutorial;
	public bool					isStageTutorial;

	//! 体力の最大値
	public s_float				maxEnergy = 100f;
	//! 体力の現在値
	public s_float				currentEnergy = 100f;
	//! 1秒あたりの体力が減る割合
	public s_float				energyPerSecond = 1f;
	/// <summary>
	/// When false, checkTrophyFinished returns without touching episode missions, and IsShowRebirth
	/// skips the trophy prompt. SetCondition writes it.
	/// </summary>
	public bool					isEpisodeMission = true;
	/// <summary>
	/// Written by SetCondition together with the episode-mission and tutorial flags.
	/// </summary>
	public bool					showRecord = true;

	//! 現在のゲームイベントタイプ
	[HideInInspector]
	public GameEventCategory	gameEvent = GameEventCategory.NONE;
	//! 現在のゲームイベントタイプ
	[HideInInspector]
	public GameEventCategory	reviveEvent = GameEventCategory.NONE;

	//! ロボ・ジェロの競争イベント
	[HideInInspector]
	public LRCompetitionEvent   competitionEvent;

	/// <summary>
	/// SetRankingInfo replaces this list with a new one rather than editing it, so a reference
	/// taken earlier through RankUsers keeps the old contents.
	/// </summary>
	private List<LRGameRanking>  rankUsers = new List<LRGameRanking>();

	[SerializeField]
	public LREpisodeMissionCategory testPlayMissions;
	/// <summary>
	/// The boss-result fields are serialized so they show in the Inspector. ResetData sets
	/// missBossHp, manualBossProbability, lastBossMaxHp and missBoss back to zero or false at the
	/// start of each play.
	/// </summary>
	[SerializeField]
	private				float	missBossHp;
	[SerializeField]
	private				float	manualBossProbability = 0.0f;
	[SerializeField]
	private				int		lastBossMaxHp = 0;
	[SerializeField]
	private				bool	missBoss;
	/// <summary>
	/// Set by RebirthRunner and cleared by ResetCharacterOrder. While true, CanRelayCharacter
	/// returns false and IsCanRebirth refuses a second rebirth, so a run allows at most one
	/// rebirth.
	/// </summary>
	[SerializeField]
	private				bool	rebirthed;

	[SerializeField]
	public int		missionMaxCount;
	/// <summary>
	/// May be null, because SetPlayInfo stores the boostList argument as given and its default is
	/// null. Read it through BoostItemList, which swaps a null for an empty list.
	/// </summary>
	private List<LRBoostItem>	bostItemList;
	/// <summary>
	/// Set from Runner.TotalPower by InitRunnerInfo and RebirthRunner whenever the active runner
	/// changes.
	/// </summary>
	private float				currentPower;
	/// <summary>
	/// scoreBouns is added to scoreRateIGP in the movement score formula of OnAddMoveDistance.
	/// cherryBouns is a percentage on fruit scores, and hpBonus is added to the max energy in
	/// InitRunnerInfo.
	/// </summary>
	private float		scoreBouns;
	private float		cherryBouns;
	private float		hpBonus;

	private	string		bgm;					// 再生したBGM
	private	string		secondbgm;				// 再生した2曲目のBGM
	/// <summary>
	/// ResetData and OnMissionClear both set this back to null.
	/// </summary>
	private LRMission	oldLRMission = null;
	
	/// <summary>
	/// The same list the caller passes to SetPlayInfo, so it is shared with the caller. Slots may
	/// be null: RunnerIds, CanRelayCharacter, RelayRunner and CalcCompetitionGoldAmount all check
	/// for null entries.
	/// </summary>
	private List<LRCharacter>	runnerList;
	private LRPartyBaseInfo		partyInfo;
	/// <summary>
	/// Null outside story mode; setStagemissionBase and checkStagemissionFinished return early when
	/// it is null.
	/// </summary>
	private LRStageBaseInfo		stageInfo;
	/// <summary>
	/// stageInfoCurPoint is the progress value recomputed by checkStagemissionFinished.
	/// stageInfoMaxPoint is the goal, stageInfo.maxPoint plus the TimePlusSkill bonus.
	/// </summary>
	private int					stageInfoCurPoint;
	private int					stageInfoMaxPoint;
	private bool				stageInfoGateFlag;
	/// <summary>
	/// Episode missions handed over by SetThemeInfo. checkTrophyFinished writes point and complete
	/// back into these objects while the run is in progress.
	/// </summary>
	private List<LREpisodeMission>	missions;
	/// <summary>
	/// eventItems holds one LREventItem per competition item code that has been counted this run.
	/// eventItemDistance is the running distance total for distance competitions. ResetData clears
	/// both.
	/// </summary>
	private List<LREventItem>		eventItems;
	private float					eventItemDistance;
	private int   themeDistanceSeq;
	private float themePrevDistance;
	private List<LRThemeDistance> themeDistance;
	/// <summary>
	/// Seven slots indexed by the sally item value. sallyGetState records which slots have been
	/// collected, and sallySpawnRate holds the pick weights. ClearSallyItem creates the arrays on
	/// first use and resets them to false and 2000.
	/// </summary>
	private bool[] sallyGetState;
	private int[] sallySpawnRate;
	/// <summary>
	/// Shared weight for all collected slots. It halves on each new collection, so after two
	/// distinct slots are collected it goes 2000, 1000, 500.
	/// </summary>
	private int currentSpawnRate;
	/// <summary>
	/// Index into runnerList of the runner now playing. Only ResetCharacterOrder, RelayRunner and
	/// RebirthRunner change it.
	/// </summary>
	private int curRunnerIndex;
	private string freeEventId = string.Empty;
	/// <summary>
	/// World positions of healing items that are currently spawned, kept in spawn order.
	/// UpdateHealingPosition reads the first entry to report the distance to the next potion.
	/// </summary>
	private List<Vector3> healingPosition = new List<Vector3>();

	/// <summary>
	/// ResetData resets this static state at the start of each play.
	/// </summary>
	public static bool              relayAndCharacterChangingState = false;
	public static VARIOUS_DEATH_ADDITIONAL_TYPE lastDieType;
	public static TiltRoadTrigger.TiltStyle lastTiltType;

	#region for Rebirth request
	//---------------------------------------------------------
	//  カウンターストップで使うもの(外部から読んでもいいよ)
	//---------------------------------------------------------
	public List<InGameConditionParameters> conditionList;
	/// <summary>
	/// rebirthCondition takes all counters after a rebirth. currentCondition is the entry that the
	/// forwarding counter properties read and write.
	/// </summary>
	public InGameConditionParameters rebirthCondition;
	public InGameConditionParameters currentCondition;
	/// <summary>
	/// IsShowRebirth fills these statics with the reason for offering a rebirth and the current and
	/// target values it compared.
	/// </summary>
	public static REBIRTH_REQUEST_TYPE rebirthRequestType;
	public static LREpisodeMission rebirthRequestTrophy;
	public static float rebirthRequestCurrentValue;
	public static float rebirthRequestMaxValue;
	/// <summary>
	/// Set by OnStagemissionGateFound and cleared by ResetData.
	/// </summary>
	public static bool stagemissionGatePass = false;
	/// <summary>
	/// Overwritten by RefreshTotalScore after every scoring event. It holds the mode-dependent
	/// total, not a running sum.
	/// </summary>
	public static float scoreIGP = 0;
	/// <summary>
	/// 得点倍率
	/// </summary>
	public static LBGAMEPOINT gamepoint;
	/// <summary>
	/// Each flag keeps its record toast to one showing per run. RefreshTotalScore sets them, and
	/// ResetData clears them.
	/// </summary>
	public static bool bestScoreToastFlag = false;
	public static bool themeBestScoreToastFlag = false;
	/// <summary>
	/// Multiplier applied to every point source. ResetData and refreshDPRate rebuild it from
	/// ScoreUpSkill.GetScoreRate() plus the runner's TotalScore.
	/// </summary>
	public static float scoreRateIGP;
	public static s_float scoreTreasureRateIGP;
	public static s_float goldTreasureRateIGP;
	public static s_float expTreasureRateIGP;
	/// <summary>
	/// Set by SetGameEvent for coin events and cleared by ClearGameEvent.
	/// </summary>
	public static s_float eventGoldRateIGP;
	/// <summary>
	/// Set only by SetReviveEvent for REVIVE_SALE and cleared by ClearGameEvent.
	/// </summary>
	public static float rebirthDiscountIGP = 0f;
	public static float startMissionState = 0f;
	public static float prevMissionState = 0f;
	/// <summary>
	/// True between the TrapEffectStart and TrapEffectEnd events. While it is true,
	/// OnAddMoveDistance adds elapsed time to pTimeTrapIGP.
	/// </summary>
	public static bool trapView = false;
	public static bool missionCountFlag = false;
	/// <summary>
	/// Capsules counted outside the per-runner entries: capsuleBossIGP from boss deaths and
	/// capsuleFieldIGP from in-game pickups. ResetData zeroes both.
	/// </summary>
	public static s_int capsuleBossIGP;
	public static s_int capsuleFieldIGP;
	/// <summary>
	/// Loaded by ResetData from the boss table for GetBossThemeId(). bossAttackPoint is the score
	/// per point of boss HP removed in OnBossHpSet.
	/// </summary>
	public static int bossRewardCoin;
	public static int bossAttackPoint;
	public static bool spawnMissionItemFlag = false;
	/// <summary>
	/// Running counts that reset when they reach 10, 50 or 100. OnAddCherryAmount and the blueberry
	/// branch use them to fire tier-skill rewards once per block of fruit.
	/// </summary>
	public static int cherryIGP10Count = 0;
	public static int cherryIGP50Count = 0;
	public static int cherryIGP100Count = 0;
	public static int blueberryIGP10Count = 0;
	/// <summary>
	/// Last reported distance to the nearest healing item ahead of the player, written by
	/// UpdateHealingPosition. IsShowRebirth offers a potion rebirth when it is above 0 and at most
	/// 50.
	/// </summary>
	public static float healingPotionDistance = 0f;
	/// <summary>
	/// Set to 1 by OnStagemissionGateFound and reset to 0 by the story SetMode. It is the progress
	/// value for RUN_END missions.
	/// </summary>
	public static int runTriggerEnterCount = 0;
	public static bool bossObstacleRigitHit = false;

	/// <summary>
	/// Format string for string.Format, where {0} is a path relative to the Resources folder.
	/// </summary>
	public static readonly string ASSETSRESOURCES = "Assets/Resources/{0}";
	// getter/setter
	public static int ThemeId { get { return (int)GameObjectSingleton<InGameParameters>._inst.themeId; }
    }
	/// <summary>
	/// Indexes RunnerList with CurrentRunnerIndex. It throws before SetPlayInfo has stored a list,
	/// and it returns null if that slot is null.
	/// </summary>
	public static LRCharacter Runner { get { return RunnerList[CurrentRunnerIndex]; }
    }
	#endregion
	//---------------------------------------------------------
	//  プロパティ
	//---------------------------------------------------------
	/// <summary>
	/// ビギナーフラグ
	/// </summary>
	public static bool IsBeginner { get { return GameObjectSingleton<InGameParameters>._inst.isBeginner; } }
	/// <summary>
	/// チュートリアルフラグ
	/// </summary>
	public static bool IsTutorial { get { return GameObjectSingleton<InGameParameters>._inst.inGameMode == LRInGameMode.INGAME_MODE_TUTORIAL; } }
	/// <summary>
	/// 復活チュートリアルフラグ
	/// </summary>
	public static bool IsReviveTutorial { get { return GameObjectSingleton<InGameParameters>._inst.isReviveTutorial; } set { GameObjectSingleton<InGameParameters>._inst.isReviveTutorial = value; } }
	/// <summary>
	/// 最高記録チュートリアルフラグ
	/// </summary>
	public static bool IsRecordTutorial { get { return GameObjectSingleton<InGameParameters>._inst.isRecordTutorial; } set { GameObjectSingleton<InGameParameters>._inst.isRecordTutorial = value; } }
	/// <summary>
	/// ゲーム内最高記録を見せるかどうか。
	/// </summary>
	public static bool ShowRecord { get { return GameObjectSingleton<InGameParameters>._inst.showRecord; } set { GameObjectSingleton<InGameParameters>._inst.showRecord = value; } }
	/// <summary>
	/// ボスゲームチュートリアルフラグ
	/// </summary>
	public static bool IsBossTutorial { get { return GameObjectSingleton<InGameParameters>._inst.isBossTutorial; } set { GameObjectSingleton<InGameParameters>._inst.isBossTutorial = value; } }
	/// <summary>
	/// パーティーモードチュートリアルフラグ
	/// </summary>
	public static bool IsPartyTimeTutorial { get { return GameObjectSingleton<InGameParameters>._inst.isPartyTimeTutorial; } set { GameObjectSingleton<InGameParameters>._inst.isPartyTimeTutorial = value; } }
	/// <summary>
	/// ストーリーモードチュートリアルフラグ
	/// </summary>
	public static bool IsStageTutorial { get { return GameObjectSingleton<InGameParameters>._inst.isStageTutorial; } set { GameObjectSingleton<InGameParameters>._inst.isStageTutorial = value; } }
	/// <summary>
	/// オープンシーンスキップフラグ
	/// </summary>
	public static bool IsPassOpenScene { get { return GameObjectSingleton<InGameParameters>._inst.isPassOpenScene; } set { GameObjectSingleton<InGameParameters>._inst.isPassOpenScene = value; } }
	/// <summary>
	/// エピソードミッションステータスを取得加算するかのフラグ
	/// </summary>
	public static bool IsEpisodeMission { get { return GameObjectSingleton<InGameParameters>._inst.isEpisodeMission; } set { GameObjectSingleton<InGameParameters>._inst.isEpisodeMission = value; } }
	/// <summary>
	/// スコアボーナス取得
	/// </summary>
	public static float ScoreBonus { get { return GameObjectSingleton<InGameParameters>._inst.scoreBouns; } set { GameObjectSingleton<InGameParameters>._inst.scoreBouns = value; } }

	/// <summary>
	/// チェリーボーナス取得
	/// </summary>
	public static float CherryBonus { get { return GameObjectSingleton<InGameParameters>._inst.cherryBouns; } set { GameObjectSingleton<InGameParameters>._inst.cherryBouns = value; } }

	/// <summary>
	/// Hpボーナス取得
	/// </summary>
	public static float HpBonus { get { return GameObjectSingleton<InGameParameters>._inst.hpBonus; } set { GameObjectSingleton<InGameParameters>._inst.hpBonus = value; } }

	/// <summary>
	/// 再生BGMプロパティ
	/// </summary>
	public static string BGM { get { return GameObjectSingleton<InGameParameters>._inst.bgm; } set { GameObjectSingleton<InGameParameters>._inst.bgm = value; } }

	/// <summary>
	/// 再生2曲目BGMプロパティ
	/// </summary>
	public static string SecondBGM { get { return GameObjectSingleton<InGameParameters>._inst.secondbgm; } set { GameObjectSingleton<InGameParameters>._inst.secondbgm = value; } }

	/// <summary>
	/// BOSS負けたフラグ
	/// </summary>
	public static bool MissBoss { get { return GameObjectSingleton<InGameParameters>._inst.missBoss; } set { GameObjectSingleton<InGameParameters>._inst.missBoss = value; } }

	/// <summary>
	/// BOSSのMaxHP
	/// </summary>
	public static int LastBossMaxHp { get { return GameObjectSingleton<InGameParameters>._inst.lastBossMaxHp; } set { GameObjectSingleton<InGameParameters>._inst.lastBossMaxHp = value; } }

	/// <summary>
	/// BOSS負けた時のHP
	/// </summary>
	public static float MissBossHp { get { return GameObjectSingleton<InGameParameters>._inst.missBossHp; } set { GameObjectSingleton<InGameParameters>._inst.missBossHp = value; } }

	/// <summary>
	/// BOSS解放の概率
	/// </summary>
	public static float ManualBossProbability { get { return GameObjectSingleton<InGameParameters>._inst.manualBossProbability; } }

	/// <summary>
	/// ゲーム内ランキング情報
	/// </summary>
	public static List<LRGameRanking> RankUsers { get { return GameObjectSingleton<InGameParameters>._inst.rankUsers; } }

	/// <summary>
	/// 体力の最大値のプロパティ
	/// </summary>
	public static float MaxEnergy { get { return GameObjectSingleton<InGameParameters>._inst.maxEnergy; } set { GameObjectSingleton<InGameParameters>._inst.maxEnergy = value; } }

	/// <summary>
	/// 体力の現在値のプロパティ
	/// </summary>
	public static float CurrentEnergy { get { return GameObjectSingleton<InGameParameters>._inst.currentEnergy; } set { GameObjectSingleton<InGameParameters>._inst.currentEnergy = value; } }

	/// <summary>
	/// 1秒あたりの体力が減る割合のプロパティ
	/// </summary>
	public static float EnergyPerSecond { get { return GameObjectSingleton<InGameParameters>._inst.energyPerSecond; } set { GameObjectSingleton<InGameParameters>._inst.energyPerSecond = value; } }


	/// <summary>
	/// 減る割合を止めるフラグ。00/14/03/25Add
	/// </summary>
	public static bool SkipEnergyReduce { get { return GameObjectSingleton<InGameParameters>._inst.skipEnergyReduce; } set { GameObjectSingleton<InGameParameters>._inst.skipEnergyReduce = value; } }
	/// <summary>
	/// チラつき防止で体力の減少量に加算されない用にするフラグ。00/14/04/02Add
	/// </summary>
	public static bool SkipTimeAdded { get { return GameObjectSingleton<InGameParameters>._inst.skipTimeAdded; } set { GameObjectSingleton<InGameParameters>._inst.skipTimeAdded = value; } }
	/// <summary>
	/// デザイナーさんへの回答
	/// タマネギを取った時の移動距離が加算されないようにする。00/14/04/03Add
	/// </summary>
	public static bool SkipDistanceAdded { get { return GameObjectSingleton<InGameParameters>._inst.skipDistanceAdded; } set { GameObjectSingleton<InGameParameters>._inst.skipDistanceAdded = value; } }

	/// <summary>
	/// 体力1/4以下の警告プロパティ
	/// </summary>
	public static bool EnergyWarning { get { return GameObjectSingleton<InGameParameters>._inst.energyWarning; } set {
			// Every assignment is broadcast, even one that repeats the current value, so listeners
			// may see repeated false or true notifications.
			GameObjectSingleton<InGameParameters>._inst.energyWarning = value;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarning, GameObjectSingleton<InGameParameters>._inst.energyWarning);
		} }

	/// <summary>
	/// ゲーム内での累計移動距離
	/// </summary>
	public static float CurrentPower { get { return GameObjectSingleton<InGameParameters>._inst.currentPower; } set { GameObjectSingleton<InGameParameters>._inst.currentPower = value; } }
	/// <summary>
	/// ゲーム開始時のMissionのプロパティ
	/// </summary>
	public static LRMission OldLRMission { get { return GameObjectSingleton<InGameParameters>._inst.oldLRMission; } }
	/// <summary>
	/// ゲームモード
	/// </summary>
	public static LRInGameMode InGameMode													{ get { return GameObjectSingleton<InGameParameters>._inst.inGameMode; } }
	/// <summary>
	/// ストーリーステージポイント
	/// </summary>
	public static int StageInfoCurPoint														{ get { return GameObjectSingleton<InGameParameters>._inst.stageInfoCurPoint; } set { GameObjectSingleton<InGameParameters>._inst.stageInfoCurPoint = value; } }
	/// <summary>
	/// ストーリーステージクリアポイント
	/// </summary>
	public static int StageInfoMaxPoint														{ get { return GameObjectSingleton<InGameParameters>._inst.stageInfoMaxPoint; } set { GameObjectSingleton<InGameParameters>._inst.stageInfoMaxPoint = value; } }
	/// <summary>
	/// ストーリーザッコロケットを取ったかどうか
	/// </summary>
	public static bool StageInfoGateFlag													{ get { return GameObjectSingleton<InGameParameters>._inst.stageInfoGateFlag; } set { GameObjectSingleton<InGameParameters>._inst.stageInfoGateFlag = value; } }
	/// <summary>
	/// チュートリアル番号
	/// </summary>
	public static int TutorialNumber														{ get { return GameObjectSingleton<InGameParameters>._inst.tutorialNumber; } set { GameObjectSingleton<InGameParameters>._inst.tutorialNumber = value; } }

	/// <summary>
	/// 復活したかどうかのフラグ
	/// </summary>
	public static bool Rebirthed															{ get { return GameObjectSingleton<InGameParameters>._inst.rebirthed; } }
	/// <summary>
	/// 復活チケットの枚数
	/// </summary>
	public static int RebirthTicketCount													{ get { return GameObjectSingleton<InGameParameters>._inst.rebirthTicketCount; } set { GameObjectSingleton<InGameParameters>._inst.rebirthTicketCount = value; } }

	//復活用フラグ
	public static bool PlayerChangingFlag													{ get { return GameObjectSingleton<InGameParameters>._inst.playerChangingFlag; } set { GameObjectSingleton<InGameParameters>._inst.playerChangingFlag = value; } }

	/// <summary>
	/// ゲームイベント
	/// </summary>
	public static GameEventCategory GameEvent {
		// Written only by SetGameEvent and ClearGameEvent.
		get {
			return GameObjectSingleton<InGameParameters>._inst.gameEvent;
		}
    }
	/// <summary>
	/// ロボ・ジェロの競争イベント
	/// </summary>
	public static LRCompetitionEvent CompetitionEvent {
		// Null until SetCompetitionEvent is called and after ClearGameEvent.
		get {
			return GameObjectSingleton<InGameParameters>._inst.competitionEvent;
		}
	}

	/// <summary>
	/// カレントランナーのインデックス
	/// </summary>
	public static int CurrentRunnerIndex { get { return GameObjectSingleton<InGameParameters>._inst.curRunnerIndex; } }

	/// <summary>
	/// 現在構成しているランナーの数
	/// </summary>
	public static int RunnerCount { get { return GameObjectSingleton<InGameParameters>._inst.runnerList.Count; } }
	
	/// <summary>
	/// FreeEventID
	/// </summary>
	public static string FreeEventId { get { return GameObjectSingleton<InGameParameters>._inst.freeEventId; } }

	/// <summary>
	/// ストーリーミッションのカテゴリー変更時のリフレッシュ
	/// </summary>
	public static LRStageMissionCategory StagemissionCategory { get { return GameObjectSingleton<InGameParameters>._inst.stagemissionCategory; } set { GameObjectSingleton<InGameParameters>._inst.stagemissionCategory = value; } }

	/// <summary>
	/// The three record values come from SetBestScoreInfo and SetThemeInfo. RefreshTotalScore
	/// compares scoreIGP against them to show record toasts.
	/// </summary>
	public static double WorldBestScore { get { return GameObjectSingleton<InGameParameters>._inst.worldBestScore; } }
	
	/// <summary>
	/// Returns the theme id stored with the world record by SetBestScoreInfo, cast to int.
	/// </summary>
	public static int ThemeBestTheme { get { return (int)GameObjectSingleton<InGameParameters>._inst.worldBestTheme; } }
	
	public static double ThemeBestScore { get { return GameObjectSingleton<InGameParameters>._inst.themeBestScore; } }

	/// <summary>
	/// 競争イベントのアイテムのプロパティ
	/// </summary>
	public static List<LREventItem> EventItem { get { return 	GameObjectSingleton<InGameParameters>._inst.eventItems; } }

	/// <summary>
	/// ミッションのプロパティ
	/// </summary>
	public static List<LREpisodeMission> EpisodeMissions { get { return 	GameObjectSingleton<InGameParameters>._inst.missions; } }

	/// <summary>
	/// パーティーゲーム情報のプロパティ
	/// </summary>
	public static LRPartyBaseInfo PartyInfo { get { return GameObjectSingleton<InGameParameters>._inst.partyInfo; } }

	/// <summary>
	/// ストーリーミッション情報のプロパティ
	/// </summary>
	public static LRStageBaseInfo StageInfo { get { return GameObjectSingleton<InGameParameters>._inst.stageInfo; } }

	/// <summary>
	/// ブーストアイテムリストのプロパティ
	/// </summary>
	public static List<LRBoostItem> BoostItemList {
		// The field can be null because SetPlayInfo stores a null boostList as given. The first
		// read then replaces it with an empty list, so callers can always iterate the result.
		get {
			if (GameObjectSingleton<InGameParameters>._inst.bostItemList == null) {
				GameObjectSingleton<InGameParameters>._inst.bostItemList = new List<LRBoostItem>();
			}
			return GameObjectSingleton<InGameParameters>._inst.bostItemList;
		}
	}

	/// <summary>
	/// オープン画面で表示しているランナーのリストをゲーム中も持つプロパティ。
	/// </summary>
	public static List<LRCharacter> RunnerList { get { return GameObjectSingleton<InGameParameters>._inst.runnerList; } }

	/// <summary>
	/// ランナーのIDをゲームシーンで必要としている形にするプロパティ。
	/// </summary>
	public static int[] RunnerIds { get {
			// Builds an array with the same length and order as RunnerList. Each null slot becomes
			// the fixed value 999999, so positions still line up with runner order, for example
			// [A(id 12), null] gives [12, 999999].
			List<int> ids = new List<int>();
			foreach (LRCharacter runner in RunnerList)
			{
				if (runner != null)
				{
					ids.Add(runner.itemId);
				}
				else
				{
					ids.Add(999999);
				}
			}
			return ids.ToArray();
		} }


	/// <summary>
	/// キャラクターチェンジが可能かどうかを判定する。
	/// </summary>
	public static bool CanRelayCharacter()
	{
		// Relays are allowed only in normal and free-character modes; every other mode returns
		// false at once.
		if (InGameMode != LRInGameMode.INGAME_MODE_NORMAL
			&& InGameMode != LRInGameMode.INGAME_MODE_FREECHARACTER)
		{
			return false;
		}
		// No slot after the current one means no successor. For example, with two runners and
		// index 1, 1 + 1 >= 2 returns false.
		if (GameObjectSingleton<InGameParameters>._inst.curRunnerIndex + 1 >= GameObjectSingleton<InGameParameters>._inst.runnerList.Count)
		{
			return false;
		}
		// After a rebirth the rebirth entry is active, and no relay to a later runner is allowed.
		if (Rebirthed)
		{
			return false;
		}
		// Scans later slots for a non-null runner. With [A, null, C] and index 0, slot 1 is
		// skipped and slot 2 gives true.
		for (int i = GameObjectSingleton<InGameParameters>._inst.curRunnerIndex + 1; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++)
		{
			if (GameObjectSingleton<InGameParameters>._inst.runnerList[i] != null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 次のランナーへ交代する。
	/// </summary>
	public static void RelayRunner()
	{
		// The new runner starts with a fresh warning state, so the flag is cleared first and
		// listeners are told through the property setter.
		EnergyWarning = false;
		// Uses the same scan as CanRelayCharacter and stops at the first non-null later slot. If
		// there is none, the index and energy stay as they were.
		for (int i = GameObjectSingleton<InGameParameters>._inst.curRunnerIndex + 1; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++)
		{
			if (GameObjectSingleton<InGameParameters>._inst.runnerList[i] != null)
			{
				GameObjectSingleton<InGameParameters>._inst.curRunnerIndex = i;
				// A non-zero order makes InitRunnerInfo start the relayed runner at half energy
				// and point CurrentCondition at that runner's own counter entry.
				InitRunnerInfo(GameObjectSingleton<InGameParameters>._inst.curRunnerIndex);
				return;
			}
		}
	}


	/// <summary>
	/// 復活シーケンスに入ったらランナーを設定
	/// </summary>
	public static void RebirthRunner()
	{
		// Returns to the first runner, and from here on all counters go to rebirthCondition rather
		// than to conditionList[0].
		EnergyWarning = false;
		GameObjectSingleton<InGameParameters>._inst.rebirthed = true;
		GameObjectSingleton<InGameParameters>._inst.curRunnerIndex = 0;
		GameObjectSingleton<InGameParameters>._inst.currentCondition = GameObjectSingleton<InGameParameters>._inst.rebirthCondition;

		// Runner now reads slot 0. The max energy is the runner's TotalHP without the HpBonus that
		// InitRunnerInfo adds, and energy starts at three quarters: TotalHP 200 gives 150.
		GameObjectSingleton<InGameParameters>._inst.currentPower	 = Runner.TotalPower;
		GameObjectSingleton<InGameParameters>._inst.maxEnergy		 = Runner.TotalHP;
		GameObjectSingleton<InGameParameters>._inst.currentEnergy	 = GameObjectSingleton<InGameParameters>._inst.maxEnergy * 0.75f;
	}




	/// <summary>
	/// プレイ情報をゲームシーンやリザルトシーンに受け渡す。
	/// </summary>
	public static void SetPlayInfo(List<LRCharacter> runnerList, List<LRBoostItem> boostList = null, int reviveTicket = 0)
	{
		// Clears the per-play energy flags directly on the fields, so no EnergyWarning event is
		// sent here.
		GameObjectSingleton<InGameParameters>._inst.skipEnergyReduce = false;
		GameObjectSingleton<InGameParameters>._inst.skipTimeAdded = false;
		GameObjectSingleton<InGameParameters>._inst.skipDistanceAdded = false;
		GameObjectSingleton<InGameParameters>._inst.energyWarning = false;
		GameObjectSingleton<InGameParameters>._inst.isBeginner = GameInfoManager.IsBeginner;

		// The list is stored by reference, and its Count decides how many counter entries are
		// built below. A later change to the caller's list changes RunnerList as well.
		GameObjectSingleton<InGameParameters>._inst.runnerList = runnerList;
		GameObjectSingleton<InGameParameters>._inst.bostItemList = boostList;

		GameObjectSingleton<InGameParameters>._inst.rebirthTicketCount = reviveTicket;
		GameObjectSingleton<InGameParameters>._inst.currentCondition = null;
		GameObjectSingleton<InGameParameters>._inst.playerChangingFlag = false;

		// Builds one fresh counter entry per runner slot, null slots included, so conditionList[i]
		// always matches runnerList[i].
		GameObjectSingleton<InGameParameters>._inst.conditionList = new List<InGameConditionParameters>();
		for (int i = 0; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++)
		{
			GameObjectSingleton<InGameParameters>._inst.conditionList.Add(new InGameConditionParameters());
		}

		// ResetCharacterOrder reads ConditionList[0] and InitRunnerInfo reads Runner, so an empty
		// runner list throws here.
		ResetCharacterOrder();
		// Starts with the first runner at full energy.
		InitRunnerInfo(0);	// とりあえずオーダー0で初期化しておく
	}
    
	/// <summary>
	/// 世界の最高記録情報
	/// </summary>
	/// <param name="bestScore">最高記録点数</param>
	/// <param name="bestTheme">テーマID</param>
	public static void SetBestScoreInfo(double bestScore = 0, LRThemeNo bestTheme = LRThemeNo.NONE)
	{
		// With the default arguments this stores a record of 0. RefreshTotalScore treats 0 as no
		// record and skips the world-record toast.
		GameObjectSingleton<InGameParameters>._inst.worldBestScore = bestScore;
		GameObjectSingleton<InGameParameters>._inst.worldBestTheme = bestTheme;
	}

	/// <summary>
	/// テーマ情報をゲームシーンやリザルトシーンに受け渡す。
	/// </summary>
	/// <param name="themeNo">テーマID</param>
	/// <param name="energyPerSecond">秒当たり体力減り値</param>
	/// <param name="bestScore">テーマ最高記録</param>
	/// <param name="missions">ミッションリスト</param>
	public static void SetThemeInfo(LRThemeNo themeNo, float energyPerSecond,double bestScore, List<LREpisodeMission> missions)
	{
		// Stores the theme data for the coming run. The missions list is kept by reference, and
		// checkTrophyFinished later updates its point and complete fields in place.
		GameObjectSingleton<InGameParameters>._inst.themeId				 = themeNo;
		GameObjectSingleton<InGameParameters>._inst.energyPerSecond		 = energyPerSecond;	
		GameObjectSingleton<InGameParameters>._inst.themeBestScore		 = bestScore;
		GameObjectSingleton<InGameParameters>._inst.missions			 = missions;
	}

	/// <summary>
	/// シーンのモード管理
	/// シーンループ対策でプレイヤー取得前でも呼びたいもの
	/// </summary>	
	/// <param name="mode">ゲームモード</param>
	public static void SetMode(LRInGameMode mode)
	{
		// Normal-mode entry: the open scene is not skipped, unlike the party and story overloads,
		// which set isPassOpenScene to true.
		GameObjectSingleton<InGameParameters>._inst.inGameMode						 = mode;
		GameObjectSingleton<InGameParameters>._inst.isPassOpenScene					 = false;
	}
	/// <summary>
	/// テーマ中のフリーイベントのIDギフトに使うのでとり
	/// </summary>
	/// <param name="id">InGameのIDが入ります(ID/日付)</param>
	public static void SetFreeEventId(string id) {
		// Stored as given; only read back through FreeEventId.
		GameObjectSingleton<InGameParameters>._inst.freeEventId = id;
	}

	/// <summary>
	/// Resets both event rates and both event kinds. Call it before SetGameEvent or SetReviveEvent,
	/// because those only write a rate for the kinds they recognise.
	/// </summary>
	public static void ClearGameEvent() {
		eventGoldRateIGP = 0f;
		rebirthDiscountIGP = 0f;
		GameObjectSingleton<InGameParameters>._inst.gameEvent = GameEventCategory.NONE;
		GameObjectSingleton<InGameParameters>._inst.reviveEvent = GameEventCategory.NONE;
		GameObjectSingleton<InGameParameters>._inst.competitionEvent = null;
	}

	/// <summary>
	/// 復活前の割引のセット
	/// </summary>
	/// <param name="eventType">ゲームイベント分類</param>
	public static void SetReviveEvent(GameEventCategory eventType) {
		// Only REVIVE_SALE sets the discount. Any other kind keeps whatever rebirthDiscountIGP
		// already held.
		GameObjectSingleton<InGameParameters>._inst.reviveEvent = eventType;
		switch (GameObjectSingleton<InGameParameters>._inst.reviveEvent) {
			case GameEventCategory.REVIVE_SALE:
				rebirthDiscountIGP = LRGameEvent.REVIVE_ITEM_SALE_RATE;
				break;
		}
	}

	/// <summary>
	///ゲームイベント倍率のセット
	/// </summary>
	/// <param name="eventType">ゲームイベント分類</param>
	public static void SetGameEvent(GameEventCategory eventType) {
		// COIN_30, COIN_50 and PARTY_GAME_COIN each map to their own gold rate. Other kinds keep
		// the previous eventGoldRateIGP.
		GameObjectSingleton<InGameParameters>._inst.gameEvent = eventType;
		switch (GameObjectSingleton<InGameParameters>._inst.gameEvent)
		{
		case GameEventCategory.COIN_30:
			eventGoldRateIGP = LRGameEvent.EVENT_COIN_30_RATE;
			break;
		case GameEventCategory.COIN_50:
			eventGoldRateIGP = LRGameEvent.EVENT_COIN_50_RATE;
			break;
		case GameEventCategory.PARTY_GAME_COIN:
			eventGoldRateIGP = LRGameEvent.PARTY_COIN_RATE;
			break;
		}
	}

	/// <summary>
	/// ロボ・ジェロの競争情報をゲームシーンへ渡す。
	/// </summary>
	/// <param name="competitionEvent">競争情報</param>
	public static void SetCompetitionEvent(LRCompetitionEvent competitionEvent)
	{
		// Stored by reference; OnAddCompetitionCount, CalcCompetitionGoldAmount and
		// RefreshCompetitionCount read its category, charType and detail.
		GameObjectSingleton<InGameParameters>._inst.competitionEvent = competitionEvent;
	}
	
	/// <summary>
	/// InGameでの挙動を操作するフラグ　復活系
	/// </summary>
	public static void SetCondition(bool isEpisodeMission = true, bool isReviveTutorial = false, bool showRecord = true, bool isRecordTutorial = false)
	{
		// All four flags are overwritten on every call, so parameters left at their defaults reset
		// earlier values.
		GameObjectSingleton<InGameParameters>._inst.isEpisodeMission = isEpisodeMission;
		GameObjectSingleton<InGameParameters>._inst.isReviveTutorial = isReviveTutorial;
		GameObjectSingleton<InGameParameters>._inst.showRecord = showRecord;
		GameObjectSingleton<InGameParameters>._inst.isRecordTutorial = isRecordTutorial;
	}

	/// <summary>
	/// シーンのモード管理　パーティー系
	/// </summary>
	/// <param name="mode">ゲームモード</param>
	/// <param name="partyInfo">パーティー情報</param>
	/// <param name="isTutorial">チュートリアルか</param>
	public static void SetMode(LRInGameMode mode, LRPartyBaseInfo partyInfo, bool isTutorial)
	{
		// Party-mode entry: the open scene is skipped and partyInfo is kept for IsShowRebirth and
		// the party scoring in RefreshTotalScore.
		GameObjectSingleton<InGameParameters>._inst.inGameMode               = mode;
		GameObjectSingleton<InGameParameters>._inst.partyInfo                = partyInfo;
		GameObjectSingleton<InGameParameters>._inst.isPassOpenScene          = true;
		GameObjectSingleton<InGameParameters>._inst.isPartyTimeTutorial      = isTutorial;
	}

	/// <summary>
	/// シーンのモード管理　ストーリー系
	/// </summary>
	/// <param name="rps">秒ごとの回復値</param>
	/// <param name="mode">ゲームモード</param>
	/// <param name="stageInfo">ストーリー情報</param>
	/// <param name="isTutorial">チュートリアルか</param>
	public static void SetMode(float rps, LRInGameMode mode, LRStageBaseInfo stageInfo, bool isTutorial)
	{
		// Story-mode entry. The energy rate is replaced by rps, and stageInfo must not be null
		// because its maxPoint is read below.
		GameObjectSingleton<InGameParameters>._inst.energyPerSecond					 = rps;
		GameObjectSingleton<InGameParameters>._inst.inGameMode						 = mode;
		GameObjectSingleton<InGameParameters>._inst.stageInfo						 = stageInfo;
		GameObjectSingleton<InGameParameters>._inst.isPassOpenScene					 = true;
		// Resets the RUN_END progress and the stage points. The goal set here does not yet include
		// the TimePlusSkill bonus; setStagemissionBase and checkStagemissionFinished add it.
		runTriggerEnterCount = 0;
		GameObjectSingleton<InGameParameters>._inst.stageInfoCurPoint = 0;
		GameObjectSingleton<InGameParameters>._inst.stageInfoMaxPoint = GameObjectSingleton<InGameParameters>._inst.stageInfo.maxPoint;
		GameObjectSingleton<InGameParameters>._inst.isStageTutorial = isTutorial;
	}

	/// <summary>
	/// メインタイトル周りに戻った時のシーンのモード管理の初期化
	/// </summary>
	public static void ResetMode()
	{
		// Returns to normal mode and drops the party and story info, so the null checks in
		// setStagemissionBase and checkStagemissionFinished stop story processing.
		GameObjectSingleton<InGameParameters>._inst.inGameMode = LRInGameMode.INGAME_MODE_NORMAL;
		GameObjectSingleton<InGameParameters>._inst.partyInfo = null;
		GameObjectSingleton<InGameParameters>._inst.stageInfo = null;
	}

	/// <summary>
	/// スコアランキング情報
	/// </summary>
	/// <param name="rankUsers">ランキング情報のリスト</param>
	public static void SetRankingInfo(List<LRGameRanking> rankUsers)
	{
		// Keeps only entries with a positive score, then reverses the order. For example [A 300, B
		// 0, C 100] becomes [C 100, A 300].
		GameObjectSingleton<InGameParameters>._inst.rankUsers = new List<LRGameRanking>();
		foreach (LRGameRanking r in rankUsers)
		{
			if (r.score > 0)
			{
				GameObjectSingleton<InGameParameters>._inst.rankUsers.Add(r);
			}
		}
		GameObjectSingleton<InGameParameters>._inst.rankUsers.Reverse();
	}

	/// <summary>
	/// チュートリアルモードへ遷移する前に呼ばれるメソッド。
	/// </summary>
	/// <param name="isTutorial">チュートリアルのフラグ。</param>
	/// <param name="isBossTutorial">BOSSのチュートリアルかどうかのフラグ</param>
	public static void SetTutorial(bool isTutorial, bool isBossTutorial)
	{
		// Switches to tutorial mode and stores the boss-tutorial flag. The isTutorial argument
		// does not take part.
		GameObjectSingleton<InGameParameters>._inst.inGameMode				 = LRInGameMode.INGAME_MODE_TUTORIAL;
		GameObjectSingleton<InGameParameters>._inst.isBossTutorial			 = isBossTutorial;
		GameObjectSingleton<InGameParameters>._inst.isPassOpenScene			 = false;
	}

	/// <summary>
	/// ボスゲーム用のテーマIDを返す（協イベントの対応）
	/// </summary>
	/// <returns></returns>
	public static int GetBossThemeId()
	{
		// Normal and free-character modes use the current theme id.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER)
		{
			return InGameParameters.ThemeId;
		}
		// A boss stage in story mode uses the stage id in place of a theme id. Other story stages
		// fall through to the theme id at the end.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS)
		{
			return InGameParameters.StageInfo.stageId;
		}
		// Tutorial mode always looks up the fixed value 9998.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL)
		{
			return 9998;
		}
		// Party mode and non-boss story stages use the theme id.
		return InGameParameters.ThemeId;
	}

	#region for CounterStop Action
	//---------------------------------------------------------
	//  カウンターストップで使うもの(外部から読んでもいいよ)
	//---------------------------------------------------------
	public static List<InGameConditionParameters> ConditionList { 
		get 
		{
			// Lazy creation builds one entry per runner slot. It needs runnerList to be set, so
			// the first read before SetPlayInfo throws.
			if (GameObjectSingleton<InGameParameters>._inst.conditionList == null)
			{
				GameObjectSingleton<InGameParameters>._inst.conditionList = new List<InGameConditionParameters>();
				for (int i = 0; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++ )
				{
					GameObjectSingleton<InGameParameters>._inst.conditionList.Add(new InGameConditionParameters());
				}
			}
			return GameObjectSingleton<InGameParameters>._inst.conditionList;

		} 
		// The setter replaces the list without changing currentCondition, which may still point
		// into the old list.
		set 
		{
			GameObjectSingleton<InGameParameters>._inst.conditionList = value;
		}
	}
	
	public static InGameConditionParameters RebirthCondition { 
		get 
		{
			// Created on first read, so GetTotalPlayValue and the other totals can add
			// rebirthCondition even when no rebirth happened.
			if (GameObjectSingleton<InGameParameters>._inst.rebirthCondition == null)
			{
				GameObjectSingleton<InGameParameters>._inst.rebirthCondition = new InGameConditionParameters();
			}
			return GameObjectSingleton<InGameParameters>._inst.rebirthCondition; 
		} 
		set 
		{
			GameObjectSingleton<InGameParameters>._inst.rebirthCondition = value;
		}
	}
	
	public static InGameConditionParameters CurrentCondition { 
		get 
		{
			// Without an explicit entry, counting goes to the first runner's entry, which may
			// force ConditionList to build its entries.
			if (GameObjectSingleton<InGameParameters>._inst.currentCondition == null)
			{
				GameObjectSingleton<InGameParameters>._inst.currentCondition = InGameParameters.ConditionList[0];
			}
			return GameObjectSingleton<InGameParameters>._inst.currentCondition; 
		} 
		set 
		{
			GameObjectSingleton<InGameParameters>._inst.currentCondition = value;
		}
	}
	
	/// <summary>
	/// Each of the forwarding properties below reads and writes the matching field of
	/// CurrentCondition only. After a relay or rebirth the same name addresses a different entry;
	/// use GetTotalPlayValue, GetTotalPlayValuef or GetMaxPlayValue for totals over the whole run.
	/// </summary>
	public static float m_fMoveScore 
	{
		get { return InGameParameters.CurrentCondition.m_fMoveScore; }
		set { InGameParameters.CurrentCondition.m_fMoveScore = value; }
	}
	
	public static float m_fCherryScore 
	{
		get { return InGameParameters.CurrentCondition.m_fCherryScore; }
		set { InGameParameters.CurrentCondition.m_fCherryScore = value; }
	}
	
	public static float m_fNPCKillScore 
	{
		get { return InGameParameters.CurrentCondition.m_fNPCKillScore; }
		set { InGameParameters.CurrentCondition.m_fNPCKillScore = value; }
	}
	public static float m_fObstacleKillScore 
	{
		get { return InGameParameters.CurrentCondition.m_fObstacleKillScore; }
		set { InGameParameters.CurrentCondition.m_fObstacleKillScore = value; }
	}
	public static int m_iGetItemCount 
	{
		get { return InGameParameters.CurrentCondition.m_iGetItemCount; }
		set { InGameParameters.CurrentCondition.m_iGetItemCount = value; }
	}
	public static float m_fGetItemScore 
	{
		get { return InGameParameters.CurrentCondition.m_fGetItemScore; }
		set { InGameParameters.CurrentCondition.m_fGetItemScore = value; }
	}
	public static float m_fTotalComboScore 
	{
		get { return InGameParameters.CurrentCondition.m_fTotalComboScore; }
		set { InGameParameters.CurrentCondition.m_fTotalComboScore = value; }
	}
	public static float m_fBossKillScore 
	{
		get { return InGameParameters.CurrentCondition.m_fBossKillScore; }
		set { InGameParameters.CurrentCondition.m_fBossKillScore = value; }
	}
	public static float m_fGoldBonusScore 
	{
		get { return InGameParameters.CurrentCondition.m_fGoldBonusScore; }
		set { InGameParameters.CurrentCondition.m_fGoldBonusScore = value; }
	}
	public static float m_fObjectPassBonusScore 
	{
		get { return InGameParameters.CurrentCondition.m_fObjectPassBonusScore; }
		set { InGameParameters.CurrentCondition.m_fObjectPassBonusScore = value; }
	}
	public static float m_fEtcScore 
	{
		get { return InGameParameters.CurrentCondition.m_fEtcScore; }
		set { InGameParameters.CurrentCondition.m_fEtcScore = value; }
	}
	public static float m_fMissionScore 
	{
		get { return InGameParameters.CurrentCondition.m_fMissionScore; }
		set { InGameParameters.CurrentCondition.m_fMissionScore = value; }
	}
	public static float m_fMissionCoin 
	{
		get { return InGameParameters.CurrentCondition.m_fMissionCoin; }
		set { InGameParameters.CurrentCondition.m_fMissionCoin = value; }
	}	
	public static float scorePartIGP 
	{
		get { return InGameParameters.CurrentCondition.scorePartIGP; }
		set { InGameParameters.CurrentCondition.scorePartIGP = value; }
	}
	public static float distanceIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceIGP; }
		set { InGameParameters.CurrentCondition.distanceIGP = value; }
	}
	public static float distanceSkillIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceSkillIGP; }
		set { InGameParameters.CurrentCondition.distanceSkillIGP = value; }
	}
	public static float distanceShieldIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceShieldIGP; }
		set { InGameParameters.CurrentCondition.distanceShieldIGP = value; }
	}
	public static float distanceMagneticIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceMagneticIGP; }
		set { InGameParameters.CurrentCondition.distanceMagneticIGP = value; }
	}
	public static float distanceGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceGiantIGP; }
		set { InGameParameters.CurrentCondition.distanceGiantIGP = value; }
	}
	public static float distanceFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.distanceFeverIGP; }
		set { InGameParameters.CurrentCondition.distanceFeverIGP = value; }
	}
	/// <summary>
	/// sBossIGP counts boss clears, fBossIGP failures and aBossIGP hits that lowered boss HP.
	/// checkStagemissionFinished and GetEpisodeMissionState read them for the BOSS_NORMAL and
	/// SALLY_ missions.
	/// </summary>
	public static int sBossIGP 
	{
		get { return InGameParameters.CurrentCondition.sBossIGP; }
		set { InGameParameters.CurrentCondition.sBossIGP = value; }
	}
	public static int fBossIGP 
	{
		get { return InGameParameters.CurrentCondition.fBossIGP; }
		set { InGameParameters.CurrentCondition.fBossIGP = value; }
	}
	public static int aBossIGP 
	{
		get { return InGameParameters.CurrentCondition.aBossIGP; }
		set { InGameParameters.CurrentCondition.aBossIGP = value; }
	}
	public static int gBossIGP 
	{
		get { return InGameParameters.CurrentCondition.gBossIGP; }
		set { InGameParameters.CurrentCondition.gBossIGP = value; }
	}
	public static int jumpIGP 
	{
		get { return InGameParameters.CurrentCondition.jumpIGP; }
		set { InGameParameters.CurrentCondition.jumpIGP = value; }
	}
	public static int slidingIGP 
	{
		get { return InGameParameters.CurrentCondition.slidingIGP; }
		set { InGameParameters.CurrentCondition.slidingIGP = value; }
	}
	public static int cLineIGP 
	{
		get { return InGameParameters.CurrentCondition.cLineIGP; }
		set { InGameParameters.CurrentCondition.cLineIGP = value; }
	}
	public static int nAvoidIGP 
	{
		get { return InGameParameters.CurrentCondition.nAvoidIGP; }
		set { InGameParameters.CurrentCondition.nAvoidIGP = value; }
	}
	public static int sJumpIGP 
	{
		get { return InGameParameters.CurrentCondition.sJumpIGP; }
		set { InGameParameters.CurrentCondition.sJumpIGP = value; }
	}
	public static int sPaddleIGP 
	{
		get { return InGameParameters.CurrentCondition.sPaddleIGP; }
		set { InGameParameters.CurrentCondition.sPaddleIGP = value; }
	}
	public static int sTriggerIGP 
	{
		get { return InGameParameters.CurrentCondition.sTriggerIGP; }
		set { InGameParameters.CurrentCondition.sTriggerIGP = value; }
	}
	public static int sLeafIGP 
	{
		get { return InGameParameters.CurrentCondition.sLeafIGP; }
		set { InGameParameters.CurrentCondition.sLeafIGP = value; }
	}
	public static int jBonusStageIGP 
	{
		get { return InGameParameters.CurrentCondition.jBonusStageIGP; }
		set { InGameParameters.CurrentCondition.jBonusStageIGP = value; }
	}
	public static int deathCollisionIGP 
	{
		get { return InGameParameters.CurrentCondition.deathCollisionIGP; }
		set { InGameParameters.CurrentCondition.deathCollisionIGP = value; }
	}
	public static int deathDropIGP 
	{
		get { return InGameParameters.CurrentCondition.deathDropIGP; }
		set { InGameParameters.CurrentCondition.deathDropIGP = value; }
	}
	public static int pBlockInvicibleIGP 
	{
		get { return InGameParameters.CurrentCondition.pBlockInvicibleIGP; }
		set { InGameParameters.CurrentCondition.pBlockInvicibleIGP = value; }
	}
	public static int resurrectionIGP 
	{
		get { return InGameParameters.CurrentCondition.resurrectionIGP; }
		set { InGameParameters.CurrentCondition.resurrectionIGP = value; }
	}
	/// <summary>
	/// maxComboIGP holds the largest combo value seen for this entry, and GetMaxPlayValue takes the
	/// maximum across entries rather than a sum. comboIGP counts combo occurrences.
	/// </summary>
	public static int maxComboIGP 
	{
		get { return InGameParameters.CurrentCondition.maxComboIGP; }
		set { InGameParameters.CurrentCondition.maxComboIGP = value; }
	}
	public static int comboIGP 
	{
		get { return InGameParameters.CurrentCondition.comboIGP; }
		set { InGameParameters.CurrentCondition.comboIGP = value; }
	}
	/// <summary>
	/// Grows with elapsed play time in OnAddMoveDistance and shrinks by the item value when a
	/// TimeReduce item is collected. RUN_TIME story missions compare its total against the goal.
	/// </summary>
	public static float pTimeIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeIGP; }
		set { InGameParameters.CurrentCondition.pTimeIGP = value; }
	}
	public static float pTimeSkillIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeSkillIGP; }
		set { InGameParameters.CurrentCondition.pTimeSkillIGP = value; }
	}
	public static float pTimeShieldIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeShieldIGP; }
		set { InGameParameters.CurrentCondition.pTimeShieldIGP = value; }
	}
	public static float pTimeMagneticIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeMagneticIGP; }
		set { InGameParameters.CurrentCondition.pTimeMagneticIGP = value; }
	}
	public static float pTimeGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeGiantIGP; }
		set { InGameParameters.CurrentCondition.pTimeGiantIGP = value; }
	}
	public static float pTimeFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeFeverIGP; }
		set { InGameParameters.CurrentCondition.pTimeFeverIGP = value; }
	}
	public static float pTimeTrapIGP 
	{
		get { return InGameParameters.CurrentCondition.pTimeTrapIGP; }
		set { InGameParameters.CurrentCondition.pTimeTrapIGP = value; }
	}

	public static int capsuleIGP 
	{
		get { return InGameParameters.CurrentCondition.capsuleIGP; }
		set { InGameParameters.CurrentCondition.capsuleIGP = value; }
	}
	public static int capsuleRainbowIGP 
	{
		get { return InGameParameters.CurrentCondition.capsuleRainbowIGP; }
		set { InGameParameters.CurrentCondition.capsuleRainbowIGP = value; }
	}
	public static int capsuleGoldIGP 
	{
		get { return InGameParameters.CurrentCondition.capsuleGoldIGP; }
		set { InGameParameters.CurrentCondition.capsuleGoldIGP = value; }
	}
	public static int useStartdashIGP 
	{
		get { return InGameParameters.CurrentCondition.useStartdashIGP; }
		set { InGameParameters.CurrentCondition.useStartdashIGP = value; }
	}
	public static int getFeverItemIGP 
	{
		get { return InGameParameters.CurrentCondition.getFeverItemIGP; }
		set { InGameParameters.CurrentCondition.getFeverItemIGP = value; }
	}
	public static int getShieldItemIGP 
	{
		get { return InGameParameters.CurrentCondition.getShieldItemIGP; }
		set { InGameParameters.CurrentCondition.getShieldItemIGP = value; }
	}
	public static int getGiantItemIGP 
	{
		get { return InGameParameters.CurrentCondition.getGiantItemIGP; }
		set { InGameParameters.CurrentCondition.getGiantItemIGP = value; }
	}
	public static int getMagneticItemIGP 
	{
		get { return InGameParameters.CurrentCondition.getMagneticItemIGP; }
		set { InGameParameters.CurrentCondition.getMagneticItemIGP = value; }
	}
	public static int getCherryX2ItemIGP 
	{
		get { return InGameParameters.CurrentCondition.getCherryX2ItemIGP; }
		set { InGameParameters.CurrentCondition.getCherryX2ItemIGP = value; }
	}
	public static int useSkillIGP 
	{
		get { return InGameParameters.CurrentCondition.useSkillIGP; }
		set { InGameParameters.CurrentCondition.useSkillIGP = value; }
	}
	public static int cherrySkillIGP 
	{
		get { return InGameParameters.CurrentCondition.cherrySkillIGP; }
		set { InGameParameters.CurrentCondition.cherrySkillIGP = value; }
	}
	public static int cherryFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryFeverIGP; }
		set { InGameParameters.CurrentCondition.cherryFeverIGP = value; }
	}
	public static int cherryGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryGiantIGP; }
		set { InGameParameters.CurrentCondition.cherryGiantIGP = value; }
	}
	public static int cherryMagneticIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryMagneticIGP; }
		set { InGameParameters.CurrentCondition.cherryMagneticIGP = value; }
	}
	public static int cherryShieldIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryShieldIGP; }
		set { InGameParameters.CurrentCondition.cherryShieldIGP = value; }
	}
	public static int cherryX2IGP 
	{
		get { return InGameParameters.CurrentCondition.cherryX2IGP; }
		set { InGameParameters.CurrentCondition.cherryX2IGP = value; }
	}
	public static int cherryTiltIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryTiltIGP; }
		set { InGameParameters.CurrentCondition.cherryTiltIGP = value; }
	}
	public static int cherrySlidingIGP 
	{
		get { return InGameParameters.CurrentCondition.cherrySlidingIGP; }
		set { InGameParameters.CurrentCondition.cherrySlidingIGP = value; }
	}
	public static int cherryIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryIGP; }
		set { InGameParameters.CurrentCondition.cherryIGP = value; }
	}
	public static int blueBerryIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerryIGP; }
		set { InGameParameters.CurrentCondition.blueBerryIGP = value; }
	}
	public static int blueBerrySkillIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerrySkillIGP; }
		set { InGameParameters.CurrentCondition.blueBerrySkillIGP = value; }
	}
	public static int blueBerryShieldIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerryShieldIGP; }
		set { InGameParameters.CurrentCondition.blueBerryShieldIGP = value; }
	}
	public static int blueBerryMagneticIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerryMagneticIGP; }
		set { InGameParameters.CurrentCondition.blueBerryMagneticIGP = value; }
	}
	public static int blueBerryGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerryGiantIGP; }
		set { InGameParameters.CurrentCondition.blueBerryGiantIGP = value; }
	}
	public static int blueBerryFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.blueBerryFeverIGP; }
		set { InGameParameters.CurrentCondition.blueBerryFeverIGP = value; }
	}
	public static int melonIGP 
	{
		get { return InGameParameters.CurrentCondition.melonIGP; }
		set { InGameParameters.CurrentCondition.melonIGP = value; }
	}
	public static int coinObjectIGP 
	{
		get { return InGameParameters.CurrentCondition.coinObjectIGP; }
		set { InGameParameters.CurrentCondition.coinObjectIGP = value; }
	}
	public static int coinObjectSkillIGP 
	{
		get { return InGameParameters.CurrentCondition.coinObjectSkillIGP; }
		set { InGameParameters.CurrentCondition.coinObjectSkillIGP = value; }
	}
	public static int coinInGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.coinInGiantIGP; }
		set { InGameParameters.CurrentCondition.coinInGiantIGP = value; }
	}
	public static int coinInFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.coinInFeverIGP; }
		set { InGameParameters.CurrentCondition.coinInFeverIGP = value; }
	}
	public static int coinInMagnetIGP 
	{
		get { return InGameParameters.CurrentCondition.coinInMagnetIGP; }
		set { InGameParameters.CurrentCondition.coinInMagnetIGP = value; }
	}
	public static int coinInShieldIGP 
	{
		get { return InGameParameters.CurrentCondition.coinInShieldIGP; }
		set { InGameParameters.CurrentCondition.coinInShieldIGP = value; }
	}
	public static int coinInTiltIGP 
	{
		get { return InGameParameters.CurrentCondition.coinInTiltIGP; }
		set { InGameParameters.CurrentCondition.coinInTiltIGP = value; }
	}
	public static int cherryRainbowCoinIGP 
	{
		get { return InGameParameters.CurrentCondition.cherryRainbowCoinIGP; }
		set { InGameParameters.CurrentCondition.cherryRainbowCoinIGP = value; }
	}
	public static int turnLeftIGP 
	{
		get { return InGameParameters.CurrentCondition.turnLeftIGP; }
		set { InGameParameters.CurrentCondition.turnLeftIGP = value; }
	}
	public static int turnRightIGP 
	{
		get { return InGameParameters.CurrentCondition.turnRightIGP; }
		set { InGameParameters.CurrentCondition.turnRightIGP = value; }
	}
	public static int touchNPCIGP 
	{
		get { return InGameParameters.CurrentCondition.touchNPCIGP; }
		set { InGameParameters.CurrentCondition.touchNPCIGP = value; }
	}
	public static int npcFeverIGP 
	{
		get { return InGameParameters.CurrentCondition.npcFeverIGP; }
		set { InGameParameters.CurrentCondition.npcFeverIGP = value; }
	}
	public static int npcGiantIGP 
	{
		get { return InGameParameters.CurrentCondition.npcGiantIGP; }
		set { InGameParameters.CurrentCondition.npcGiantIGP = value; }
	}
	public static int npcSkillIGP 
	{
		get { return InGameParameters.CurrentCondition.npcSkillIGP; }
		set { InGameParameters.CurrentCondition.npcSkillIGP = value; }
	}
	public static int dBlockIGP 
	{
		get { return InGameParameters.CurrentCondition.dBlockIGP; }
		set { InGameParameters.CurrentCondition.dBlockIGP = value; }
	}
	public static int dDestructBlockIGP 
	{
		get { return InGameParameters.CurrentCondition.dDestructBlockIGP; }
		set { InGameParameters.CurrentCondition.dDestructBlockIGP = value; }
	}
	public static int dGiantBlockIGP 
	{
		get { return InGameParameters.CurrentCondition.dGiantBlockIGP; }
		set { InGameParameters.CurrentCondition.dGiantBlockIGP = value; }
	}
	public static int dFeverBlockIGP 
	{
		get { return InGameParameters.CurrentCondition.dFeverBlockIGP; }
		set { InGameParameters.CurrentCondition.dFeverBlockIGP = value; }
	}
	public static int dShieldBlockIGP 
	{
		get { return InGameParameters.CurrentCondition.dShieldBlockIGP; }
		set { InGameParameters.CurrentCondition.dShieldBlockIGP = value; }
	}
	/// <summary>
	/// A float, unlike most counters here. OnAddGoldAmount adds to it and broadcasts the new value
	/// through ChangeUserGold.
	/// </summary>
	public static float goldIGP 
	{
		get { return InGameParameters.CurrentCondition.goldIGP; }
		set { InGameParameters.CurrentCondition.goldIGP = value; }
	}
	public static int trapIGP 
	{
		get { return InGameParameters.CurrentCondition.trapIGP; }
		set { InGameParameters.CurrentCondition.trapIGP = value; }
	}
	public static int sidespringIGP 
	{
		get { return InGameParameters.CurrentCondition.sidespringIGP; }
		set { InGameParameters.CurrentCondition.sidespringIGP = value; }
	}
	/// <summary>
	/// Incremented once per OnEnergyDamaged call. Its total is the CRASH_UNDER story-mission count.
	/// </summary>
	public static int objectClashIGP 
	{
		get { return InGameParameters.CurrentCondition.objectClashIGP; }
		set { InGameParameters.CurrentCondition.objectClashIGP = value; }
	}
	public static int bombIGP 
	{
		get { return InGameParameters.CurrentCondition.bombIGP; }
		set { InGameParameters.CurrentCondition.bombIGP = value; }
	}
	public static int objectPurpleCar 
	{
		get { return InGameParameters.CurrentCondition.objectPurpleCar; }
		set { InGameParameters.CurrentCondition.objectPurpleCar = value; }
	}
	public static int objectPlanet 
	{
		get { return InGameParameters.CurrentCondition.objectPlanet; }
		set { InGameParameters.CurrentCondition.objectPlanet = value; }
	}
	public static int objectSignBoard 
	{
		get { return InGameParameters.CurrentCondition.objectSignBoard; }
		set { InGameParameters.CurrentCondition.objectSignBoard = value; }
	}
	public static int objectPoisonMushroom 
	{
		get { return InGameParameters.CurrentCondition.objectPoisonMushroom; }
		set { InGameParameters.CurrentCondition.objectPoisonMushroom = value; }
	}
	public static float bossKillGoldIGP 
	{
		get { return InGameParameters.CurrentCondition.bossKillGoldIGP; }
		set { InGameParameters.CurrentCondition.bossKillGoldIGP = value; }
	}
	public static int objectBox 
	{
		get { return InGameParameters.CurrentCondition.objectBox; }
		set { InGameParameters.CurrentCondition.objectBox = value; }
	}
	public static int objectBarrel 
	{
		get { return InGameParameters.CurrentCondition.objectBarrel; }
		set { InGameParameters.CurrentCondition.objectBarrel = value; }
	}
	public static int objectSpacebox 
	{
		get { return InGameParameters.CurrentCondition.objectSpacebox; }
		set { InGameParameters.CurrentCondition.objectSpacebox = value; }
	}
	public static int objectAlphabet 
	{
		get { return InGameParameters.CurrentCondition.objectAlphabet; }
		set { InGameParameters.CurrentCondition.objectAlphabet = value; }
	}
	#endregion

	/// <summary>
	/// Makes sure the runner list, the per-runner counter list and the rebirth entry exist, so the
	/// accessors do not hit null before SetPlayInfo has run.
	/// </summary>
	private void Start() {

		if (runnerList == null) {
			runnerList = new List<LRCharacter>();
			for(int i = 0; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++ ) {
				GameObjectSingleton<InGameParameters>._inst.runnerList.Add(new LRCharacter());
			}
		}

		if (conditionList == null) {
			conditionList = new List<InGameConditionParameters>();
			for (int i = 0; i < GameObjectSingleton<InGameParameters>._inst.runnerList.Count; i++){
				GameObjectSingleton<InGameParameters>._inst.conditionList.Add(new InGameConditionParameters());
			}
		}

		// Guarantees an entry for RebirthRunner, which assigns the field directly without going
		// through the lazy RebirthCondition getter.
		if (rebirthCondition == null) {
			rebirthCondition = new InGameConditionParameters();
		}
	}

	/// <summary>
	/// Unregisters each handler that OnLevelWasLoaded registered, and in the same order.
	/// </summary>
	protected override void OnDestroy() {
		// Skips unregistering when neither event manager singleton reports Loaded.
		if (!GameObjectSingleton<EventManager>.Loaded && !GameObjectSingleton<EventManager<SkillEventManager.SkillEventType>>.Loaded) {
			return;
		}
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddNPCKill, OnAddNPCKillCount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchCoin, OnAddCherryAmount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchCapsule, AddCapsuleCount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchCapsuleIngame, OnCatchCapsuleIngame);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddComboPoint, OnAddComboScore);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddMoveDistance, OnAddMoveDistance);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossClearFail, OnBossClearFail);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossHpSet, OnBossHpSet);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossDieAniFinish, OnBossDieAniFinish);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.VariousAction, OnVariousAction);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.OccurCombo, OnOccurCombo);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.VariousDeath, OnVariousDeath);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchGold, OnAddGoldAmount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddScore, OnAddEtcScore);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.TrapEffectStart, OnTrapEffectStart);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.TrapEffectEnd, OnTrapEffectEnd);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SidespringEffectStart, OnSidespringEffectStart);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CharSkillState, OnCharSkillState);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddObstacleKill, OnAddObstacleKillCount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddItemGet, OnAddItemGetCount);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.DpRateChange, OnRateChange);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.MissionRemove, OnMissionClear);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyDamaged, OnEnergyDamaged);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyRecovered, OnEnergyRecovered);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyRateChange, OnEnergyRateChange);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyItemUp, OnEnergyUp);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CancelCharSkill, OnCancelCharSkillEnergyPause);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.HealingItemSpawn, OnHealingItemSpawn);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameConditionChange, OnGameConditionChange);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchBonus, OnCatchBonus);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.StagemissionGateFound, OnStagemissionGateFound);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossSally, OnGameBossSally);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.AddCompetitionCount, OnAddCompetitionCount);

		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.ShopItemPlus, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.ShopAttackUp, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.ShopStartDash, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.InGameGiant, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.InGameMagnet, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.InGameFeverRun, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.InGameShield, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.InGameDoubleCherry, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.TierShieldMagnet, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.StartDashMagnet, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharPharaohBrown, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharWonderBrown, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharWitchJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRedBootsJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharHeartCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharPinkOnepieceCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharKidLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharHulaBrown, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharBandanaBrown, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharSwimSuitLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharCheerleaderJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharElfJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRedCapeCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharLittleLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharBallerinaLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharActressChoco, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRollerCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharSleepingLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharSheriffJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharVacanceJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRainCoatCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharXZCony, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharCleoJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRedCatJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharNinjaLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharArabianJessica, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharPirateLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharKnightBrown, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharFighterLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharWrestlingLeonard, OnSkillEventCall);
		EventManager<SkillEventManager.SkillEventType>.UnregisterListener(SkillEventManager.SkillEventType.CharRibbonCony, OnSkillEventCall);
	}

	/// <summary>
	/// Only scene indices 7 and 8 register the gameplay handlers, so no counting happens in any
	/// other scene.
	/// </summary>
	private System.Collections.IEnumerator OnLevelWasLoaded(int level)
	{
		if (level == 7 || level == 8)
		{
			// Yields one frame at a time and stops waiting as soon as either event manager
			// singleton reports Loaded.
			while (!GameObjectSingleton<EventManager>.Loaded && !GameObjectSingleton<EventManager<SkillEventManager.SkillEventType>>.Loaded)
			{
				yield return null;
			}
			// Each handler is registered by delegate here, and OnDestroy unregisters the same
			// delegates. Keep the two lists matched when adding an event.
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddNPCKill, OnAddNPCKillCount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CatchCoin, OnAddCherryAmount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CatchCapsule, AddCapsuleCount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CatchCapsuleIngame, OnCatchCapsuleIngame);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddComboPoint, OnAddComboScore);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddMoveDistance, OnAddMoveDistance);
			EventManager.RegisterListener(EventManager.EVENTTYPE.BossClearFail, OnBossClearFail);
			EventManager.RegisterListener(EventManager.EVENTTYPE.BossHpSet, OnBossHpSet);
			EventManager.RegisterListener(EventManager.EVENTTYPE.BossDieAniFinish, OnBossDieAniFinish);
			EventManager.RegisterListener(EventManager.EVENTTYPE.VariousAction, OnVariousAction);
			EventManager.RegisterListener(EventManager.EVENTTYPE.OccurCombo, OnOccurCombo);
			EventManager.RegisterListener(EventManager.EVENTTYPE.VariousDeath, OnVariousDeath);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CatchGold, OnAddGoldAmount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddScore, OnAddEtcScore);
			EventManager.RegisterListener(EventManager.EVENTTYPE.TrapEffectStart, OnTrapEffectStart);
			EventManager.RegisterListener(EventManager.EVENTTYPE.TrapEffectEnd, OnTrapEffectEnd);
			EventManager.RegisterListener(EventManager.EVENTTYPE.SidespringEffectStart, OnSidespringEffectStart);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, OnCharSkillState);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddObstacleKill, OnAddObstacleKillCount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddItemGet, OnAddItemGetCount);
			EventManager.RegisterListener(EventManager.EVENTTYPE.DpRateChange, OnRateChange);
			EventManager.RegisterListener(EventManager.EVENTTYPE.MissionRemove, OnMissionClear);
			EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyDamaged, OnEnergyDamaged);
			EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyRecovered, OnEnergyRecovered);
			EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyRateChange, OnEnergyRateChange);
			EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyItemUp, OnEnergyUp);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CancelCharSkill, OnCancelCharSkillEnergyPause);
			EventManager.RegisterListener(EventManager.EVENTTYPE.HealingItemSpawn, OnHealingItemSpawn);
			EventManager.RegisterListener(EventManager.EVENTTYPE.GameConditionChange, OnGameConditionChange);
			EventManager.RegisterListener(EventManager.EVENTTYPE.CatchBonus, OnCatchBonus);
			EventManager.RegisterListener(EventManager.EVENTTYPE.StagemissionGateFound, OnStagemissionGateFound);
			EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossSally, OnGameBossSally);
			EventManager.RegisterListener(EventManager.EVENTTYPE.AddCompetitionCount, OnAddCompetitionCount);

			// All of these skill event types go to OnSkillEventCall, which branches on the type it
			// receives.
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.ShopItemPlus, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.ShopAttackUp, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.ShopStartDash, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.InGameGiant, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.InGameMagnet, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.InGameFeverRun, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.InGameShield, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.InGameDoubleCherry, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.TierShieldMagnet, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.StartDashMagnet, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharPharaohBrown, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharWonderBrown, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharWitchJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRedBootsJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharHeartCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharPinkOnepieceCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharKidLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharHulaBrown, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharBandanaBrown, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharSwimSuitLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharCheerleaderJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharElfJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRedCapeCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharLittleLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharBallerinaLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharActressChoco, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRollerCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharSleepingLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharSheriffJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharVacanceJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRainCoatCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharXZCony, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharCleoJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRedCatJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharNinjaLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharArabianJessica, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharPirateLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharKnightBrown, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharFighterLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharWrestlingLeonard, OnSkillEventCall);
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(SkillEventManager.SkillEventType.CharRibbonCony, OnSkillEventCall);
		}
		// Ends the coroutine; scenes other than 7 and 8 reach this without registering anything.
		yield break;
	}

	/// <summary>
	///  何らかの理由でゲームを終了し、インゲーム関連の静的変数が無いのに
	/// プレイヤー関連オブジェクトだけ残ることがある。ということはキャラクターID関連
	/// もどこかでおかしくなっていることがある。ので、シーンが変わる時に一回
	/// 初期化を行う可能性を作る。
	/// </summary>
	public static void ResetCharacterOrder()
	{
		// Returns to the first runner, clears the rebirth flag and aims CurrentCondition at that
		// runner's entry, so counting starts on conditionList[0].
		GameObjectSingleton<InGameParameters>._inst.curRunnerIndex = 0;
		GameObjectSingleton<InGameParameters>._inst.rebirthed = false;
		GameObjectSingleton<InGameParameters>._inst.currentCondition = ConditionList[GameObjectSingleton<InGameParameters>._inst.curRunnerIndex];
	}


	/// <summary>
	/// InGameParameters再回収したらパラメーター初期化
	/// </summary>
	public static void ResetData()
	{
		// The point table is read from GameInfoDB only once, on the first call; later calls reuse
		// the same LBGAMEPOINT.
		if (gamepoint == null) {
			gamepoint = new LBGAMEPOINT();
			GameInfoDB.GetGamepointInfo(gamepoint);
		}
		// Zeroes every per-runner entry and the rebirth entry through their own ResetData.
		for (int i =  0; i < ConditionList.Count; i++ )
		{
			ConditionList[i].ResetData();
		}
		RebirthCondition.ResetData();
		scoreIGP = 0;

		missionCountFlag = false;
		GameObjectSingleton<InGameParameters>._inst.oldLRMission = null;
		scoreTreasureRateIGP = 0;
		goldTreasureRateIGP = 0;
		expTreasureRateIGP = 0;
		prevMissionState = 0.0f;
		trapView = false;

		// Rebuilds the base score multiplier. Runner must be set, so SetPlayInfo has to run before
		// this.
		scoreRateIGP = ScoreUpSkill.GetScoreRate();
		scoreRateIGP += Runner.TotalScore;
		bestScoreToastFlag = false;
		themeBestScoreToastFlag = false;

		capsuleBossIGP = 0;
		capsuleFieldIGP = 0;

		spawnMissionItemFlag = false;

		cherryIGP10Count = 0;
		cherryIGP50Count = 0;
		cherryIGP100Count = 0;
		blueberryIGP10Count = 0;

		healingPotionDistance = 0.0f;

		GameObjectSingleton<InGameParameters>._inst.missBossHp = 0.0f;
		GameObjectSingleton<InGameParameters>._inst.manualBossProbability = 0.0f;
		GameObjectSingleton<InGameParameters>._inst.lastBossMaxHp = 0;
		GameObjectSingleton<InGameParameters>._inst.missBoss = false;

		// Reads the boss row for GetBossThemeId(), so the mode and stage info must already be set.
		// Its reward and damage values are kept in static fields for the boss handlers.
		LRBoss lrBoss = new LRBoss();
		lrBoss.theme_id = GetBossThemeId();
		GameInfoDB.GetBossInfo(lrBoss);
		bossRewardCoin = lrBoss.reward_coin;
		bossAttackPoint = lrBoss.damage_point;

		// Recomputes the story goal with the TimePlusSkill bonus; this returns early outside story
		// mode.
		setStagemissionBase();
		GameObjectSingleton<InGameParameters>._inst.stageInfoGateFlag = false;

		if (GameObjectSingleton<InGameParameters>._inst.healingPosition == null)
		{
			GameObjectSingleton<InGameParameters>._inst.healingPosition = new List<Vector3>();
		}
		// Creates the list if it is missing and empties it, so no potion positions carry over from
		// the previous run.
		GameObjectSingleton<InGameParameters>._inst.healingPosition.Clear();
		ClearSallyItem();
		stagemissionGatePass = false;
		bossObstacleRigitHit = false;
		relayAndCharacterChangingState = false;

		if (GameObjectSingleton<InGameParameters>._inst.eventItems == null)
		{
			GameObjectSingleton<InGameParameters>._inst.eventItems = new List<LREventItem>();
		}
		GameObjectSingleton<InGameParameters>._inst.eventItems.Clear();
		GameObjectSingleton<InGameParameters>._inst.eventItemDistance = 0.0f;
		lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.NONE;
		
		// Broadcasts the zeroed score, the gold total read through CurrentCondition, and a
		// StopComboSystem event with false, so the UI starts the run from these values.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeUserPoint, scoreIGP);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeUserGold, goldIGP);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.StopComboSystem, false);
	}

	/// <summary>
	/// スキルの変化などで変化する可能性のある得点値の再計算をして
	/// </summary>
	public static void RefreshTotalScore()
	{
		// The old value is kept so the ChangeUserPoint event fires only when the total really
		// changed.
		float scoreBefore = scoreIGP;

		// Every entry and the rebirth entry recompute their own totals before the mode-specific
		// sum below reads them. Both lists are read straight from the fields, not through the lazy
		// getters.
		for (int i = 0; i < InGameParameters._inst.conditionList.Count; i++)
		{
			InGameParameters._inst.conditionList[i].RefreshTotalScore();
		}

		InGameParameters._inst.rebirthCondition.RefreshTotalScore();

		scoreIGP = 0f;

		// In normal, story, free-character and tutorial modes the score is the summed weighted
		// score. In party mode it is the raw count that the party category measures.
		switch (InGameMode)
		{
		case LRInGameMode.INGAME_MODE_NORMAL:
		case LRInGameMode.INGAME_MODE_STAGEMISSION:
		case LRInGameMode.INGAME_MODE_FREECHARACTER:
			scoreIGP = CalcTotalScoreAmount(false);
			break;
		
		case LRInGameMode.INGAME_MODE_PARTYTIME:
			switch ( PartyInfo.category )
			{
			case PartyCategory.PARTY_CHERRY:
				scoreIGP = GetTotalPlayValue( CONDITION_INT.cherryIGP );
				break;
			case PartyCategory.PARTY_BLUEBERRY:
				scoreIGP = GetTotalPlayValue( CONDITION_INT.blueBerryIGP );
				break;
			case PartyCategory.PARTY_COIN:
				// A party coin game counts gold with bonuses but without the distance and
				// event-rate parts.
				scoreIGP = CalcTotalGoldAmount( true, false, false );
				break;
			case PartyCategory.PARTY_DISTANCE:
				scoreIGP = GetTotalPlayValuef( CONDITION_FLOAT.distanceIGP );
				break;
			case PartyCategory.PARTY_NPC:
				scoreIGP = GetTotalPlayValue( CONDITION_INT.touchNPCIGP );
				break;
			case PartyCategory.PARTY_OBSTACLE:
				scoreIGP = GetTotalPlayValue( CONDITION_INT.dBlockIGP );
				break;
			}
			break;
		case LRInGameMode.INGAME_MODE_TUTORIAL:
			scoreIGP = CalcTotalScoreAmount(false);
			break;
		}

		if ( scoreBefore != scoreIGP )
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeUserPoint, scoreIGP);
		}

		// Record toasts apply only in normal mode.
		if ( InGameMode == LRInGameMode.INGAME_MODE_NORMAL )
		{
			// 世界の最高記録に達した瞬間に演出を瞬間的に行うことができる。
			if ( !bestScoreToastFlag && scoreIGP > WorldBestScore && WorldBestScore != 0 )
			{
				bestScoreToastFlag = true;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.ToastUIShowRequest, 1);

				// When the theme record equals the world record, the theme toast is suppressed so
				// the same threshold does not show two toasts.
				if (ThemeBestScore == WorldBestScore)
				{
					themeBestScoreToastFlag = true;
				}
			}
			// テーマの最高記録に達した瞬間に演出を瞬間的に行うことができる。
			if (!themeBestScoreToastFlag && scoreIGP > ThemeBestScore && ThemeBestScore != 0 && ThemeBestScore != WorldBestScore)
			{
				themeBestScoreToastFlag = true;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.ToastUIShowRequest, 6);
			}
		}
	}

	/// <summary>
	/// 獲得したアイテム・スキルにより得点割合を再計算する
	/// </summary>
	public bool	refreshDPRate()
	{
		// Instance method reached through OnRateChange. It rebuilds scoreRateIGP from the base
		// every call, so bonuses never stack across calls.
		bool	hadTier = false;
		scoreRateIGP = ScoreUpSkill.GetScoreRate();
		scoreRateIGP += Runner.TotalScore;

		// Captures the base rate, so the return value tells whether any bonus raised the rate
		// above it.
		float	scoreRateBefore	= scoreRateIGP;

		SkillBase skillShield = PlayerController.FindSkill(SkillType.ShieldSkill);
		SkillBase skillCharShield = PlayerController.FindSkill(SkillType.CharShieldSkill);
		SkillBase skillBeginnerShield = PlayerController.FindSkill(SkillType.BeginnerShield);
		SkillBase skillUnlimitiedShield = PlayerController.FindSkill(SkillType.UnlimitiedShield);
		// Any of the four running shield skills adds the shield bonus once. hadTier is set only if
		// one of them is an item rather than a character skill.
		if ((skillShield != null && skillShield.IsSkillRunning) || (skillCharShield != null && skillCharShield.IsSkillRunning) || (skillBeginnerShield != null && skillBeginnerShield.IsSkillRunning) || (skillUnlimitiedShield != null && skillUnlimitiedShield.IsSkillRunning))
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.SHIELD_SCOREUP, 0.0f);
			if ((skillShield != null && skillShield.IsSkillRunning && skillShield.isItem()) || (skillCharShield != null && skillCharShield.IsSkillRunning && skillCharShield.isItem()) || (skillBeginnerShield != null && skillBeginnerShield.IsSkillRunning && skillBeginnerShield.isItem()) || (skillUnlimitiedShield != null && skillUnlimitiedShield.IsSkillRunning && skillUnlimitiedShield.isItem()))
			{
				hadTier = true;
			}
		}

		SkillBase skillObstaclePass = PlayerController.FindSkill(SkillType.ObstaclePass);
		if ( skillObstaclePass != null && skillObstaclePass.IsSkillRunning )
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.SKILL_SCOREUP, 0.0f);
			if (skillObstaclePass.isItem())
			{
				hadTier = true;
			}
		}

		// Fever and start dash share one bonus, but only a running fever item sets hadTier.
		SkillBase skillFeverMode = PlayerController.FindSkill(SkillType.FeverModeSkill);
		SkillBase skillStartDash = PlayerController.FindSkill(SkillType.StartDashSkill);
		if ( (skillFeverMode != null && skillFeverMode.IsSkillRunning) || (skillStartDash != null && skillStartDash.IsSkillRunning) )
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.FEVER_SCOREUP, 0.0f);
			if (skillFeverMode != null && skillFeverMode.isItem())
			{
				hadTier = true;
			}
		}

		SkillBase skillGiant = PlayerController.FindSkill(SkillType.GiantSkill);
		if ( skillGiant != null && skillGiant.IsSkillRunning )
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.GIANT_SCOREUP, 0.0f);
			if (skillGiant.isItem())
			{
				hadTier = true;
			}
		}

		// Double cherry and magnet add no rate of their own; they only count toward the item
		// bonus.
		SkillBase skillDoubleCherry = PlayerController.FindSkill(SkillType.DoubleCherrySkill);
		if ( skillDoubleCherry != null && skillDoubleCherry.IsSkillRunning && skillDoubleCherry.isItem() )
		{
			hadTier = true;
		}

		SkillBase skillMagnet = PlayerController.FindSkill(SkillType.MagnetSkill);
		if ( skillMagnet != null && skillMagnet.IsSkillRunning && skillMagnet.isItem() )
		{
			hadTier = true;
		}

		// The item bonus is added once, however many running item skills set hadTier.
		if ( hadTier )
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SCOREUP, 0.0f);
		}

		// A dispatched skill adds SKILL_SCOREUP, on top of any obstacle-pass bonus of the same
		// category above.
		if (PlayerController.Skill.Dispatch.isSkillRunning)
		{
			scoreRateIGP += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.SKILL_SCOREUP, 0.0f);
		}

		// True only when some bonus raised the rate above the base. A bonus of exactly 0 counts as
		// no rise.
		if ( scoreRateBefore < scoreRateIGP )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The enum value is the array index into each entry's float counters. The sum covers every
	/// runner entry plus the rebirth entry, so rebirth counts are always included.
	/// </summary>
	public static float GetTotalPlayValuef(CONDITION_FLOAT checkType)
	{
		float sumValue = 0.0f;

		for (int i = 0; i < InGameParameters._inst.conditionList.Count;i++ )
		{
			sumValue += InGameParameters._inst.conditionList[i].conditionFloatPart[(int)checkType];
		}

		sumValue += InGameParameters._inst.rebirthCondition.conditionFloatPart[(int)checkType];

		return sumValue;

	}
	/// <summary>
	/// Integer version of GetTotalPlayValuef: a plain sum over every runner entry and the rebirth
	/// entry.
	/// </summary>
	public static int GetTotalPlayValue(CONDITION_INT checkType)
	{
		int sumValue = 0;
		
		for (int i = 0; i < InGameParameters._inst.conditionList.Count;i++ )
		{
			sumValue += InGameParameters._inst.conditionList[i].conditionIntPart[(int)checkType];
		}

		sumValue += InGameParameters._inst.rebirthCondition.conditionIntPart[(int)checkType];

		return sumValue;
	}

	/// <summary>
	/// Returns the largest value among all entries and the rebirth entry, never below 0.
	/// Combo-style records use it because adding combos from different runners is not meaningful.
	/// </summary>
	public static int GetMaxPlayValue(CONDITION_INT checkType)
	{
		int maxValue = 0;

		for (int i = 0; i < InGameParameters._inst.conditionList.Count; i++)
		{
			if (maxValue < InGameParameters._inst.conditionList[i].conditionIntPart[(int)checkType])
			{
				maxValue = InGameParameters._inst.conditionList[i].conditionIntPart[(int)checkType];
			}
		}

		if (maxValue < InGameParameters._inst.rebirthCondition.conditionIntPart[(int)checkType])
		{
			maxValue = InGameParameters._inst.rebirthCondition.conditionIntPart[(int)checkType];
		}

		return maxValue;
	}
	/// <summary>
	/// ゲーム内で獲得したコインを計算する
	/// </summary>
	/// <returns></returns>
	public static float CalcTotalGoldAmount(bool bonusAddFlag, bool distanceAddFlag, bool eventRateFlag)
	{
		// Each entry applies the three flags itself; this adds up the per-entry results and then
		// the rebirth entry.
		float totalGold = 0;
		for (int i = 0; i < InGameParameters._inst.conditionList.Count;i++ )
		{
			totalGold += InGameParameters._inst.conditionList[i].CalcTotalGoldAmount(bonusAddFlag, distanceAddFlag, eventRateFlag);
		}
		totalGold += InGameParameters._inst.rebirthCondition.CalcTotalGoldAmount(bonusAddFlag, distanceAddFlag, eventRateFlag);
		return totalGold;
	}

	/// <summary>
	/// 競争ゲーム用コインの取得量を計算し返す
	/// </summary>
	/// <returns>ゲーム内で獲得したコイン</returns>
	public static float CalcCompetitionGoldAmount()
	{
		float totalGold = 0;
		// Walks only as far as the shorter of the two lists and skips a slot if either the runner
		// or its entry is null.
		for (int i = 0; i < InGameParameters._inst.runnerList.Count && i < InGameParameters._inst.conditionList.Count;i++ )
		{
			if (InGameParameters._inst.runnerList[i] == null || InGameParameters._inst.conditionList[i] == null)
			{

			}
			else
			{
				// A competition limited to one character kind ignores gold earned by other kinds,
				// so a mixed team only adds the matching runners' gold.
				if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_CONY && InGameParameters._inst.runnerList[i].characterType != LRCharacterType.CONY )
				{
					continue;
				}
				if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_BROWN && InGameParameters._inst.runnerList[i].characterType != LRCharacterType.BROWN )
				{
					continue;
				}
				if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_JESSICA && InGameParameters._inst.runnerList[i].characterType != LRCharacterType.JESSICA )
				{
					continue;
				}
				if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_LEONARD && InGameParameters._inst.runnerList[i].characterType != LRCharacterType.LEONARD )
				{
					continue;
				}
				totalGold += InGameParameters._inst.conditionList[i].CalcTotalGoldAmount(true, true, true);
				// The rebirth entry's gold is added with slot 0, because a rebirth replays the
				// first runner. If slot 0 fails the character filter, the rebirth gold is left out
				// too.
				if ( i == 0 && InGameParameters._inst.rebirthCondition != null )
				{
					totalGold += InGameParameters._inst.rebirthCondition.CalcTotalGoldAmount(true, true, true);
				}
			}
		}

		return totalGold;
	}
	/// <summary>
	/// ゲーム内で獲得したスコアを計算する
	/// </summary>
	/// <returns></returns>
	public static float CalcTotalScoreAmount(bool refreshTotalScoreFlag = true)
	{
		// refreshTotalScoreFlag is passed to each entry. RefreshTotalScore passes false because it
		// has already called RefreshTotalScore on every entry.
		float totalScore = 0;
		for (int i = 0; i < InGameParameters._inst.conditionList.Count; i++)
		{
			totalScore += InGameParameters._inst.conditionList[i].CalcTotalScoreAmount(refreshTotalScoreFlag);
		}
		totalScore += InGameParameters._inst.rebirthCondition.CalcTotalScoreAmount(refreshTotalScoreFlag);
		return totalScore;
	}

	/// <summary>
	/// コンボを取得した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddComboScore(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, so the combo
		// values must stay in that range.
		ushort addComboValue = Convert.ToUInt16(pars[0].ival);
		ushort curComboValue = Convert.ToUInt16(pars[1].ival);

		// The per-entry maximum is compared with the first parameter, while the score below comes
		// from the second.
		if (addComboValue > InGameParameters.maxComboIGP)
		{
			InGameParameters.maxComboIGP = addComboValue;
		}

		// The bonus is sent as AddScore with false as its first flag, so OnAddEtcScore does not
		// add it to the etc score. It is counted here once, inside the combo score.
		float comboScore = (float)curComboValue;
		float addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.ComboScore, comboScore);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.COMBO_POINTGET, 0.0f);
		if (addScore > 0)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
		}

		// Base combo value plus bonus. For example, a combo of 12 with a bonus of 3 adds 15.
		InGameParameters.m_fTotalComboScore += comboScore + addScore;

		// Every scoring handler ends with the same sequence: recompute the total score, then check
		// the old, story and episode missions.
		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeUserGold, InGameParameters.goldIGP);

	}

	/// <summary>
	/// チェリーを取得した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddCherryAmount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameters: coin kind, count, and an enable flag. A false flag discards the event before
		// anything is counted.
		Coin.CoinState coinType = (Coin.CoinState)(pars[0].ival);
		int addNum = pars[1].ival;
		bool enableFlag = pars[2].bval;	//絶対ないけど本当はNGエリアに0個落したいとかはここで使ってくださいな
		float addScore = 0f;

		if ( !enableFlag )
		{
			return;
		}

		switch (coinType)
		{
		case Coin.CoinState.Cherry:
			// The three block counters grow together with the total, so the 10, 50 and 100 rewards
			// below can fire in the same call.
			InGameParameters.cherryIGP += addNum;
			InGameParameters.cherryIGP10Count += addNum;
			InGameParameters.cherryIGP50Count += addNum;
			InGameParameters.cherryIGP100Count += addNum;
			// Example: normalcherry_point 10, 2 cherries, CherryBonus 50 and rate 1.5 give 10 × 2
			// × 1.5 × 1.5 = 45 points before skill bonuses.
			float cherryScore = InGameParameters.gamepoint.normalcherry_point * addNum * (1.0f + InGameParameters.CherryBonus / 100) * InGameParameters.scoreRateIGP;
			addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.Cherry, cherryScore);
			addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.CHERRY_BONUS_PERCENT, cherryScore);
			// The flat point reward is added only when the block counter has reached 10, and it is
			// announced only in that case. The percentage bonus above is always counted.
			if (InGameParameters.cherryIGP10Count >= 10 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.CHERRY_POINTGET))
			{
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.CHERRY_POINTGET, 0.0f);
				if ( addScore > 0 )
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
				}
			}
			InGameParameters.m_fCherryScore += cherryScore + addScore;
			// Breakdown counters by the state the player is in; one cherry can count toward
			// several of them at once.
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.cherrySkillIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.cherryFeverIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.cherryGiantIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				InGameParameters.cherryMagneticIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.DoubleCherrySkill))
			{
				InGameParameters.cherryX2IGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.cherryShieldIGP += addNum;
			}
			if (PlayerController.Tilt.Tilting)
			{
				InGameParameters.cherryTiltIGP += addNum;
			}
			if (PlayerController.Sliding)
			{
				InGameParameters.cherrySlidingIGP += addNum;
			}
			// Every block of ten cherries grants coins through CatchGold, which OnAddGoldAmount
			// adds to goldIGP. It also sends a CatchCoin event of kind 3 with count 0, which this
			// handler switches on by kind.
			if ( InGameParameters.cherryIGP10Count >= 10 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.CHERRY_COINGET) )
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, TierSkillManager.GetTierSkillValue(LRTierSkillCategory.CHERRY_COINGET, 0.0f));
				EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, 3, 0, false);
				EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount );
			}
			if (InGameParameters.cherryIGP100Count >= 100 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.CHERRY_MUFFIN))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameDoubleCherry, 5f);
			}
			if (InGameParameters.cherryIGP50Count >= 50 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.CHERRY_SHIELD))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameShield, 5f);
			}
			// Each block counter is lowered only after all rewards were checked. For example, 9 +
			// 3 = 12 fires the 10-reward once and leaves 2.
			if ( InGameParameters.cherryIGP10Count >= 10 )
			{
				InGameParameters.cherryIGP10Count -= 10;
			}
			if ( InGameParameters.cherryIGP50Count >= 50)
			{
				InGameParameters.cherryIGP50Count -= 50;
			}
			if ( InGameParameters.cherryIGP100Count >= 100 )
			{
				InGameParameters.cherryIGP100Count -= 100;
			}
			// Reports the cherries to the competition counter as category 1 with item code 120200.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 1 , (float)(addNum) , 120200 );
			break;
		case Coin.CoinState.BlueBerry:
			InGameParameters.blueBerryIGP += addNum;
			InGameParameters.blueberryIGP10Count += addNum;
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.blueBerrySkillIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.blueBerryShieldIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				InGameParameters.blueBerryMagneticIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.blueBerryGiantIGP += addNum;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.blueBerryFeverIGP += addNum;
			}
			// Same formula as cherries with bluecherry_point, and it is also scaled by
			// CherryBonus.
			float blueBerryScore = InGameParameters.gamepoint.bluecherry_point * addNum * (1.0f + InGameParameters.CherryBonus / 100) * InGameParameters.scoreRateIGP;
			addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.Cherry, blueBerryScore);
			// Tests the entry's total blueberry count, so the reward applies only when the count
			// lands exactly on a multiple of ten. For example, going from 9 to 11 does not trigger
			// it.
			if (InGameParameters.blueBerryIGP % 10 == 0 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.BLUEBERRY_POINTGET))
			{
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.BLUEBERRY_POINTGET, 0.0f);
				if ( addScore > 0 )
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
				}
			}
			InGameParameters.m_fCherryScore += blueBerryScore + addScore;
			// The blueberry block counter drives the coin reward the same way the cherry counter
			// does.
			if ( InGameParameters.blueberryIGP10Count >= 10 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.BLUEBERRY_COINGET) )
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, TierSkillManager.GetTierSkillValue(LRTierSkillCategory.BLUEBERRY_COINGET, 0.0f));
				EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, 3, 0, false);
				EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount );
			}
			if ( InGameParameters.blueberryIGP10Count >= 10 )
			{
				InGameParameters.blueberryIGP10Count -= 10;
			}
			// Reports 1 to the competition counter regardless of addNum.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 2 , (float)(1) , 120301 );
		    break;
		case Coin.CoinState.Melon:
			InGameParameters.melonIGP++;
			// Melon points scale with addNum, CherryBonus and the score rate, like the other
			// fruits.
			float implMelonScore = InGameParameters.gamepoint.cakecherry_point * addNum * (1.0f + InGameParameters.CherryBonus / 100) * InGameParameters.scoreRateIGP;
			addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.Cherry, implMelonScore);
			InGameParameters.m_fCherryScore += implMelonScore + addScore;
		    break;
		case Coin.CoinState.GoldCoin:
			InGameParameters.coinObjectIGP++;
			// Coin points ignore addNum and CherryBonus: one goldcoin_point scaled by the score
			// rate per event.
			float goldCoinScore = InGameParameters.gamepoint.goldcoin_point * InGameParameters.scoreRateIGP;
			// Every tenth coin object, counting gold coins, rainbow coins and bullion together,
			// may add a flat tier reward.
			if (InGameParameters.coinObjectIGP % 10 == 0 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.COIN_POINTGET))
			{
				addScore = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.COIN_POINTGET, 0.0f);
				if ( addScore > 0 )
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
				}
			}
			InGameParameters.m_fCherryScore += goldCoinScore + addScore;
			// These breakdown counters add the coin's gold value, goldcoin_gold, not 1, so
			// ACHIEVE_COIN_* missions count gold rather than pickups.
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.coinObjectSkillIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.coinInGiantIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.coinInFeverIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				InGameParameters.coinInMagnetIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.coinInShieldIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			if (PlayerController.Tilt.Tilting)
			{
				InGameParameters.coinInTiltIGP += InGameParameters.gamepoint.goldcoin_gold;
			}
			// The gold itself is added by OnAddGoldAmount in answer to this event, not here.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, (float)InGameParameters.gamepoint.goldcoin_gold);
			break;
		case Coin.CoinState.RainBowCoin:
			InGameParameters.coinObjectIGP++;
			// Rainbow coins add to the shared coin-object count and to their own count, which is
			// what CHERRY_RAINBOWCOIN story missions measure.
			InGameParameters.cherryRainbowCoinIGP++;
			float rainBowCoinScore = InGameParameters.gamepoint.goldrainbow_point * InGameParameters.scoreRateIGP;
			if (InGameParameters.coinObjectIGP % 10 == 0 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.COIN_POINTGET))
			{
				addScore = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.COIN_POINTGET, 0.0f);
				if ( addScore > 0 )
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
				}
			}
			InGameParameters.m_fCherryScore += rainBowCoinScore + addScore;
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.coinObjectSkillIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.coinInGiantIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.coinInFeverIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				InGameParameters.coinInMagnetIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.coinInShieldIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			if (PlayerController.Tilt.Tilting)
			{
				InGameParameters.coinInTiltIGP += InGameParameters.gamepoint.goldrainbow_gold;
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, (float)InGameParameters.gamepoint.goldrainbow_gold);
			break;
		case Coin.CoinState.GoldBullion:
			InGameParameters.coinObjectIGP++;
			float bullionCoinScore = InGameParameters.gamepoint.goldbullion_point * InGameParameters.scoreRateIGP;
			if (InGameParameters.coinObjectIGP % 10 == 0 && TierSkillManager.CheckTierSkillEnable(LRTierSkillCategory.COIN_POINTGET))
			{
				addScore = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.COIN_POINTGET, 0.0f);
				if ( addScore > 0 )
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
				}
			}
			InGameParameters.m_fCherryScore += bullionCoinScore + addScore;
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.coinObjectSkillIGP += 1;
			}
			if (PlayerController.Skill.IsSkill)
			{
				InGameParameters.coinObjectSkillIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.coinInGiantIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.coinInFeverIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
			{
				InGameParameters.coinInMagnetIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.coinInShieldIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			if (PlayerController.Tilt.Tilting)
			{
				InGameParameters.coinInTiltIGP += InGameParameters.gamepoint.goldbullion_gold;
			}
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, (float)InGameParameters.gamepoint.goldbullion_gold);
			// Picking up bullion can start the giant skill for 5 seconds if that tier skill is
			// enabled and able to run.
			if (TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.BIGCOIN_GIANT))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameGiant, 5.0f);
			}
			break;
		}

		// Runs after any coin kind, including kinds the switch does not handle.
		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();

	}

	/// <summary>
	/// NPCを殺した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddNPCKillCount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// The kill count is added to the entry as given, but each breakdown counter below rises by
		// only one per event.
		int addNum = pars[0].ival;
		InGameParameters.touchNPCIGP += addNum;
		if (PlayerController.Skill.IsSkill)
		{
			InGameParameters.npcSkillIGP++;
		}
		if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
		{
			InGameParameters.npcGiantIGP++;
		}
		if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
		{
			InGameParameters.npcFeverIGP++;
		}

		// NPC points: count × npc_point × rate, plus flat tier bonuses. The bonus is announced
		// through AddScore with false as its first flag, so it is not counted twice.
		float kuruScore = (float)addNum * InGameParameters.gamepoint.npc_point * InGameParameters.scoreRateIGP;
		float addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.NpcScore, kuruScore);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.NPC_POINTGET, 0.0f);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_NPC_POINTGET, 0.0f);
		if (addScore > 0)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
		}
		// A positive NPC coin tier grants gold through CatchGold, the same path as coin pickups.
		float addCoin = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.NPC_COINGET, 0.0f);
		if ( addCoin > 0 )
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchGold, addCoin);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, 3, 0, false);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount );
		}

		InGameParameters.m_fNPCKillScore += kuruScore + addScore;
		// Reports the kills to the competition counter as category 4.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 4 , (float)(addNum) , 122001 );
		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();

		// Every kill heals npcRecovery, plus a percentage of it and two flat tier amounts, and
		// always plays the heal effect. OnEnergyRecovered applies the heal and clamps it to the
		// max.
		float healAmount = gamepoint.npcRecovery;
		float tierHealAmount = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.HP_BONUS_PERCENT, healAmount);
				tierHealAmount += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.NPC_HPGET, 0.0f);
				tierHealAmount += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_NPC_HPGET, 0.0f);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, healAmount + tierHealAmount, 1);
		PlayerController.Effect.PlayHealFx();
	}

	/// <summary>
	/// 障害物を殺した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddObstacleKillCount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		int addNum = pars[0].ival;
		// Parameters: count, obstacle kind, and destroy type; the destroy type picks the
		// per-object counter below.
		ObstacleBase.ObstacleType obstacleType = (ObstacleBase.ObstacleType)pars[1].ival;
		OBSTACLE_DESTROY_TYPE destroyType = (OBSTACLE_DESTROY_TYPE)pars[2].ival;
		InGameParameters.dBlockIGP += addNum;
		if (obstacleType == ObstacleBase.ObstacleType.DESTRUCTION)
		{
			InGameParameters.dDestructBlockIGP += addNum;
		}

		// The HP percentage applies only to the flat break heal. For example, with a break heal of
		// 10 and a 20% percentage, this gives 10 + 2, plus any flat OBSTACLE_NPC heal.
		float tierHealAmount = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_BREAK_HPGET, 0.0f);
		      tierHealAmount += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.HP_BONUS_PERCENT, tierHealAmount);
		      tierHealAmount += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_NPC_HPGET, 0.0f);
		// Unlike NPC kills, obstacles heal only when some tier skill gives a positive amount.
		if ( tierHealAmount > 0 )
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, tierHealAmount, 0);
			PlayerController.Effect.PlayHealFx();
		}

		// Obstacle points: obstacle_point × count × rate, then a percentage bonus and two flat
		// bonuses.
		float obsScore = InGameParameters.gamepoint.obstacle_point * (float)addNum * InGameParameters.scoreRateIGP;
		float addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.ObstacleDestroy, obsScore);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_BONUS_PERCENT, obsScore);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_POINTGET, 0.0f);
				addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.OBSTACLE_NPC_POINTGET, 0.0f);
		if (addScore > 0)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
		}
		InGameParameters.m_fObstacleKillScore += obsScore + addScore;

		// Per-object counters are what the OBSTACLE_* story missions and DESTROY_* episode
		// missions read.
		switch (destroyType)
		{
		case OBSTACLE_DESTROY_TYPE.NONE:
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_PURPLE_CAR:
			InGameParameters.objectPurpleCar += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_PLANET:
			InGameParameters.objectPlanet += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_SIGN_BOARD:
			InGameParameters.objectSignBoard += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_POISION_MUSHROOM:
			InGameParameters.objectPoisonMushroom += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_BOX:
			InGameParameters.objectBox += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_BARREL:
			InGameParameters.objectBarrel += addNum;
			break;
		case OBSTACLE_DESTROY_TYPE.OBJECT_SPACEBOX:
			InGameParameters.objectSpacebox += addNum;
			break;
		}
		// Reports the destroyed obstacles to the competition counter as category 5.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 5 , (float)(addNum) , 122002 );
		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();

	}

	/// <summary>
	/// アイテムを獲得した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddItemGetCount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameters: item type and a float value. For sally items the value is the slot index,
		// and for TimeReduce it is the seconds to subtract.
		InGameItemType itemType = (InGameItemType)pars[0].ival;
		float itemValue = pars[1].fval;
		InGameParameters.m_iGetItemCount++;

		// Every item is worth item_point × rate. Only healing items add the flat potion bonus,
		// which is announced through AddScore.
		float itemScore = InGameParameters.gamepoint.item_point * InGameParameters.scoreRateIGP;
		float addScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.ItemaAcquisition, itemScore);
		if ( itemType == InGameItemType.HealingItem )
		{
			addScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.POTION_POINTGET, 0.0f);
			if ( addScore > 0 )
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, addScore, false, true );
			}
		}

		InGameParameters.m_fGetItemScore += itemScore + addScore;

		// A healing item can also start fever, double cherry or shield for 5 seconds, one for each
		// tier skill that is enabled and able to run.
		if ( itemType == InGameItemType.HealingItem )
		{
			if (TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.POTION_FEVER))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameFeverRun, 5f);
			}
			if (TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.POTION_MUFFIN))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameDoubleCherry, 5f);
			}
			if (TierSkillManager.CheckTierSkillEnableAndRunnable(LRTierSkillCategory.POTION_SHIELD))
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameShield, 5f);
			}
		}

		switch (itemType)
		{
		case InGameItemType.SallyItem:
			InGameParameters.objectAlphabet++;
			break;
		case InGameItemType.BombItem:
			InGameParameters.bombIGP++;
			break;
		}
		// The value is truncated to an int slot index, which must be inside the 7-slot sally
		// arrays.
		if ( itemType == InGameItemType.SallyItem )
		{
			GetSallyItem((int)itemValue);
		}
		// A TimeReduce item lowers the entry's play time, which helps RUN_TIME story missions stay
		// under their limit.
		if (itemType == InGameItemType.TimeReduce)
		{
			InGameParameters.pTimeIGP -= itemValue;
		}

		// Only codes equal to one of ITEM_EVENT_CODE.EVENT00 to EVENT04 are sent to the
		// competition counter as category 6; every other mapped code stops here.
		int competitionCode = GetCompetitionItemType( itemType, (int)itemValue );
		if ( competitionCode != 0 )
		{
			switch( (ITEM_EVENT_CODE)competitionCode ) {
			case ITEM_EVENT_CODE.EVENT00:
			case ITEM_EVENT_CODE.EVENT01:
			case ITEM_EVENT_CODE.EVENT02:
			case ITEM_EVENT_CODE.EVENT03:
			case ITEM_EVENT_CODE.EVENT04:
				EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 6 , (float)(1) , competitionCode );
				break;
			}
		}
		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// アイテム種別から競争イベント用のアイテムコードを返す
	/// </summary>
	/// <param name="itemType"></param>
	/// <param name="itemValue"></param>
	/// <returns></returns>
	public int GetCompetitionItemType( InGameItemType itemType, int itemValue )
	{
		// Maps an item type, and for some types its value, to a fixed competition item code.
		// Unmapped combinations return 0.
		switch( itemType ) {
		case InGameItemType.MagnetItem:
			return 120003;
		case InGameItemType.DoubleCoinItem:
			return 120001;
		case InGameItemType.ShieldItem:
			return 120000;
		case InGameItemType.FeverItem:
			return 120002;
		case InGameItemType.GiantItem:
			return 120004;
		case InGameItemType.HealingItem:
			// Healing values other than 0 and 1 fall through to 0.
			if ( itemValue == 0 ) {
				return 120100;
			} else if ( itemValue == 1 ) {
				return 120101;
			}
			break;
		// Sally values 0 to 5 each map to their own code; any other value gives 0.
		case InGameItemType.SallyItem:
			if ( itemValue == 0 ) {
				return 120501;
			} else if ( itemValue == 1 ) {
				return 120502;
			} else if ( itemValue == 2 ) {
				return 120503;
			} else if ( itemValue == 3 ) {
				return 120504;
			} else if ( itemValue == 4 ) {
				return 120505;
			} else if ( itemValue == 5 ) {
				return 120500;
			}
			break;
		case InGameItemType.BlueCakeItem:
			return 120005;
		case InGameItemType.BombItem:
			return 120007;
		case InGameItemType.EventItem:
			// Event items use an offset code. For example, value 3 gives 121003.
			return 121000 + itemValue;
		}

		return 0;
	}

	/// <summary>
	/// 移動距離が増えた時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddMoveDistance(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameters: speed and elapsed time. Distance = speed × time, so a speed of 10 over 0.1 s
		// gives 1.
		float moveSpeed = pars[0].fval;
		float addTime = pars[1].fval;
		float addDistance = moveSpeed * addTime;

		// The skip flags zero the local values, so every per-skill distance and time counter below
		// also receives 0.
		if ( SkipDistanceAdded )
		{
			addDistance = 0;
		}
		else
		{
			InGameParameters.distanceIGP += addDistance;
			// Reports the distance to the competition counter as category 0.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 0 , (float)(addDistance) , 122000 );
		}
		if ( SkipTimeAdded )
		{
			addTime = 0;
		}
		else
		{
			InGameParameters.pTimeIGP += addTime;
		}

		// One step can count toward several skill counters at once when more than one skill is
		// running.
		if (PlayerController.Skill.IsSkill)
		{
			InGameParameters.distanceSkillIGP += addDistance;
			InGameParameters.pTimeSkillIGP += addTime;
		}

		if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
		{
			InGameParameters.distanceShieldIGP += addDistance;
			InGameParameters.pTimeShieldIGP += addTime;
		}

		if (InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
		{
			InGameParameters.distanceMagneticIGP += addDistance;
			InGameParameters.pTimeMagneticIGP += addTime;
		}

		if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
		{
			InGameParameters.distanceGiantIGP += addDistance;
			InGameParameters.pTimeGiantIGP += addTime;
		}

		if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
		{
			InGameParameters.distanceFeverIGP += addDistance;
			InGameParameters.pTimeFeverIGP += addTime;
		}

		if (trapView)
		{
			InGameParameters.pTimeTrapIGP += addTime;
		}

		// Movement score is three points per unit of distance, scaled by rate plus ScoreBonus. For
		// example, 1 unit with rate 1.5 and ScoreBonus 0.5 gives 6.
		float addScore = addDistance * ( InGameParameters.scoreRateIGP + InGameParameters.ScoreBonus ) * 3;
		InGameParameters.m_fMoveScore += addScore;

		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();

	}

	/// <summary>
	/// ボスゲームをクリアor失敗した時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnBossClearFail(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameters: a success flag, the boss score at index 1, and the boss gold at index 3.
		bool sucessFlag = pars[0].bval;
		float totalBossScore = pars[1].fval;
		float bossKillGold = pars[3].fval;

		// On success the score and gold are added to the entry's totals. A failure only counts the
		// attempt, and the total score is left as it was.
		if (sucessFlag)
		{
			InGameParameters.sBossIGP++;
			InGameParameters.m_fBossKillScore += totalBossScore;
			InGameParameters.bossKillGoldIGP += bossKillGold;

			RefreshTotalScore();
		}
		else
		{
			InGameParameters.fBossIGP++;
		}
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// ボスゲームの体力が増えた時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnBossHpSet(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Index 2 is the HP change and index 4 the hit position. Only a negative change counts as
		// a hit.
		float hpValue = pars[2].fval;
		Vector3 attackPos = pars[4].vec3;

		if ( hpValue < 0 )
		{
			InGameParameters.aBossIGP++;
			// Example: bossAttackPoint 5 and a change of −3 give 15, plus the BOSSBATTLE tier
			// bonus on those 15 points.
			float bossHpScore = InGameParameters.bossAttackPoint * -hpValue;
			float totalScore = bossHpScore + TierSkillManager.GetTierSkillValue(LRTierSkillCategory.BOSSBATTLE_POINTGET, bossHpScore);
			InGameParameters.m_fBossKillScore += totalScore;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, totalScore, false, true );
			// The star effect at the hit position is not shown in story mode. The score is
			// announced through AddScore with false as its first flag, so it is counted once.
			if (InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_STAGEMISSION)
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.BossStarPoint, totalScore,attackPos);
			}

			RefreshTotalScore();
		}
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	public void OnBossDieAniFinish(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Adds to the static boss capsule count, which is shared across runners and not stored in
		// any counter entry.
		int totalCapsule = pars[0].ival;
		InGameParameters.capsuleBossIGP += totalCapsule;
	}

	/// <summary>
	/// 各種スキルを使った時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnVariousAction(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameter 0 is the action kind. In story mode, actions before the game starts counting
		// are ignored entirely.
		VARIOUS_ACTION_TYPE actionType = (VARIOUS_ACTION_TYPE)pars[0].ival;
		float tierAchievePoint = 0f;
		if ( InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && !InGameManager.IsGameCounting )
		{
			return;
		}
		switch (actionType)
		{
		case VARIOUS_ACTION_TYPE.JUMP:
			InGameParameters.jumpIGP++;
			break;
		case VARIOUS_ACTION_TYPE.SLIDING:
			InGameParameters.slidingIGP++;
			break;
		case VARIOUS_ACTION_TYPE.CLINE:
			InGameParameters.cLineIGP++;
			break;
		case VARIOUS_ACTION_TYPE.NAVOID:
			InGameParameters.nAvoidIGP++;
			break;
		case VARIOUS_ACTION_TYPE.SJUMP:
			InGameParameters.sJumpIGP++;
			break;
		case VARIOUS_ACTION_TYPE.SLEAF:
			InGameParameters.sLeafIGP++;
			break;
		case VARIOUS_ACTION_TYPE.SPADDLE:
			InGameParameters.sPaddleIGP++;
			break;
		case VARIOUS_ACTION_TYPE.OBJECTPASS:
			InGameParameters.pBlockInvicibleIGP++;
			// Adds tierAchievePoint to the object-pass bonus score.
			InGameParameters.m_fObjectPassBonusScore += tierAchievePoint;
			break;
		case VARIOUS_ACTION_TYPE.TWOWAYLEFT:
			InGameParameters.turnLeftIGP++;
			break;
		case VARIOUS_ACTION_TYPE.TWOWAYRIGHT:
			InGameParameters.turnRightIGP++;
			break;
		case VARIOUS_ACTION_TYPE.STRIGGER:
			InGameParameters.sTriggerIGP++;
			break;
		}

		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// 死んだ時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnVariousDeath(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Only collision and fall deaths have counters; other kinds still trigger the mission
		// checks.
		VARIOUS_DEATH_TYPE deathType = (VARIOUS_DEATH_TYPE)pars[0].ival;
		switch (deathType)
		{
		case VARIOUS_DEATH_TYPE.CLASH_DIE:
			InGameParameters.deathCollisionIGP++;
			break;
		case VARIOUS_DEATH_TYPE.FALL_DIE:
			InGameParameters.deathDropIGP++;
			break;
		}
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// スキルの獲得やスキルの使用
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnSkillEventCall(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		// Also receives skill events started by tier rewards inside this class, so a
		// cherry-triggered shield counts as a shield pickup too.
		switch (type)
		{
		case SkillEventManager.SkillEventType.InGameMagnet:
			InGameParameters.getMagneticItemIGP++;
			break;
		case SkillEventManager.SkillEventType.InGameShield:
			InGameParameters.getShieldItemIGP++;
			break;
		case SkillEventManager.SkillEventType.InGameDoubleCherry:
			InGameParameters.getCherryX2ItemIGP++;
			break;
		case SkillEventManager.SkillEventType.InGameGiant:
			InGameParameters.getGiantItemIGP++;
			break;
		case SkillEventManager.SkillEventType.InGameFeverRun:
			InGameParameters.getFeverItemIGP++;
			break;
		case SkillEventManager.SkillEventType.ShopStartDash:
			InGameParameters.useStartdashIGP++;
			break;
		}
		InGameParameters.checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// コンボを行った時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnOccurCombo(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Every combo counts. Obstacle combos also count toward the giant, fever and shield block
		// counters while those skills run.
		eComboType comboCategory = (eComboType)pars[0].ival;

		InGameParameters.comboIGP++;

		if (comboCategory == eComboType.eComboObstacle)
		{
			if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill))
			{
				InGameParameters.dGiantBlockIGP++;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) || InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.dFeverBlockIGP++;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill))
			{
				InGameParameters.dFeverBlockIGP++;
			}
			if (InGameParameters.FindAndCheckSkill(SkillType.ShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.BeginnerShield) || InGameParameters.FindAndCheckSkill(SkillType.CharShieldSkill) || InGameParameters.FindAndCheckSkill(SkillType.UnlimitiedShield))
			{
				InGameParameters.dShieldBlockIGP++;
			}
		}
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// スキルが使える状態になったとき、または頑張れーゲージが溜まりきった時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnCharSkillState(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Only the SkillEnable state counts as a skill use and triggers the mission checks.
		CharSkillState state = (CharSkillState)pars[0].ival;
		if (state == CharSkillState.SkillEnable)
		{
			InGameParameters.useSkillIGP++;
			checkOldMissionFinished();
			InGameParameters.checkStagemissionFinished();
			InGameParameters.checkTrophyFinished();
		}
	}

	/// <summary>
	/// ゴールドコインを取る or 金箱から出る or ジェロの取得
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddGoldAmount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Adds the gold to the entry's total and broadcasts the new total read through
		// CurrentCondition.
		float addNum = pars[0].fval;

		InGameParameters.goldIGP += addNum;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeUserGold, InGameParameters.goldIGP);

		// Reports the gold to the competition counter as category 3 with item code 120400.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddCompetitionCount, 3 , (float)(addNum) , 120400 );

		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// スコアが増えたとき
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddEtcScore(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameter 1 decides whether the amount goes into the etc score. Senders that have
		// already counted the points pass false, so this only refreshes the total.
		float addNum = pars[0].fval;
		bool doAddAmount = pars[1].bval;	// 素スコアに加算するか一時スコアに加算するかどうか

		if (doAddAmount)
		{
			InGameParameters.m_fEtcScore += addNum;
		}

		RefreshTotalScore();
		checkOldMissionFinished();
		InGameParameters.checkStagemissionFinished();
		InGameParameters.checkTrophyFinished();
	}

	/// <summary>
	/// ゲームのキャプセルを取る時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnCatchCapsuleIngame(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		int capsuleAmount = pars[0].ival;

		// Adds to the static field-capsule count, outside the per-runner entries.
		InGameParameters.capsuleFieldIGP += capsuleAmount;
	}

	/// <summary>
	/// カプセル取得通知
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void AddCapsuleCount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameter 0 is the count and parameter 1 the capsule kind; unknown kinds add nothing but
		// are still drawn.
		switch ((CapsuleType)(pars[1].ival))
		{
		case CapsuleType.Normal:
			InGameParameters.capsuleIGP += pars[0].ival;
			break;
		case CapsuleType.Rainbow:
			InGameParameters.capsuleRainbowIGP += pars[0].ival;
			break;
		case CapsuleType.Gold:
			InGameParameters.capsuleGoldIGP += pars[0].ival;
			break;
		}
		// Sends the UI the run total of all three capsule kinds over every entry, together with
		// the kind just collected.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.DrawCapsuleToUI, InGameParameters.GetTotalPlayValue(CONDITION_INT.capsuleIGP)
		                         + InGameParameters.GetTotalPlayValue(CONDITION_INT.capsuleRainbowIGP)
		                         + InGameParameters.GetTotalPlayValue(CONDITION_INT.capsuleGoldIGP)
		                         , (int)(pars[1].ival));

	}
	/// <summary>
	/// ストーリーのミッション情報を初期化
	/// </summary>
	public static void setStagemissionBase()
	{
		// Returns early outside story play or when the stage has no mission category.
		if (InGameParameters.StageInfo == null)
		{
			return;
		}
		if (InGameParameters._inst.stageInfo.missionCategory == LRStageMissionCategory.NONE)
		{
			return;
		}
		//得点数を初期化
		InGameParameters._inst.stageInfoCurPoint = 0;
		//最終獲得数を加算
		InGameParameters._inst.stageInfoMaxPoint = InGameParameters._inst.stageInfo.maxPoint + (int)TimePlusSkill.GetTimeAddTime();
	}

	/// <summary>
	/// ゲーム中に獲得したコインからストーリーのクリア判定
	/// </summary>
	public static void checkStagemissionFinished()
	{
		// Recomputes story progress from run totals after every counted event, then raises the
		// finish or expire event at most once each per stage.
		int oldPoint = 0;
		float newPoint = 0;
		
		if (InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_STAGEMISSION)
		{
			return;
		}
		if (InGameParameters.StageInfo == null)
		{
			return;
		}
		if (InGameParameters._inst.stageInfo.missionCategory == LRStageMissionCategory.NONE)
		{
			return;
		}
		// Picks which run total measures progress for the stage category; unlisted categories
		// leave newPoint at 0.
		switch( InGameParameters._inst.stageInfo.missionCategory ) {
		case LRStageMissionCategory.CHERRY_NORMAL :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.cherryIGP);
			break;
		case LRStageMissionCategory.CHERRY_DOUBLE :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.cherryX2IGP);
			break;
		case LRStageMissionCategory.CHERRY_BLUEBERRY :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.blueBerryIGP);
			break;
		case LRStageMissionCategory.CHERRY_RAINBOWCOIN :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.cherryRainbowCoinIGP);
			break;
		case LRStageMissionCategory.CHERRY_MELON :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.melonIGP);
			break;
		case LRStageMissionCategory.NPC_NORMAL :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.touchNPCIGP);
			break;
		case LRStageMissionCategory.OBSTACLE_NORMAL :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.dBlockIGP);
			break;
		case LRStageMissionCategory.OBSTACLE_DESTRUCT :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.dDestructBlockIGP);
			break;
		case LRStageMissionCategory.OBSTACLE_PURPLECAR :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectPurpleCar);
			break;
		case LRStageMissionCategory.OBSTACLE_PLANET :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectPlanet);
			break;
		case LRStageMissionCategory.OBSTACLE_SALLYBOARD :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectSignBoard);
			break;
		case LRStageMissionCategory.OBSTACLE_PMUSHROOM :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectPoisonMushroom);
			break;
		case LRStageMissionCategory.OBSTACLE_BOX :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectBox);
			break;
		case LRStageMissionCategory.OBSTACLE_BARREL :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectBarrel);
			break;
		case LRStageMissionCategory.OBSTACLE_SPACEBOX :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectSpacebox);
			break;
		case LRStageMissionCategory.RUN_END :
			// RUN_END progress is the gate counter, which OnStagemissionGateFound sets to 1.
			newPoint = InGameParameters.runTriggerEnterCount;
			break;
		case LRStageMissionCategory.RUN_TIME :
			newPoint = InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.pTimeIGP);
			break;
		case LRStageMissionCategory.CRASH_UNDER :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.objectClashIGP);
			break;
		case LRStageMissionCategory.JUMP_UNDER :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.jumpIGP);
			break;
		case LRStageMissionCategory.SLIDE_UNDER :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.slidingIGP);
			break;
		case LRStageMissionCategory.RECORD_SCORE :
			// Passes true, so this recomputes every entry's score as well.
			newPoint = InGameParameters.CalcTotalScoreAmount();
			break;
		case LRStageMissionCategory.CHERRY_UNDER :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.cherryIGP);
			break;
		case LRStageMissionCategory.BIGJUMP_UNDER :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.sJumpIGP);
			break;
		case LRStageMissionCategory.OBJECT_BIGJUMP :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.sJumpIGP);
			break;
		case LRStageMissionCategory.OBJECT_SPEEDUP :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.sPaddleIGP);
			break;
		case LRStageMissionCategory.OBJECT_BOMB :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.bombIGP);
			break;
		case LRStageMissionCategory.BOSS_NORMAL :
			newPoint = InGameParameters.GetTotalPlayValue(CONDITION_INT.sBossIGP);
			break;
		}
		oldPoint = InGameParameters._inst.stageInfoCurPoint;
		// The skill boosts are added after truncating to int. For example, 40 with an
		// IncreaseScoreUp of 0.1 gives 44, then any EasyStart count is added.
		InGameParameters._inst.stageInfoCurPoint = (int)newPoint;
		InGameParameters._inst.stageInfoCurPoint += (int)(InGameParameters._inst.stageInfoCurPoint * IncreaseScoreUpSkill.GetIncreaseScoreUp());
		InGameParameters._inst.stageInfoCurPoint += (int)EasyStartSkill.GetEasyStartCount();
		// The goal is rebuilt every time, so a TimePlusSkill bonus that changes during play moves
		// the target.
		InGameParameters._inst.stageInfoMaxPoint = InGameParameters._inst.stageInfo.maxPoint + (int)TimePlusSkill.GetTimeAddTime();

		// A progress event is sent only when the point value changed.
		if ( oldPoint != InGameParameters._inst.stageInfoCurPoint )
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionRunning, new EventParam(InGameParameters.StageInfo));
		}
		// finishedFlag and expiredFlag on the stage info keep each event to one per stage.
		if (!InGameParameters._inst.stageInfo.finishedFlag && InGameParameters._inst.isStagemissionFinished())
		{
			CommonDebugLog.Log("MISSION FINISHED!");
			InGameParameters._inst.stageInfo.finishedFlag = true;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionFinished);
		}
		if (!InGameParameters._inst.stageInfo.expiredFlag && InGameParameters._inst.isStagemissionExpired())
		{
			CommonDebugLog.Log("MISSION EXPIRED!");
			InGameParameters._inst.stageInfo.expiredFlag = true;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionExpire);
		}

	}
	
	/// <summary>
	/// ストーリー成功条件をクリアしているか
	/// </summary>
	/// <returns>リザルトシーンに行くならture</returns>
	public bool isStagemissionFinished()
	{
		// The "_UNDER" categories and RUN_TIME never finish here: staying under their limit is
		// decided by IsStagemissionValidFinished, and going over it is handled by
		// isStagemissionExpired.
		switch( GameObjectSingleton<InGameParameters>._inst.stageInfo.missionCategory ) {
		case LRStageMissionCategory.RUN_TIME:
		case LRStageMissionCategory.CRASH_UNDER:
		case LRStageMissionCategory.JUMP_UNDER:
		case LRStageMissionCategory.SLIDE_UNDER:
		case LRStageMissionCategory.CHERRY_UNDER:
		case LRStageMissionCategory.BIGJUMP_UNDER:
			break;
		default:
			// Reaching the goal exactly counts as finished: 100 of 100 is true.
			if (GameObjectSingleton<InGameParameters>._inst.stageInfoCurPoint >= GameObjectSingleton<InGameParameters>._inst.stageInfoMaxPoint)
			{
				return true;
			}
			break;
		}
		return false;
	}

	public bool isStagemissionExpired()
	{
		switch( GameObjectSingleton<InGameParameters>._inst.stageInfo.missionCategory ) {
		case LRStageMissionCategory.RUN_TIME:
		case LRStageMissionCategory.CRASH_UNDER:
		case LRStageMissionCategory.JUMP_UNDER:
		case LRStageMissionCategory.SLIDE_UNDER:
		case LRStageMissionCategory.CHERRY_UNDER:
		case LRStageMissionCategory.BIGJUMP_UNDER:
			// Strictly over the limit expires these categories: 100 of 100 is still allowed, 101
			// expires.
			if (GameObjectSingleton<InGameParameters>._inst.stageInfoCurPoint > GameObjectSingleton<InGameParameters>._inst.stageInfoMaxPoint)
			{
				return true;
			}
			break;
		default:
			break;
		}
		return false;
	}

	/// <summary>
	/// 成功条件か失敗条件か。複合で判定
	/// </summary>
	/// <returns></returns>
	public static bool IsStagemissionValidFinished()
	{
		// The combined outcome check: limit categories succeed at or under the limit, and all
		// others at or over the goal. For example, 30 jumps with a limit of 30 passes, and 99 of
		// 100 cherries fails.
		switch( InGameParameters._inst.stageInfo.missionCategory ) {
		case LRStageMissionCategory.RUN_TIME:
		case LRStageMissionCategory.CRASH_UNDER:
		case LRStageMissionCategory.JUMP_UNDER:
		case LRStageMissionCategory.SLIDE_UNDER:
		case LRStageMissionCategory.CHERRY_UNDER:
		case LRStageMissionCategory.BIGJUMP_UNDER:
			if (InGameParameters._inst.stageInfoCurPoint <= InGameParameters._inst.stageInfoMaxPoint)
			{
				return true;
			}
			break;
		default:
			if (InGameParameters._inst.stageInfoCurPoint >= InGameParameters._inst.stageInfoMaxPoint)
			{
				return true;
			}
			break;
		}

		return false;
	}

	public static bool IsStagemissionRunEndValidFinished()
	{
		switch( InGameParameters._inst.stageInfo.missionCategory ) {
		case LRStageMissionCategory.RUN_END:
			// RUN_END gives 25 points of slack or passes once the gate was reached. For example,
			// 80 with a goal of 100 passes, since 105 ≥ 100.
			if ( (InGameParameters._inst.stageInfoCurPoint + 25f >= InGameParameters._inst.stageInfoMaxPoint) || InGameParameters.runTriggerEnterCount == 1)
			{
				return true;
			}
			break;
		default:
			break;
		}
		
		return false;
	}

	/// <summary>
	/// ゲーム中に獲得したコインからトロフィーのクリア判定
	/// </summary>
	public static void checkTrophyFinished(bool startFlag = false)
	{
		// Episode missions advance only in normal mode, with a mission list set and episode
		// counting enabled.
		if (InGameParameters.InGameMode != LRInGameMode.INGAME_MODE_NORMAL)
		{
			return;
		}
		if (InGameParameters._inst.missions == null)
		{
			return;
		}
		if (InGameParameters._inst.isEpisodeMission == false)
		{
			return;
		}
		// Skips null, completed and already-full missions, so each mission can complete and send
		// its toast only once.
		for (int index = 0; index < InGameParameters._inst.missions.Count; index++ )
		{			
			if (InGameParameters._inst.missions[index] == null)
			{
				continue;
			}
			if (InGameParameters._inst.missions[index].complete)
			{
				continue;
			}
			if (InGameParameters._inst.missions[index].point >= InGameParameters._inst.missions[index].maxPoint)
			{
				continue;
			}

			int newPoint = 0;

			newPoint = GetEpisodeMissionState(InGameParameters._inst.missions[index]);
			// Progress is written back into the shared mission object. On reaching the goal it is
			// clamped to maxPoint, marked complete and announced with toast 5.
			InGameParameters._inst.missions[index].point = newPoint;
			if (newPoint >= InGameParameters._inst.missions[index].maxPoint)
			{
				InGameParameters._inst.missions[index].point = InGameParameters._inst.missions[index].maxPoint;
				InGameParameters._inst.missions[index].complete = true;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.ToastUIShowRequest, 5, new EventParam(InGameParameters._inst.missions[index]));
			}
		}

	}

	/// <summary>
	/// エピソードミッションの取得
	/// </summary>
	/// <param name="mission"></param>
	/// <returns></returns>
	public static int GetEpisodeMissionState(LREpisodeMission mission)
	{
		int point = 0;
		// Maps the mission category to a run total; an unlisted category leaves the point at 0.
		switch (mission.category)
		{
		case LREpisodeMissionCategory.ACHIEVE_DISTANCE:
			point = (int)GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_SCORE :
			// Passes false, so the per-entry scores are not refreshed again here.
			point = (int)CalcTotalScoreAmount(false);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN:
			point = (int)InGameParameters.CalcTotalGoldAmount(true, false, false);
			break;
		case LREpisodeMissionCategory.GET_CAPSULE:
			point = GetTotalPlayValue(CONDITION_INT.capsuleIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY:
			point = GetTotalPlayValue(CONDITION_INT.cherryIGP);
			break;
		case LREpisodeMissionCategory.GET_BLUEBERRY:
			point = GetTotalPlayValue(CONDITION_INT.blueBerryIGP);
			break;
		case LREpisodeMissionCategory.GET_MELON:
			point = GetTotalPlayValue(CONDITION_INT.melonIGP);
			break;
		case LREpisodeMissionCategory.GET_ALPHABET:
			point = GetTotalPlayValue(CONDITION_INT.objectAlphabet);
			break;
		case LREpisodeMissionCategory.GET_SHIELD:
			point = GetTotalPlayValue(CONDITION_INT.getShieldItemIGP);
			break;
		case LREpisodeMissionCategory.GET_COOKIE:
			point = GetTotalPlayValue(CONDITION_INT.getGiantItemIGP);
			break;
		case LREpisodeMissionCategory.GET_MAGNET:
			point = GetTotalPlayValue(CONDITION_INT.getMagneticItemIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRYMUFFIN:
			point = GetTotalPlayValue(CONDITION_INT.getCherryX2ItemIGP);
			break;
		case LREpisodeMissionCategory.GET_SHOES:
			point = GetTotalPlayValue(CONDITION_INT.getFeverItemIGP);
			break;
		case LREpisodeMissionCategory.SALLY_ENTER:
			point = GetTotalPlayValue(CONDITION_INT.gBossIGP);
			break;
		case LREpisodeMissionCategory.SALLY_ATTACK:
			point = GetTotalPlayValue(CONDITION_INT.aBossIGP);
			break;
		case LREpisodeMissionCategory.SALLY_CLEAR:
			point = GetTotalPlayValue(CONDITION_INT.sBossIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_KURU:
			point = GetTotalPlayValue(CONDITION_INT.touchNPCIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_OBSTACLE:
			point = GetTotalPlayValue(CONDITION_INT.dBlockIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_WOODENBOX:
			point = GetTotalPlayValue(CONDITION_INT.objectBox);
			break;
		case LREpisodeMissionCategory.DESTROY_BARREL:
			point = GetTotalPlayValue(CONDITION_INT.objectBarrel);
			break;
		case LREpisodeMissionCategory.DESTROY_SPACEBOX:
			point = GetTotalPlayValue(CONDITION_INT.objectSpacebox);
			break;
		case LREpisodeMissionCategory.USE_JUMPPEDAL:
			point = GetTotalPlayValue(CONDITION_INT.sJumpIGP);
			break;
		case LREpisodeMissionCategory.USE_SPEEDPEDAL:
			point = GetTotalPlayValue(CONDITION_INT.sPaddleIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COMBO:
			point = GetMaxPlayValue(CONDITION_INT.maxComboIGP);
			break;
		case LREpisodeMissionCategory.USE_SKILL:
			point = GetTotalPlayValue(CONDITION_INT.useSkillIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN_GIANT:
			point = GetTotalPlayValue(CONDITION_INT.coinInGiantIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN_FEVER:
			point = GetTotalPlayValue(CONDITION_INT.coinInFeverIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN_MAGNET:
			point = GetTotalPlayValue(CONDITION_INT.coinInMagnetIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN_SHIELD:
			point = GetTotalPlayValue(CONDITION_INT.coinInShieldIGP);
			break;
		case LREpisodeMissionCategory.ACHIEVE_COIN_TILT:
			point = GetTotalPlayValue(CONDITION_INT.coinInTiltIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY_GIANT:
			point = GetTotalPlayValue(CONDITION_INT.cherryGiantIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY_FEVER:
			point = GetTotalPlayValue(CONDITION_INT.cherryFeverIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY_MAGNET:
			point = GetTotalPlayValue(CONDITION_INT.cherryMagneticIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY_SHIELD:
			point = GetTotalPlayValue(CONDITION_INT.cherryShieldIGP);
			break;
		case LREpisodeMissionCategory.GET_CHERRY_TILT:
			point = GetTotalPlayValue(CONDITION_INT.cherryTiltIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_KURU_GIANT:
			point = GetTotalPlayValue(CONDITION_INT.npcGiantIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_OBSTACLE_GIANT:
			point = GetTotalPlayValue(CONDITION_INT.dGiantBlockIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_KURU_FEVER:
			point = GetTotalPlayValue(CONDITION_INT.npcFeverIGP);
			break;
		case LREpisodeMissionCategory.DESTROY_OBSTACLE_FEVER:
			point = GetTotalPlayValue(CONDITION_INT.dFeverBlockIGP);
			break;
		}
			
		// Combo missions report the best combo once it reaches the goal. Before that they report
		// the live combo when the combo system is active, and 0 otherwise.
		if(mission.category == LREpisodeMissionCategory.ACHIEVE_COMBO)
		{
			if(point >= mission.maxPoint)
			{
				return point;
			}

			if (ComboSysManager.isActive)
			{
				return ComboSysManager.TotalComboAmount;
			}
			else
			{
				return 0;
			}
		}

		return point;
	}

	/// <summary>
	/// ゲーム内コンペティションの得点加算
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnAddCompetitionCount(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Parameters: category, amount and item code. Callers pass a raw category number, which is
		// cast to CompetitionEventCategory.
		CompetitionEventCategory eventType = (CompetitionEventCategory)pars[0].ival;
		float addAmount = pars[1].fval;
		int itemCode = pars[2].ival;
		// Returns when there is no competition or its id is empty.
		if (InGameParameters._inst.competitionEvent == null || InGameParameters._inst.competitionEvent.eventId == string.Empty)
		{
			return;
		}

		// In a competition limited to one character kind, events from a runner of another kind are
		// dropped.
		if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_CONY && Runner.characterType != LRCharacterType.CONY )
		{
			return;
		}
		if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_BROWN && Runner.characterType != LRCharacterType.BROWN )
		{
			return;
		}
		if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_JESSICA && Runner.characterType != LRCharacterType.JESSICA )
		{
			return;
		}
		if ( InGameParameters._inst.competitionEvent.charType == CompetitionCharLimitType.KIND_OF_LEONARD && Runner.characterType != LRCharacterType.LEONARD )
		{
			return;
		}
		// Only events of the competition's own category are counted.
		if (InGameParameters._inst.competitionEvent.category != eventType)
		{
			return;
		}
		// Distance is accumulated before the item-code check, so every distance event adds to the
		// running total.
		if ( InGameParameters._inst.competitionEvent.category == CompetitionEventCategory.DISTANCE )
		{
			InGameParameters._inst.eventItemDistance += addAmount;
		}

		if (InGameParameters._inst.competitionEvent.detail.itemId == itemCode)
		{
			// The first event for a code creates its entry with that amount. Later events add to
			// it, except distance entries, which take the running distance total.
			int index = InGameParameters._inst.eventItems.FindIndex( a => a.id == itemCode );
			if ( index == -1 )
			{
				LREventItem tmpItem = new LREventItem();
				tmpItem.id     = itemCode;
				tmpItem.amount = (int)addAmount;
				InGameParameters._inst.eventItems.Add(tmpItem);
			}
			else
			{
				if ( InGameParameters._inst.competitionEvent.category == CompetitionEventCategory.COIN )
				{
					InGameParameters._inst.eventItems[index].amount += (int)addAmount;
				}
				else if ( InGameParameters._inst.competitionEvent.category == CompetitionEventCategory.DISTANCE )
				{
					// 距離系の記録はメートル表示ではなく1000倍したcm単位の記録とするらしい
					InGameParameters._inst.eventItems[index].amount = (int)InGameParameters._inst.eventItemDistance;
				}
				else
				{
					InGameParameters._inst.eventItems[index].amount += (int)addAmount;
				}
			}
		}
	}

	/// <summary>
	/// ロボ・ジェロのコイン加算数を最新にする
	/// </summary>
	public static void RefreshCompetitionCount()
	{
		// Rebuilds the coin amount for item code 120400 from CalcCompetitionGoldAmount instead of
		// summing individual events.
		if (InGameParameters._inst.competitionEvent == null || InGameParameters._inst.competitionEvent.eventId == string.Empty)
		{
			return;
		}
		if ( InGameParameters._inst.competitionEvent.category == CompetitionEventCategory.COIN &&  InGameParameters._inst.competitionEvent.detail.itemId == 120400)
		{
			int index = InGameParameters._inst.eventItems.FindIndex( a => a.id == 120400 );
			LREventItem eventItem;
			if ( index == -1 )
			{
				eventItem = new LREventItem();
				eventItem.id     = 120400;
				eventItem.amount = 0;
				InGameParameters._inst.eventItems.Add(eventItem);
			}
			else
			{
				eventItem = InGameParameters._inst.eventItems[index];
			}

			// Overwrites the stored amount with the freshly computed total, truncated to int.
			eventItem.amount = (int)CalcCompetitionGoldAmount();
		}
	}
	/// <summary>
	///得点加算率が上がった時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnRateChange(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Recomputes the rate and tells the UI whether any bonus is active, along with the new
		// rate.
		bool hadTier = false;
		hadTier = refreshDPRate();
		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChangeToUi, hadTier, InGameParameters.scoreRateIGP);
	}

	public void OnMissionClear(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Clears the mission-count flag and the stored mission.
		missionCountFlag = false;
		InGameParameters._inst.oldLRMission = null;
	}

	/// <summary>
	/// Predicts whether a hit would kill the runner, using the same damage reduction as
	/// OnEnergyDamaged. For example, damage 30 minus a 6-point reduction is 24, so energy of 24 or
	/// less returns true.
	/// </summary>
	public static bool isReadyToDie(float damage)
	{
		float tierReduceDamage = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.DAMAGE_PERCENT, damage);
		if ( InGameParameters.CurrentEnergy <= damage - tierReduceDamage )
		{
			return true;
		}
		return false;
	}

	public void OnEnergyDamaged(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		float damageAmount = pars[0].fval;
		bool dieFlag = pars[1].bval;

		float tierReduceDamage = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.DAMAGE_PERCENT, damageAmount);
		// Damage after the tier reduction comes off the current energy; the result is clamped to 0
		// when it drops to 0 or below, or when the die flag is set.
		InGameParameters.CurrentEnergy -= (damageAmount - tierReduceDamage);

		if (dieFlag || InGameParameters.CurrentEnergy <= 0)
		{
			InGameParameters.CurrentEnergy = 0;
		}

		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);

		// The warning is raised only in main play mode, once, and only while energy is above 0 and
		// below the threshold from GetReduceWarningValue.
		if (InGameManager.MainPlayMode)
		{
			if (!energyWarning
				&& (float)currentEnergy > 0.0f
				&& (float)currentEnergy < InGameParameters.GetReduceWarningValue())
			{
				energyWarning = true;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarning, true);
			}
		}

		PlayerController.Effect.checkAndAttachSweatEffect();

		// Every damage event counts as one collision for CRASH_UNDER story missions.
		InGameParameters.objectClashIGP++;
	}


	/// <summary>
	/// Recomputes the warning condition from current energy without touching the flag.
	/// </summary>
	public static bool isEnergyWarning()
	{
		if ((float)InGameParameters._inst.currentEnergy > 0.0f
			&& (float)InGameParameters._inst.currentEnergy < GetReduceWarningValue())
		{
			return true;
		}

		return false;
	}

	public static float GetReduceWarningValue()
	{
		float totalReduceEnergyPerSecond;

		//体力の減る設定時間を取得
		totalReduceEnergyPerSecond = EnergyPerSecond;
		// The threshold is hpwarning times the per-second loss including the stamina skill bonus.
		// For example, 5 × (2 + 0.5) = 12.5.
		float keepStaminaBonus = KeepStaminaSkill.GetStaminaBonus(totalReduceEnergyPerSecond);
		totalReduceEnergyPerSecond += keepStaminaBonus;

		return InGameParameters.gamepoint.hpwarning * totalReduceEnergyPerSecond;
	}
	/// <summary>
	/// 体力回復エフェクトが来た時に呼ばれる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnEnergyRecovered(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		float healAmount = pars[0].fval;

		// The heal bonus from HpHealingUpSkill is added before clamping. Reaching the max sets
		// energy to exactly MaxEnergy and fires EnergyFull.
		InGameParameters.CurrentEnergy += healAmount + HpHealingUpSkill.GetHealBonus(healAmount);
		if (InGameParameters.CurrentEnergy >= InGameParameters.MaxEnergy)
		{
			InGameParameters.CurrentEnergy = InGameParameters.MaxEnergy;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyFull);
		}

		// The warning clears only once energy is back at or above the threshold, and clearing it
		// removes the sweat effect.
		if (energyWarning && (float)currentEnergy >= InGameParameters.GetReduceWarningValue())
		{
			energyWarning = false;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarning, false);

			PlayerController.Effect.ClearSweatEffect();
		}

	}

	/// <summary>
	/// 体力の減り値が変化した時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnEnergyRateChange(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		float changeValue = pars[0].fval;

		// Replaces the per-second energy loss outright.
		energyPerSecond = changeValue;
	}

	/// <summary>
	/// 最大体力が増えた時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnEnergyMaxChange(EventManager.EVENTTYPE type, params object[] pars)
	{
		float totalChangeValue = (float)pars[0];

		maxEnergy = totalChangeValue;
	}

	/// <summary>
	/// 体力UPアイテムを獲得した時
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnEnergyUp(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Raises both the max and the current energy by hpplus, so the gap between them stays the
		// same.
		InGameParameters.MaxEnergy += InGameParameters.gamepoint.hpplus;
		InGameParameters.CurrentEnergy += InGameParameters.gamepoint.hpplus;
	}

	public void OnCancelCharSkillEnergyPause(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Pauses the energy drain and clears any active warning.
		InGameParameters.SkipEnergyReduce = true;
		if (energyWarning)
		{
			energyWarning = false;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarning, false);
		}
	}

	/// <summary>
	/// スキルが発動中かどうかを判定する。
	/// </summary>
	/// <param name="checkSkillType"></param>
	/// <returns></returns>
	public static bool FindAndCheckSkill(SkillType checkSkillType)
	{
		// True only if the player has that skill and it is running right now.
		SkillBase skill = PlayerController.FindSkill(checkSkillType);
		if ( skill != null && skill.IsSkillRunning )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts each trap and marks trap time, which OnAddMoveDistance adds to pTimeTrapIGP until
	/// TrapEffectEnd.
	/// </summary>
	public void OnTrapEffectStart( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		InGameParameters.trapIGP++;
		InGameParameters.trapView = true;
	}

	public void OnTrapEffectEnd( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		InGameParameters.trapView = false;
	}

	public void OnSidespringEffectStart( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		InGameParameters.sidespringIGP++;
	}

	public static CapsuleType getBossCapsuleReward()
	{
		// Weighted pick over three capsule rates. For example, with 60/30/10, Range(0,100) below
		// 60 gives Normal, below 90 Rainbow, and otherwise Gold. If all three rates are 0, Range
		// returns 0 and the result is Gold.
		LRBoss lrBoss = new LRBoss();
		lrBoss.theme_id = GetBossThemeId();
		GameInfoDB.GetBossInfo(lrBoss);
		int rand = UnityEngine.Random.Range(0, lrBoss.capsule_01_rate + lrBoss.capsule_02_rate + lrBoss.capsule_03_rate);
		if (rand < lrBoss.capsule_01_rate) {
			return CapsuleType.Normal;
		} else if (rand < lrBoss.capsule_01_rate + lrBoss.capsule_02_rate) {
			return CapsuleType.Rainbow;
		} else {
			return CapsuleType.Gold;
		}
	}

	public void OnHealingItemSpawn( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Parameters: whether the item appeared or was removed, and its position.
		bool spawnFlag = pars[0].bval;
		Vector3 spawnPos = pars[1].vec3;

		if ( spawnFlag )
		{
			InGameParameters._inst.healingPosition.Add(spawnPos);
		}
		else
		{
			int beforeCount = InGameParameters._inst.healingPosition.Count;
			// Removes the first position equal to the given one. When the list becomes empty, the
			// UI is told the distance is 0.
			InGameParameters._inst.healingPosition.Remove(spawnPos);
			if ( beforeCount > 0 && InGameParameters._inst.healingPosition.Count == 0 )
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.HealingItemPosition, 0.0f);
			}
		}
	}

	public static void UpdateHealingPosition()
	{
		int beforeCount = InGameParameters._inst.healingPosition.Count;
		if ( InGameParameters._inst.healingPosition.Count == 0 )
		{
			return;
		}
		// Drops entries from the front that are behind the player or exactly at the player, then
		// reports the distance to the first one ahead.
		while (InGameParameters._inst.healingPosition.Count > 0)
		{
			Vector3 direction = InGameParameters._inst.healingPosition[0] - PlayerController.RigidbodyTransform.position;
			// An item counts as ahead when its offset from the player shares the sign of the
			// player's forward vector on the x or z axis.
			if (PlayerController.RigidbodyTransform.forward.x * direction.x > 0 || PlayerController.RigidbodyTransform.forward.z * direction.z > 0)
			{
				float distance = Vector3.Distance(PlayerController.RigidbodyTransform.position, InGameParameters._inst.healingPosition[0]);
				if (distance > 0)
				{
					healingPotionDistance = distance;
					EventManager.InvokeEvent(EventManager.EVENTTYPE.HealingItemPosition, distance);
					break;
				}
				else
				{
					InGameParameters._inst.healingPosition.RemoveAt(0);
				}
			}
			else
			{
				InGameParameters._inst.healingPosition.RemoveAt(0);
			}
		}
		
		// When the last entry has been dropped, the stored distance and the UI are reset to 0.
		if ( beforeCount > 0 && InGameParameters._inst.healingPosition.Count == 0 )
		{
			healingPotionDistance = 0f;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.HealingItemPosition, 0.0f);
		}
	}

	public static void UpdateStagemissionCheck()
	{
		if (StageInfo != null)
		{
			// Sends run distance and stage distance so the UI can show progress; nothing is sent
			// outside story play.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionMoveDiatance, (float)GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP), (float)InGameParameters.StageInfo.distance);
		}
	}

	public void OnGameConditionChange(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Index 0 sets the energy pause, index 3 chooses the camera, and index 4 starts counting.
		// The other indices are not read.
		bool skipEnergyReduceFlag = pars[0].bval;
		bool reverseViewFlag = pars[3].bval;
		bool countingFlag = pars[4].bval;
		skipEnergyReduce = skipEnergyReduceFlag;

		// The counting flag only affects story and party modes. Once started, counting is not
		// stopped here.
		if ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME )
		{
			if ( countingFlag )
			{
				InGameManager.IsGameCounting = true;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.GameCounting);
			}
		}

		if ( reverseViewFlag )
		{
			CameraSelector.SelectCamera( CameraSelector.CAMERATYPE.RunRotateLock );
		}
		else
		{
			CameraSelector.SelectCamera( CameraSelector.CAMERATYPE.Run );
		}
	}

	/// <summary>
	/// ボーナスを取った時、アルファベットが揃っていれば無敵状態にする
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	public void OnCatchBonus(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// With a complete set, the player gets 10 seconds of invincibility, falls and swipes are
		// blocked, the energy drain is paused, and the skill button is disabled.
		if (isSallyComplete())
		{
			SkipEnergyReduce = true;
			PlayerController.Skill.Invincible(10f, true, false, false);
			PlayerController.Die.EnableFallDie = false;
			PlayerController.Input.LockSwipe = true;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, true);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, false);
		}
	}

	public static bool IsCanRebirth()
	{
		// 復活済みユーザは復活しない。
		if ( InGameParameters._inst.rebirthed )
		{
			return false;
		}
		// ユーザ情報がない時点で死んではいけない
		if (GameInfoManager.GetAccount() != null && InGameParameters.RebirthTicketCount == 0 && GameInfoManager.GetAccount().ruby < GameInfoManager.RevivePrice)
		{
			return false;
		}
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME)
		{
			// Normal and party runs also need to be outside a boss fight, past 500 distance units
			// in total, and to have a rebirth prompt from IsShowRebirth.
			if (InGameManager.BossPlayMode)
			{
				return false;
			}
			// 合計距離500m以下か
			if (InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP) < 500.0f)
			{
				return false;
			}
			if (InGameParameters.IsShowRebirth() == REBIRTH_REQUEST_TYPE.NONE)
			{
				return false;
			}
		}
		else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
		{
			if (InGameParameters.IsShowRebirth() == REBIRTH_REQUEST_TYPE.NONE)
			{
				return false;
			}
		}
		else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL)
		{
			// Tutorial runs allow a rebirth only from tutorial step 5 onward.
			if (InGameParameters.TutorialNumber <= 4)
			{
				return false;
			}
		}
		else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER)
		{
			// Free-character runs never allow a rebirth.
			return false;
		}
		return true;
	}

	/// <summary>
	/// Picks the prompt that justifies a rebirth, in order: story, party, first unfinished trophy,
	/// closeness to the best score, then a nearby potion. Trophy and best-score results also fill
	/// the rebirthRequest statics.
	/// </summary>
	public static REBIRTH_REQUEST_TYPE IsShowRebirth()
	{
		int point = 0;
		if (InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
		{
			if (StageInfo.expiredFlag)
			{
				return REBIRTH_REQUEST_TYPE.NONE;
			}
			return REBIRTH_REQUEST_TYPE.STAGE_MISSION;
		}
		else if (InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME)
		{
			// ゴールしていることはあり得ない。
			if (PartyInfo.point + (int)InGameParameters.scoreIGP >= PartyInfo.maxPoint)
			{
				return REBIRTH_REQUEST_TYPE.NONE;
			}
			return REBIRTH_REQUEST_TYPE.STAGE_PARTYTIME;
		}
		// 1つ目のトロフィー
		else if (InGameParameters._inst.isEpisodeMission 
		         && EpisodeMissions != null)
		{
			// The first mission that is not null, not complete and not full is used, even if its
			// progress is small.
			for (int index = 0; index < EpisodeMissions.Count; index++)
			{
				if (EpisodeMissions[index] == null)
				{
					continue;
				}
				if (EpisodeMissions[index].complete)
				{
					continue;
				}
				if (EpisodeMissions[index].point >= EpisodeMissions[index].maxPoint)
				{
					continue;
				}
				
				point = GetEpisodeMissionState(EpisodeMissions[index]);
				InGameParameters.rebirthRequestTrophy = EpisodeMissions[index];
				InGameParameters.rebirthRequestCurrentValue = point;
				InGameParameters.rebirthRequestMaxValue = EpisodeMissions[index].maxPoint;

				return REBIRTH_REQUEST_TYPE.TROPHY;
			}
		}
		// A best-score prompt needs a score below the best but at least 60% of it. For example,
		// with a best of 1000, 700 qualifies and 500 does not.
		if (GameInfoManager.GetAccount() != null
		    && CalcTotalScoreAmount(true) < GameInfoManager.GetAccount().bestScore
		    && CalcTotalScoreAmount(true) / GameInfoManager.GetAccount().bestScore >= 0.6f)
		{
			InGameParameters.rebirthRequestCurrentValue = CalcTotalScoreAmount(true);
			InGameParameters.rebirthRequestMaxValue = GameInfoManager.GetAccount().bestScore;
			return REBIRTH_REQUEST_TYPE.BEST_SCORE;
		}
		// A potion prompt needs a tracked healing item reported within 50 units ahead.
		if ( InGameParameters._inst.healingPosition.Count > 0 && InGameParameters.healingPotionDistance > 0.0f && InGameParameters.healingPotionDistance <= 50f )
		{
			return REBIRTH_REQUEST_TYPE.POTION;
		}
		return REBIRTH_REQUEST_TYPE.NONE;
	}

	/// <summary>
	/// 現在のオーダーでランナーのゲージ系統などを初期化する。
	/// </summary>
	private static void InitRunnerInfo(int runnerOrder = 0)
	{
		// Max energy is TotalHP plus any positive HpBonus. For example, 100 + 20 gives 120, and a
		// later runner (non-zero order) starts at 60.
		InGameParameters.MaxEnergy = Runner.TotalHP;
		if (InGameParameters.HpBonus > 0)
		{
			InGameParameters.MaxEnergy += InGameParameters.HpBonus;
		}
		InGameParameters.CurrentEnergy = InGameParameters.MaxEnergy;
		if ( runnerOrder != 0 )
		{
			InGameParameters.CurrentEnergy *= 0.5f;
		}
		InGameParameters.CurrentPower = Runner.TotalPower;
		// runnerOrder must be a valid index into conditionList, since counting moves to that
		// runner's entry.
		InGameParameters._inst.currentCondition = InGameParameters._inst.conditionList[runnerOrder];
	}

	public void OnGameSallyBoss(EventManager.EVENTTYPE type, params object[] pars) {
		ClearSallyItem();
	}

	public static SallyItemType GetSallyItem()
	{
		int rateSum = 0;
		// Draws from slots 0 to 4 only, weighted by their rates. For example, with all at 2000,
		// the sum is 10000 and each slot has a one-in-five chance.
		for (int rateIndex = 0; rateIndex <= 4; rateIndex++)
		{
			rateSum += InGameParameters._inst.sallySpawnRate[rateIndex];
		}
		int rand = UnityEngine.Random.Range(0, rateSum);
		int rateNow = 0;
		for (int rateIndex = 0; rateIndex <= 4; rateIndex++)
		{
			// Zero-weight slots are skipped. If every weight is zero the loop ends and the
			// fallback S is returned.
			if ( InGameParameters._inst.sallySpawnRate[rateIndex] == 0 )
			{
				continue;
			}
			rateNow += InGameParameters._inst.sallySpawnRate[rateIndex];
			if (rateNow > rand)
			{
				return (SallyItemType)rateIndex;
			}
		}
		return SallyItemType.S;
	}

	public static void GetSallyItem(int itemValue)
	{
		// Only the first pickup of a slot changes anything. It halves the shared rate and applies
		// it to every collected slot. For example, collecting slot 0 gives it 1000, then
		// collecting slot 2 sets both to 500.
		if (!InGameParameters._inst.sallyGetState[itemValue])
		{
			InGameParameters._inst.currentSpawnRate = InGameParameters._inst.currentSpawnRate / 2;
			InGameParameters._inst.sallyGetState[itemValue] = true;
			for (int rateIndex = 0; rateIndex < 7; rateIndex++)
			{
				if (InGameParameters._inst.sallyGetState[rateIndex])
				{
					InGameParameters._inst.sallySpawnRate[rateIndex] = InGameParameters._inst.currentSpawnRate;
				}
			}
		}
	}

	public static void ClearSallyItem()
	{
		// Creates the arrays on first use, then resets every slot to uncollected with weight 2000.
		if (InGameParameters._inst.sallyGetState == null)
		{
			InGameParameters._inst.sallyGetState = new bool[7];
		}
		if (InGameParameters._inst.sallySpawnRate == null)
		{
			InGameParameters._inst.sallySpawnRate = new int[7];
		}
		for (int rateIndex = 0; rateIndex < 7; rateIndex++)
		{
			InGameParameters._inst.sallyGetState[rateIndex] = false;
			InGameParameters._inst.sallySpawnRate[rateIndex] = 2000;
		}
		InGameParameters._inst.currentSpawnRate = 2000;
	}

	public static bool isSallyComplete()
	{
		// A set never counts as complete once the game is over.
		if (InGameManager.PlayState == InGameManager.PLAYSTATE.GameOver) {
			return false;
		}
		// Slot 5 alone completes the set, as do slots 0 to 4 together; slot 6 plays no part.
		if (InGameParameters._inst.sallyGetState[5] ||
			(InGameParameters._inst.sallyGetState[0] &&
			InGameParameters._inst.sallyGetState[1] &&
			InGameParameters._inst.sallyGetState[2] &&
			InGameParameters._inst.sallyGetState[3] &&
			InGameParameters._inst.sallyGetState[4]))
		{
			return true;
		}
		return false;
	}

	public static List<List<int>> GetEndCondition()
	{
		// One list per runner slot, in runner order, with the first entry called with true and the
		// rest with false. The rebirth entry is not included.
		List<List<int>> conditionList = new List<List<int>>();
		for (int i = 0; i < InGameParameters._inst.runnerList.Count; i++)
		{
			if ( i == 0 )
			{
				conditionList.Add( InGameParameters._inst.conditionList[i].GetEndCondition(true) );
			}
			else
			{
				conditionList.Add( InGameParameters._inst.conditionList[i].GetEndCondition(false) );
			}
		}
		return conditionList;
	}

	public void OnStagemissionGateFound(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Reaching the gate sets the RUN_END counter to 1 and rechecks the story mission at once.
		stagemissionGatePass = true;
		runTriggerEnterCount = 1;
		checkStagemissionFinished();
	}

	public void OnGameBossSally(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		
	}

	public static void checkOldMissionFinished( bool startFlag = false )
	{
	}

}
