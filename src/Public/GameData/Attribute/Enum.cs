/*
 * Declares the game's shared enumerations: destruct, death and action kinds, animation parameters
 * and face keys for the player, crowd characters and bosses, sound tracks and categories, mission
 * end conditions, lanes, and the catalogue of UI prefabs. Every member is a named integer
 * constant. Where no value is written, the compiler counts up by one from the previous member,
 * starting at zero. Some enums end in a Max or Count member equal to the number of members before
 * it, while others skip ranges or start at -1, so a last member is a true count only where the
 * sequence runs unbroken from zero.
 */
using System;

public enum VARIOUS_DESTRUCT_TYPE
{
	/// <summary>
	/// 슬라이딩 파괴
	/// </summary>
	SLIDE_DESTRUCT,
	SKILL_DESTRUCT,

	/// <summary>
	/// Max is 2, the count of the kinds above it (0 and 1); new kinds must go before it to keep
	/// that true.
	/// </summary>
	Max
}

public enum VARIOUS_DEATH_TYPE
{
	/// <summary>
	/// 충돌사망
	/// </summary>
	CLASH_DIE,
	/// <summary>
	/// 추락사망
	/// </summary>
	FALL_DIE,

	/// <summary>
	/// Max evaluates to 2 (CLASH_DIE 0, FALL_DIE 1); it is a count, not a death kind.
	/// </summary>
	Max
}

/// <summary>
/// NONE takes 0 here, so FALL_DIE is 3 in this enum but 1 in VARIOUS_DEATH_TYPE; converting between
/// the two needs a mapping by name or switch, not an integer cast.
/// </summary>
public enum VARIOUS_DEATH_ADDITIONAL_TYPE
{
	NONE,
	CRASH,
	TWOWAY_CRASH,
	FALL_DIE
}

public enum VARIOUS_ACTION_TYPE
{
	/// <summary>
	/// Jump Action 을 한다.
	/// </summary>
	JUMP,
	/// <summary>
	/// Sliding 동작
	/// </summary>
	SLIDING,
	/// <summary>
	/// 벽 오르기
	/// </summary>
	CLINE,
	/// <summary>
	/// 좁은 길 회피하기
	/// </summary>
	NAVOID,
	/// <summary>
	/// 대점프
	/// </summary>
	SJUMP,
	/// <summary>
	/// 가속 발판
	/// </summary>
	SPADDLE,
	/// <summary>
	/// 몹 텅겨넘기
	/// </summary>
	OBJECTPASS,
	/// <summary>
	/// 광고용 스위칭
	/// </summary>
	STRIGGER,
	/// <summary>
	/// 리프날리기
	/// </summary>
	SLEAF,
	/// <summary>
	/// 2WAY 왼쪽으로 충돌
	/// </summary>
	TWOWAYLEFT,
	/// <summary>
	/// 2WAY 오른쪽으로 충돌
	/// </summary>
	TWOWAYRIGHT,

	/// <summary>
	/// Max is 11, the number of actions from JUMP (0) through TWOWAYRIGHT (10).
	/// </summary>
	Max,
}

public enum eBigJumpType
{
	eBigJumpRandom = 0,
	eBigJumpNormal1,
	eBigJumpNormal2,
	eBigJumpTilt,
	/// <summary>
	/// eBigJumpCount is 4 and counts only eBigJumpRandom through eBigJumpTilt; eBigJumpEffect
	/// follows it as 5, so a range bounded by the count leaves the effect entry out.
	/// </summary>
	eBigJumpCount,

	// 조건 된 이펙트용
	eBigJumpEffect,
}

public enum eRoadPatternGenType
{
	/// <summary>
	/// 플레이스테이지용
	/// </summary>
	RoadPatternGenDef,
	/// <summary>
	/// 반복 생성
	/// </summary>
	RoadPatternGenRepeat,
	/// <summary>
	/// 자이언트용
	/// </summary>
	RoadPatternGenGiant,
	/// <summary>
	/// Takes the value 3, after the three documented generation kinds.
	/// </summary>
	RoadPatternGenDefBossReverse,
}

/// <summary>
/// Values follow declaration order, from CH_Look_Common_00 = 0 to CH_CO_Slip_00 = 27; later keys
/// such as CH_Die_01_01 (21) sit after the run key instead of beside their group, and inserting a
/// key anywhere but the end renumbers every key after it.
/// </summary>
public enum eCharacterFaceKey
{
	// / <summary>
	// / 기본
	// / </summary>
	CH_Look_Common_00,
	// / <summary>
	// / 기본 Blink
	// / </summary>
	CH_Look_Common_01,
	// / <summary>
	// / 기본 Blink
	// / </summary>
	CH_Look_Common_02,
	// / <summary>
	// / 기본
	// / </summary>
	CH_Look_Common_03,
	// / <summary>
	// / 기본 Blink
	// / </summary>
	CH_Look_Common_04,
	// / <summary>
	// / giant_행동
	// / </summary>
	CH_Item_Giant_Start_00,
	// / <summary>
	// / giant_행동_종료
	// / </summary>
	CH_Item_Giant_End_00,
	// / <summary>
	// / giant_RUN
	// / </summary>
	CH_Item_Giant_Run_00,
	// / <summary>
	// / giant_RUN_전
	// / </summary>
	CH_Item_Giant_Run_01,
	// / <summary>
	// / giant_RUN_후
	// / </summary>
	CH_Item_Giant_Run_02,
	// / <summary>
	// / giant_RUN_공통어택
	// / </summary>
	CH_Item_Giant_Attack_Common,
	// / <summary>
	// / 죽음
	// / </summary>
	CH_Die_00_00,
	// / <summary>
	// / 죽음
	// / </summary>
	CH_Die_01_00,
	// / <summary>
	// / 기겁
	// / </summary>
	CH_Die_02_01,
	/// <summary>
	/// CH_Die_02_03 is 14; there is no CH_Die_02_02 member.
	/// </summary>
	CH_Die_02_03,
	// / <summary>
	// / 추락
	// / </summary>
	CH_Die_03_00,
	// / <summary>
	// / 도움닫기
	// / </summary>
	CH_Item_Jump_00,
	// / <summary>
	// / 도움닫기 종료
	// / </summary>
	CH_Item_Jump_01,
	// / <summary>
	// / 슈퍼 점프 시작
	// / </summary>
	CH_Jump_01,
	// / <summary>
	// / 슈퍼 점프 종료
	// / </summary>
	CH_Jump_02,
	// / <summary>
	// / 달리기
	// / </summary>
	CH_Run_Front_00,
	// / <summary>
	// / 기겁
	// / </summary>
	CH_Die_01_01,
	// / <summary>
	// / 추락
	// / </summary>
	CH_Die_03_02,
	// / <summary>
	// / 기본
	// / </summary>
	CH_Shop_Idle_00,
	// / <summary>
	// / 기본
	// / </summary>
	CH_Shop_Idle_01,
	// / <summary>
	// / 만세
	// / </summary>
	CH_Shop_Idle_02,
	// / <summary>
	// / 부끄
	// / </summary>
	CH_Shop_Idle_03,
	// / <summary>
	// / 슬라이딩
	// / </summary>
	CH_CO_Slip_00
}

/// <summary>
/// No member has the value 0, so default(eCharacterFaceType), including an unassigned field, is a
/// number with no name here and Enum.IsDefined reports false for it.
/// </summary>
public enum eCharacterFaceType
{
	MULTIPLE = 2,
	BOSS = 3,
}

/// ================================================
//  CharacterAnimController 관련 
/// ================================================
public enum eCharacterAnimParams
{
	// 캐릭터 착지 상태
	Ground,
	// 캐릭터 이동 상태
	MoveState,
	// 캐릭터 방향
	Direction,
	// 캐릭터 죽음 타입
	DieType,
	// 캐릭터 출현 방향
	RunIdleType,
	// 캐릭터 점프 타입
	JumpType,
	// 캐릭터 Run 타입
	RunType,
	// 마스크 상태
	MaskState,
	// 캐릭터 시작 트리거
	StateTrigger,
	// 캐릭터 애니메이션 스피드
	AnimSpeed,
	/// <summary>
	/// The parameters run from Ground = 0 to ThemeType = 19 with no count member; GiantRunType is
	/// 10.
	/// </summary>
	GiantRunType,
	SpecialIdleType,
	BossType,
	GiantAttackType,
	GiantStepType,
	SlipRollType,
	SkillIdleType,
	CharacterType,
	CharSkillType,
	ThemeType,
}

// 파츠별 MaterialEnum
public enum eFaceMtlType
{
	// 눈
	EYE,
	// 입
	MOUTH,
	/// <summary>
	/// MAX is 2, the number of material slots. EYE is 0 here but 1 in eFaceCategory below, where
	/// FACE takes 0, so the two enums do not convert by integer cast.
	/// </summary>
	MAX
}

// 캐릭터 파츠 타입
public enum eFaceCategory
{
	// 얼굴
	FACE,
	// 눈
	EYE,
	// 입
	MOUTH
}

/// <summary>
/// None is 0 and is therefore the default value; FrontSide through TopSide are 1 to 4, and each
/// trailing note pairs the side with the direction the hit comes from.
/// </summary>
public enum eHitSideType
{
	None,
	FrontSide,		// From Top Side
	LeftSide,		// From Right Side
	RightSide,		// From Left Side
	TopSide,		// From FrontSide
}

/// <summary>
/// eRollNone is 0, the default; the turbo rolls 3 and 4 follow the plain rolls 1 and 2.
/// </summary>
public enum eRollStateType
{
	// 정지 상태
	eRollNone,
	// 왼쪽 Roll
	eRollLeft,
	// 오른쪽 Roll
	eRollRight,
	// 왼쪽 Roll 터보
	eRollLeftTurbo,
	// 오른쪽 Roll 터보
	eRollRightTurbo,
}

public enum eFXNodeKey
{
	None,
	D_Front,
	D_Left,
	D_Right,
	D_Bottom,
	D_Magnet,
	D_Tail,
	D_Shield,
	D_Muliti_Left,
	D_Muliti_Right,
	Bip001,		// 캐릭터에만 붙인다. (꼬리일 경우 예외)
	D_LHand,
	D_RHand,
	D_Center,
	Prop_200013,	// 빗자루. - 목에 걸림. - --;;
	/// <summary>
	/// Max is 15 and counts None along with the fourteen nodes, so an array sized by it keeps index
	/// 0 for None.
	/// </summary>
	Max
}

public enum eObstacleAnimationState
{
	Idle,
	clash
}

/// <summary>
/// Low and High are fixed at 100 and 200; with no 0 member, the default value is unnamed.
/// </summary>
public enum eShaderLOD
{
	Low = 100,
	High = 200
}

/// <summary>
/// eComboNone is 0 and the default; the NPC, obstacle and thrill combos are 1 to 3.
/// </summary>
public enum eComboType
{
	eComboNone = 0,		// None
	eComboNPC,
	eComboObstacle,
	eComboThrill,
}

public enum eRunType
{
	Normal,
	Fever,
	SkillRun
}

/// <summary>
/// Values are grouped in blocks of ten with unused gaps: after TURN_RIGHT (6) the next value is
/// NARROW_AVOID = 11, so 7 to 10 are unassigned. The explicit value at the start of each block
/// keeps that block's numbers fixed when members are added in another block.
/// </summary>
public enum eGameEndCondition
{
	SCORE,
	DISTANCE,
	JUMP,
	SLIDING,
	LINE_CHANGE,
	TURN_LEFT,
	TURN_RIGHT,

	/// <summary>
	/// THEME, MAX_COMBO and COMBO continue from here as 12, 13 and 14, which keeps the explicit
	/// PLAY_TIME = 15 in line with the implicit run.
	/// </summary>
	NARROW_AVOID = 11,
	THEME,
	MAX_COMBO,
	COMBO,

	PLAY_TIME = 15,

	/// <summary>
	/// BOSS_SUCCESS starts at 21, leaving 16 to 20 unused; BOSS_FAIL and BOSS_ATTACK become 22 and
	/// 23.
	/// </summary>
	BOSS_SUCCESS = 21,
	BOSS_FAIL,
	BOSS_ATTACK,

	/// <summary>
	/// The explicit 24 matches what the implicit count would give after BOSS_ATTACK (23); the run
	/// continues to CAPSULE_GOLD = 33.
	/// </summary>
	SUPER_JUMP = 24,
	SPEED_PADDLE,
	JOIN_BONUS_STAGE,
	DEATH_COLLISION,
	DEATH_DROP,
	PASS_BLOCK_INVICIBLE,
	RESURRECTION,
	CAPSULE,
	CAPSULE_RAINBOW,
	CAPSULE_GOLD,

	/// <summary>
	/// The item-use block runs from 41 to USE_SIDE_SPRING = 49, leaving 34 to 40 unused.
	/// </summary>
	USE_STARTDASH = 41,
	USE_FEVER,
	USE_SHIELD,
	USE_GIANT,
	USE_MAGNETIC,
	USE_DOUBLE_CHERRY,
	USE_SKILL,
	USE_TRAP,
	USE_SIDE_SPRING,

	/// <summary>
	/// Runs from 51 to CHERRY_DOUBLE = 59, leaving 50 unused.
	/// </summary>
	CHERRY = 51,
	CHERRY_FEVER,
	CHERRY_GIANT,
	CHERRY_MAGNETIC,
	CHERRY_TILE,
	CHERRY_SLIDING,
	CHERRY_SKILL,
	CHERRY_SHILED,
	CHERRY_DOUBLE,

	/// <summary>
	/// Runs from 61 to BLUEBERRY_CAKE = 67.
	/// </summary>
	BLUEBERRY = 61,
	BLUEBERRY_SKILL,
	BLUEBERRY_SHIELD,
	BLUEBERRY_MAGNETIC,
	BLUEBERRY_GIANT,
	BLUEBERRY_FEVER,
	BLUEBERRY_CAKE,

	/// <summary>
	/// Runs from 71 to TOUCH_NPC_SKILL = 74.
	/// </summary>
	TOUCH_NPC = 71,
	TOUCH_NPC_FEVER,
	TOUCH_NPC_GIANT,
	TOUCH_NPC_SKILL,

	/// <summary>
	/// Runs from 81 to DESTROY_BLOCK_SHIELD = 86.
	/// </summary>
	DESTROY_BLOCK = 81,
	DESTROY_DESTRUCT_BLOCK,
	DESTROY_NORMAL_BLOCK,
	DESTROY_BLOCK_GIANT,
	DESTROY_BLOCK_FEVER,
	DESTROY_BLOCK_SHIELD,

	/// <summary>
	/// Runs from 91 to DISTANCE_FEVER = 95.
	/// </summary>
	DISTANCE_SKILL = 91,
	DISTANCE_SHIELD,
	DISTANCE_MAGNETIC,
	DISTANCE_GIANT,
	DISTANCE_FEVER,

	/// <summary>
	/// Runs from 101 to TIME_TRAP = 106.
	/// </summary>
	TIME_SKILL = 101,
	TIME_SHIELD,
	TIME_MAGNETIC,
	TIME_GIANT,
	TIME_FEVER,
	TIME_TRAP,

	/// <summary>
	/// COIN is 111 and the block runs to COIN_ONLY_OBJECT = 119, with TREAD_LEAF (116) and
	/// OBJECT_CLASH (118) numbered inside it by position.
	/// </summary>
	COIN = 111,
	COIN_INGAME,
	COIN_SKILL,
	COIN_SHIELD,
	COIN_RAINBOW,
	TREAD_LEAF,
	COIN_NO_DISTANCE,
	OBJECT_CLASH,
	COIN_ONLY_OBJECT,

	/// <summary>
	/// MAX is 120, one past the last condition; because of the gaps it is not the number of
	/// conditions, so it works as an upper bound but not as a count.
	/// </summary>
	MAX,
};


public enum eLineType
{
	/// <summary>
	/// None is -1 so that Left, Center and Right take 0, 1 and 2 and can index a three-lane array
	/// directly, with Max = 3 as the lane count. default(eLineType) is Left, not None, so an
	/// unassigned field reads as the left lane.
	/// </summary>
	None = -1,
	Left,
	Center,
	Right,

	Max
}

/// ================================================
//  Multiple 캐릭터와 Grand산토끼의 FaceMaterial 처리 방식은 다르다.
//  몬스터 전용으로 이넘을 쓰면된다.
/// ================================================
public enum eMultipleAnimState
{
	Idle,		// 고정
	Die,		// 고정
	Scare,		// 고정
	Attack,		// 고정
	Run,		// 고정 <- IdleType,
	Look,		// 고정
	FastRun,	// 고정
	Turn,
	/// <summary>
	/// Idle through Turn are 0 to 7; Cheer0 jumps to 10, leaving 8 and 9 unused, so Max is 13 and
	/// is not the number of states.
	/// </summary>
	Cheer0 = 10,	// 축하0
	Cheer1,		// 축하1
	Cheer2,		// 축하2
	Max,
}

/// <summary>
/// Members run from MoveType = 0 to StateTrigger = 7, with no count member.
/// </summary>
public enum eMultipleAnimParam
{
	// 이동 형태
	MoveType,

	// 디테일 형태
	DetailType,
	// 가만히
	IdleType,
	// 경계
	ScareType,
	// Idle Play State
	AnimState,
	// Run Play State
	RunState,
	// Run State
	RunType,
	StateTrigger,
}

public enum eMultipleDieType
{
	Die_00,
	Die_01,
	Die_02,
	Die_03,

	/// <summary>
	/// Max is 4, the number of death variants from Die_00 to Die_03.
	/// </summary>
	Max,
}

/// <summary>
/// Run_01 has the value 0, so each member's number is one less than the digits in its name.
/// </summary>
public enum eMultipleRunState
{
	Run_01,
	Run_02,
	Run_03,
}

/// <summary>
/// Cheer0 is 2 in this enum but 10 in eMultipleAnimState, so a move type must be mapped to an
/// animation state by name or switch; Max is 6, the number of move types.
/// </summary>
public enum eMultipleMoveType
{
	Run,
	Idle,
	Cheer0,
	Cheer1,
	Cheer2,
	Tutorial,
	Max
}

/// <summary>
/// The first five names share values with eFXNodeKey (None 0 to D_Bottom 4), but D_Tail is 5 here
/// and 6 there and Max is 6, so keys cross between the two enums by name, not by number.
/// </summary>
public enum eMultipleFXNodeKey
{
	None,
	D_Front,
	D_Left,
	D_Right,
	D_Bottom,
	D_Tail,
	Max
}

/// <summary>
/// Keys are numbered by position from NP_MO_Common_00 = 0 to NP_MO_Die_01 = 16, with no count
/// member.
/// </summary>
public enum eMultipleFaceKey
{
	NP_MO_Common_00,
	NP_MO_Idle_00,
	NP_MO_Idle_01,
	NP_MO_Idle_02,
	NP_MO_Run_00,
	NP_MO_Run_01,
	NP_MO_Escape_00,
	NP_MO_Escape_01,
	NP_MO_Scare_00,
	NP_MO_Scratch_00,
	NP_MO_Sit_00,
	NP_MO_Sit_01,
	NP_MO_Wayside_00,
	NP_MO_Wayside_01,
	NP_MO_Wayside_02,
	NP_MO_Die_00,
	NP_MO_Die_01,
}

/// <summary>
/// Normal is 0 and the default boss type.
/// </summary>
public enum eBossType
{
	Normal,			// 일반
	Start,			// 시작
	Success,		// 성공
}

/// <summary>
/// The first boss group occupies 0 to 10. The second starts at NP_BO_SA_B_Appear_00 = 11 and ends
/// at NP_BO_SA_B_Victory_00 = 20, so adding a key to the first group shifts every key of the
/// second.
/// </summary>
public enum eBossFaceKey
{
	NP_BO_Sally_Idle_00, // BOSS_A
	NP_BO_Sally_Idle_01,
	NP_BO_Sally_Idle_02,
	NP_BO_Sally_Appear_00,
	NP_BO_Sally_Attack_00,
	NP_BO_Sally_Attack_01,
	NP_BO_Sally_Die_00,
	NP_BO_Sally_Fail_00,
	NP_BO_Sally_Move_L_00,
	NP_BO_Sally_Move_R_00,
	NP_BO_Sally_Victory_00,

	NP_BO_SA_B_Appear_00, //BOSS_B
	NP_BO_SA_B_Idle_00, //BOSS_B
	NP_BO_SA_B_Attack_00, //BOSS_B
	NP_BO_SA_B_Damage_00, //BOSS_B
	NP_BO_SA_B_Die_00, //BOSS_B
	NP_BO_SA_B_Fail_00, //BOSS_B
	NP_BO_SA_B_Move_00, //BOSS_B
	NP_BO_SA_B_SpecialAttack_00, //BOSS_B
	NP_BO_SA_B_Victory_00, //BOSS_B
}

public enum eSoundBGM
{
	NONE,

	bgm_end_jingle,
	bgm_game_1,
	bgm_game_background_1,
	bgm_loading,
	bgm_ui,

	bgm_bossbattle_1,
	bgm_minigame_giant_background_1,

	bgm_game_background_2,
	bgm_ui_result,
	bgm_game_2,
	bgm_game_3,
	bgm_game_4,
	bgm_game_5,
	bgm_game_6,
	bgm_ui_theme,
	game_end_jingle_hp,
	bgm_stage,

	/// <summary>
	/// Max is 18 and counts NONE together with the seventeen tracks, so an array sized by it has
	/// slot 0 for NONE.
	/// </summary>
	Max,
}

public enum eSoundEffectBossBattle
{
	/// <summary>
	/// NONE is -1 so that the first real sound takes 0, which makes Max equal to 52, exactly the
	/// number of effects. default(eSoundEffectBossBattle) is Bossbattle_A_boss_appear, not NONE.
	/// </summary>
	NONE = -1,

	Bossbattle_A_boss_appear,
	Bossbattle_A_boss_attack1,
	Bossbattle_A_boss_damage,
	Bossbattle_A_boss_bomb,
	Bossbattle_A_boss_die,
	Bossbattle_A_boss_end,
	Bossbattle_A_boss_talk,
	Bossbattle_A_boss_talk_fail,
	Bossbattle_A_obs2_idle1,
	Bossbattle_A_obs2_idle2,
	Bossbattle_A_obs_appear,
	Bossbattle_A_alarm,
	Bossbattle_B_hit,
	Bossbattle_B_laser,
	Bossbattle_B_swing,
	Bossbattle_B_fire,
	Bossbattle_B_spider,
	Bossbattle_A_5sec_3,
	Bossbattle_A_missile_get,
	vo_bossdefeat,
	vo_bosstime,
	vo_stageclear,
	Bossbattle_A_missile,
	Bossbattle_A_obs_eggroll,
	Bossbattle_A_obs_eggroll_2,
	Bossbattle_A_boss_attack2,
	Bossbattle_A_footmon,
	Bossbattle_A_3mon,
	boss_A_ani1_start,
	boss_A_ani2_start,
	boss_A_ani3_start,
	boss_A_ani1_end,
	boss_A_ani2_end,
	Bossbattle_A_obs2_idle3,
	Bossbattle_A_obs2_idle4,

	boss_B_sallyattack,
	boss_B_ani1_start,
	boss_B_obs_01,
	boss_B_obs_02,
	boss_B_obs_03,
	boss_B_ani1_end,
	boss_B_sally_hit,
	boss_B_sally_end2,

	boss_C_ani1_start,
	boss_C_ani1_end,
	Bossbattle_C_sawwheel,
	Bossbattle_C_saw,
	Bossbattle_C_redbomb,

	Bossbattle_D_Obs_fire,

	Bossbattle_sally_win,
	Bossbattle_forest_acorn,
	boss_C_ani1_timeup,

	Max
}

/// <summary>
/// NONE is 0 and the default; categories run to BossBattle = 9.
/// </summary>
public enum eSoundCategory
{
	NONE,
	BGM,
	Effect_Item,
	Effect_Obstacle,
	Effect_Obstacle_Move,
	Character,
	Effect_Minigame,
	RoadFootstep,
	UI,
	BossBattle,
}

/// <summary>
/// Low and High are 1 and 2, not eShaderLOD's 100 and 200; with no 0 member, an unassigned value is
/// unnamed.
/// </summary>
public enum eShaderQuality
{
	Low = 1,
	High = 2
}

/// <summary>
/// Each constant pairs a numeric screen or pop-up ID with a prefab path through UIPrefabPath. The
/// path is metadata on the enum field, readable only through reflection on that field, not from the
/// integer value. No member is 0, so default(UIComponents) names no prefab.
/// </summary>
public enum UIComponents
{
	[UIPrefabPath("99_Common/Prefabs/TopStateUI")]
	MENU_UI_COMMON_TOP_STATE = 1,
	[UIPrefabPath("99_Common/Prefabs/TopStateUI_Stage")]
	MENU_UI_COMMON_TOP_STATE_STAGE = 2,

	/// <summary>
	/// Full screens take a hundred per section, from 101 for the lobby to 501 for stages; pop-ups
	/// begin at 1001.
	/// </summary>
	[UIPrefabPath("01_Lobby/Prefabs/LobbyUI")]
	MENU_UI_LOBBY = 101,
	[UIPrefabPath("01_Lobby/Prefabs/Lobby_GlobalController")]
	MENU_UI_LOBBY_GLOBAL_CONTROL = 102,

	[UIPrefabPath("02_Theme/Prefabs/ThemeUI")]
	MENU_UI_THEME = 201,

	[UIPrefabPath("03_Character/Prefabs/CharacterUI")]
	MENU_UI_CHARACTER = 301,

	[UIPrefabPath("04_Gacha/Prefabs/GachaUI")]
	MENU_UI_GACHA = 401,

	[UIPrefabPath("05_Stage/Prefabs/StageUI")]
	MENU_UI_STAGE = 501,

	// Pop
	[UIPrefabPath("00_Main/Prefabs/IntroPop")]
	MENU_INTRO_POP = 1001,

	// 01
	[UIPrefabPath("01_Lobby_Pops/Prefabs/EpisodeMissionPop")]
	MENU_EPISODE_MISSION_POP = 1051,
	/// <summary>
	/// Lobby pop-ups run in sequence from 1051 to 1068, and all their paths sit under
	/// 01_Lobby_Pops.
	/// </summary>
	[UIPrefabPath("01_Lobby_Pops/Prefabs/RankingPop")]
	MENU_RANKING_POP = 1052,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/UpgradePop")]
	MENU_UPGRADE_POP = 1053,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/GiftPointPop")]
	MENU_GIFTPOINT_POP = 1054,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/MessagePop")]
	MENU_MESSAGE_POP = 1055,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/QuestPop")]
	MENU_QUEST_POP = 1056,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/ChallengePop")]
	MENU_CHALLENGE_POP = 1057,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/DailyMissionsPop")]
	MENU_DAILY_MISSION_POP = 1058,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/SettingPop")]
	MENU_SETTING_POP = 1059,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/SettingLanguagePop")]
	MENU_SETTING_LANGUAGE_POP = 1060,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/SettingPurchaseInfoPop")]
	MENU_SETTING_PUCHASEINFO_POP = 1061,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/MyProfilePop")]
	MENU_MYPROFILE_POP = 1062,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/MyProfileInfoPop")]
	MENU_MYPROFILE_INFO_POP = 1063,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/BadgeInfoPop")]
	MENU_BADGEINFO_POP = 1064,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/BadgeGradeUpPop")]
	MENU_BADGE_GRADEUP_POP = 1065,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/RankingFriendInfoPop")]
	MENU_RANKING_FRIEND_INFO_POP = 1066,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/RankingRewardInfoPop")]
	MENU_RANKING_REWARD_INFO_POP = 1067,
	[UIPrefabPath("01_Lobby_Pops/Prefabs/RankingResultPop")]
	MENU_RANKING_RESULT_POP = 1068,
	// 02
	[UIPrefabPath("02_Theme/Prefabs/ThemeSelectPop")]
	MENU_THEME_SELECT_POP = 1101,

	// 03
	[UIPrefabPath("03_Character/Prefabs/CharacterPop")]
	MENU_CHARACTER_POP = 1151,
	/// <summary>
	/// Character pop-ups continue from 1151 to 1157.
	/// </summary>
	[UIPrefabPath("03_Character/Prefabs/CharacterInfoPop")]
	MENU_CHARACTER_INFO_POP = 1152,
	[UIPrefabPath("03_Character/Prefabs/CharacterSkillOpenPop")]
	MENU_CHARACTER_SKILL_OPEN_POP = 1153,
	[UIPrefabPath("03_Character/Prefabs/CharacterLevelUpPop")]
	MENU_CHARACTER_LEVELUP_POP = 1154,
	[UIPrefabPath("03_Character/Prefabs/CharacterEnhancePop")]
	MENU_CHARACTER_ENHANCE_POP = 1155,
	[UIPrefabPath("03_Character/Prefabs/CharacterHelpPop")]
	MENU_CHARACTER_HELP_POP = 1156,
	[UIPrefabPath("03_Character/Prefabs/CharacterSetPop")]
	MENU_CHARACTER_SET_POP = 1157,

	// 04
	[UIPrefabPath("04_Gacha/Prefabs/GachaResultPop")]
	MENU_GACHA_RESULT_POP = 1201,
	/// <summary>
	/// Gacha pop-ups take 1201 to 1203.
	/// </summary>
	[UIPrefabPath("04_Gacha/Prefabs/GachaListPop")]
	MENU_GACHA_LIST_POP = 1202,
	[UIPrefabPath("04_Gacha/Prefabs/GachaMaterialResultPop")]
	MENU_GACHA_MATERIAL_RESULT_POP = 1203,

	// 05
	[UIPrefabPath("05_Stage/Prefabs/StageModeSelectPop")]
	MENU_ST_MODE_SELECT_POP = 1251,
	/// <summary>
	/// Stage pop-ups take 1251 to 1255.
	/// </summary>
	[UIPrefabPath("05_Stage/Prefabs/StageReadyPop")]
	MENU_ST_READY_POP = 1252,
	[UIPrefabPath("05_Stage/Prefabs/StageOpenPop")]
	MENU_ST_OPEN_POP = 1253,
	[UIPrefabPath("05_Stage/Prefabs/StageClearPop")]
	MENU_ST_CLEAR_POP = 1254,
	[UIPrefabPath("05_Stage/Prefabs/StageClearRewardPop")]
	MENU_ST_CLEAR_REWARD_POP = 1255,

	// 09 PartyTime
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimePop")]
	MENU_PT_POP = 1801,
	/// <summary>
	/// Party time pop-ups take 1801 to 1808.
	/// </summary>
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeHelperListPop")]
	MENU_PT_HELPERLIST_POP = 1802,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeRequestPop")]
	MENU_PT_REQUEST_POP = 1803,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeRewardPop")]
	MENU_PT_REWARD_POP = 1804,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeReadyPop")]
	MENU_PT_READY_POP = 1805,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeOpenPop")]
	MENU_PT_OPEN_POP = 1806,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeRechargePop")]
	MENU_PT_RECHARGE_POP = 1807,
	[UIPrefabPath("09_PartyTime/Prefabs/PartyTimeResetMyPartyPop")]
	MENU_PT_RESET_MYPARTY_POP = 1808,

	// 10 Event
	[UIPrefabPath("10_Event/Prefabs/AttendacnceRewardPop")]
	MENU_EVENT_ATTENDANCE_REWARD_POP = 1851,
	/// <summary>
	/// This path ends in RankingResultPop like MENU_RANKING_RESULT_POP but lies under 10_Event, so
	/// the two IDs name different prefabs.
	/// </summary>
	[UIPrefabPath("10_Event/Prefabs/RankingResultPop")]
	MENU_EVENT_RANKING_RESULT_POP = 1852,
	[UIPrefabPath("10_Event/Prefabs/BeginnerInfoPop")]
	MENU_EVENT_BEGINNER_INFO_POP = 1853,
	[UIPrefabPath("10_Event/Prefabs/BeginnerNoticsPop")]
	MENU_EVENT_BEGINNER_NOTICS_POP = 1854,
	[UIPrefabPath("10_Event/Prefabs/NormalGachaCouponPop")]
	MENU_EVENT_NORMAL_GACHA_COUPON_POP = 1855,
	[UIPrefabPath("10_Event/Prefabs/PremiumGachaCouponPop")]
	MENU_EVENT_PREMIUM_GACHA_COUPON_POP = 1856,
	[UIPrefabPath("10_Event/Prefabs/SpecialHeartShopPop")]
	MENU_EVENT_SPECIAL_HEART_SHOP_POP = 1857,
	[UIPrefabPath("10_Event/Prefabs/SpecialKeyShopPop")]
	MENU_EVENT_SPECIAL_KEY_SHOP_POP = 1858,

	// 99 Common
	[UIPrefabPath("99_Common/Prefabs/CommonCharacterSelectPop")]
	MENU_CM_CHARACTER_SELECT_POP = 1901,
	/// <summary>
	/// Common pop-ups run from 1901 to 1920.
	/// </summary>
	[UIPrefabPath("99_Common/Prefabs/CommonGetInfoPop")]
	MENU_CM_GET_INFO_POP = 1902,
	[UIPrefabPath("99_Common/Prefabs/CommonInventoryPop")]
	MENU_CM_INVENTORY_POP = 1903,
	[UIPrefabPath("99_Common/Prefabs/CommonInventorySellPop")]
	MENU_CM_INVENTORY_SELL_POP = 1904,
	[UIPrefabPath("99_Common/Prefabs/CommonPop")]
	MENU_CM_POP = 1905,
	[UIPrefabPath("99_Common/Prefabs/CommonSendHeartPop")]
	MENU_CM_SEND_HEART_POP = 1906,
	[UIPrefabPath("99_Common/Prefabs/CommonReadyPop")]
	MENU_CM_READY_POP = 1907,
	[UIPrefabPath("99_Common/Prefabs/CommonRetryPop")]
	MENU_CM_RETRY_POP = 1908,
	[UIPrefabPath("99_Common/Prefabs/CommonShopPop")]
	MENU_CM_SHOP_POP = 1909,
	[UIPrefabPath("99_Common/Prefabs/CommonThemeOpenPop")]
	MENU_CM_THEME_OPEN_POP = 1910,
	[UIPrefabPath("99_Common/Prefabs/CommonRewardTrophyPop")]
	MENU_CM_REWARD_TROPHY_POP = 1911,
	[UIPrefabPath("99_Common/Prefabs/CommonToast")]
	MENU_CM_TOAST = 1912,
	[UIPrefabPath("99_Common/Prefabs/CommonOpenSlotPop")]
	MENU_CM_OPEN_SLOT_POP = 1913,
	[UIPrefabPath("99_Common/Prefabs/CommonCapsuleOpenPop")]
	MENU_CM_OPEN_CAPSULE_POP = 1914,
	[UIPrefabPath("99_Common/Prefabs/CommonEventBlockPop")]
	MENU_CM_EVENT_BLOCK_POP = 1915,
	[UIPrefabPath("99_Common/Prefabs/CommonHeartRequestPop")]
	MENU_CM_HEART_REQUEST_POP = 1916,
	[UIPrefabPath("99_Common/Prefabs/CommonRewardsPop")]
	MENU_CM_REWARDS_POP = 1917,
	[UIPrefabPath("99_Common/Prefabs/CommonNoticsTextPop")]
	MENU_CM_NOTICS_TEXT_POP = 1918,
	[UIPrefabPath("99_Common/Prefabs/CommonNoticsImagePop")]
	MENU_CM_NOTICS_IMAGE_POP = 1919,
	[UIPrefabPath("99_Common/Prefabs/CommonReviewPop")]
	MENU_CM_REVIEW_POP = 1920,

	// LOADING
	[UIPrefabPath("99_Common/Prefabs/CommonLoading")]
	MENU_LOADING_COMMON = 1951,
	/// <summary>
	/// Loading screens take 1951 to 1956, and in-game UI carries straight on from 1957 to 1971
	/// without a gap.
	/// </summary>
	[UIPrefabPath("99_Common/Prefabs/InGameLoading")]
	MENU_LOADING_INGAME = 1952,
	[UIPrefabPath("99_Common/Prefabs/InGameToLobbyLoading")]
	MENU_LOADING_INGAME_TO_LOBBY = 1953,
	[UIPrefabPath("99_Common/Prefabs/LobbyLoading")]
	MENU_LOADING_LOBBY = 1954,
	[UIPrefabPath("99_Common/Prefabs/MenuLoading")]
	MENU_LOADING_MENU = 1955,
	[UIPrefabPath("99_Common/Prefabs/CutSceneLoading")]
	MENU_LOADING_CUT_SCENE = 1956,

	// 인게임
	[UIPrefabPath("00_Main/Prefabs/IngameUI")]
	INGAME_MAIN = 1957,
	[UIPrefabPath("03_Pause/Prefabs/IUPausePop")]
	INGAME_PAUSE = 1958,
	[UIPrefabPath("04_Continue/Prefabs/IUContinuePop")]
	INGAME_CONTINUE_POP = 1959,
	[UIPrefabPath("08_Relay/Prefabs/IURelayReadyPop")]
	INGAME_RELAY_READY_POP = 1960,
	[UIPrefabPath("04_Continue/Prefabs/IUCountPop")]
	INGAME_COUNT_POP = 1961,
	[UIPrefabPath("06_Result/Prefabs/IUResultPop")]
	INGAME_RESULT = 1962,
	[UIPrefabPath("06_Result/Prefabs/IUResultRankUpPop")]
	INGAME_RANK_UP = 1963,
	[UIPrefabPath("06_Result/Prefabs/IUResultLevelUpPop")]
	INGAME_LEVEL_UP = 1964,
	[UIPrefabPath("06_Result/Prefabs/IUResultCapsule")]
	INGAME_CAPSULE = 1965,
	[UIPrefabPath("06_Result/Prefabs/IUResultBeginnerEnd")]
	INGAME_BEGINNER_END = 1966,
	[UIPrefabPath("06_Result/Prefabs/IUResultOpenCharacter")]
	INGAME_OPEN_CHARACTER = 1967,
	[UIPrefabPath("06_Result/Prefabs/IUResultOpenTreasure")]
	INGAME_OPEN_TREASURE = 1968,
	[UIPrefabPath("07_PartyTime/Prefabs/IUPartyTimeResultPop")]
	INGAME_RESULT_PARTYTIME = 1969,
	[UIPrefabPath("09_Stage/Prefabs/IUStageResultPop")]
	INGAME_RESULT_STAGE = 1970,
	[UIPrefabPath("09_Stage/Prefabs/IUStageTrophyRewardPop")]
	INGAME_TROPHY_REWARD_STAGE = 1971,

	// 보스
	[UIPrefabPath("02_Boss/Prefabs/IUBoss_Appear_selly")]
	INGAME_BOSS_APPEAR = 2101,
	/// <summary>
	/// The boss, effect and tutorial groups start at round values 2101, 2201 and 2301.
	/// </summary>
	[UIPrefabPath("02_Boss/Prefabs/IUBoss_Result")]
	INGAME_BOSS_RESULT = 2102,

	// Effect
	[UIPrefabPath("98_Effect/Prefabs/PaperEffect")]
	INGAME_EFFECT_PAPER = 2201,

	// 공통
	[UIPrefabPath("99_Common/Prefabs/IUTutorialPop")]
	INGAME_COMMON_TUTORIAL = 2301,
	[UIPrefabPath("99_Common/Prefabs/IUTutorialSwipePop")]
	INGAME_COMMON_TUTORIAL_IMAGE_SWIPE = 2302,
	[UIPrefabPath("99_Common/Prefabs/IUTutorialSallyPop")]
	INGAME_COMMON_TUTORIAL_IMAGE_SALLY = 2303,
	[UIPrefabPath("99_Common/Prefabs/IUToastPop")]
	INGAME_COMMON_TOAST_POP = 2304,

	// SpecialEvent
	[UIPrefabPath("01_cherry/Prefabs/SpecialChallengePopCherry")]
	SPECIAL_EVENT_CHALLENGE_CHERRY_POP = 3001,
	/// <summary>
	/// Special event pop-ups use 3001 and 3002, and the reward pop-up uses 3101; their paths start
	/// at the folders 01_cherry, 02_coin and 00_common.
	/// </summary>
	[UIPrefabPath("02_coin/Prefabs/SpecialChallengePopCoin")]
	SPECIAL_EVENT_CHALLENGE_COIN_POP = 3002,
	[UIPrefabPath("00_common/Prefabs/SpecialChallengeRewardPop")]
	SPECIAL_EVENT_CHALLENGE_REWARD_POP = 3101
}
