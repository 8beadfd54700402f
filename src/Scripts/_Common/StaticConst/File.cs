/*
 * Declares the game's shared constants as top-level enums, together with the Observer interface
 * and the OnColliderEvent delegate; there are no methods and no shared state. Most enums number
 * their members implicitly from 0, or from a NONE of -1, so a member's value depends on its
 * position. Others pin explicit codes (PayType, LRTicketType, LRUserEffectType,
 * LRStagemissionEpisode), or restart numbering at fixed block starts (LRQuestCategory,
 * LRTutorialType, MoveState, MapObjectTypeID). Inserting a member inside an implicitly numbered
 * run shifts every later value up to the next explicit one. Where a run ends just below such a
 * number, the inserted member creates a duplicate value.
 */
using UnityEngine;

#region LRTrophyUnlockCategory
/// <summary>
/// トロフィー解除条件のカテゴリ
/// </summary>
public enum LRTrophyUnlockCategory
{
	/// <summary>
	/// ステージ
	/// </summary>
	STAGE = 0,

	/// <summary>
	/// テーマ
	/// </summary>
	THEME,
};
#endregion

#region TrophyRewardType
/// <summary>
/// Members take 0 to 4 in declaration order, GAME_MONEY through RUBY_GACHA_TICKET, so reordering
/// them renumbers them.
/// </summary>
public enum LRRewardType
{
	GAME_MONEY = 0,
	HEART,
	RUBY,
	NORMAL_GACHA_TICKET,
	RUBY_GACHA_TICKET
};
#endregion

#region LRQuestMethod
public enum LRQuestMethod
{
	ACCUMULATE = 0,
	ONCE,
};
#endregion

#region LRQuestType
public enum LRQuestType
{
	DAILY = 0,
	WEEKLY,
	CHALLENGE,
	HIDDEN
};
#endregion

#region LRQuestCategory
/// <summary>
/// Members before EXP are numbered implicitly from 0 to 49, ending with LEVEL_UP_ACCOUNT at 49,
/// just below the explicit EXP = 50. A member inserted anywhere in that run pushes LEVEL_UP_ACCOUNT
/// to 50, and C# silently lets it share that value with EXP.
/// </summary>
public enum LRQuestCategory
{
	TUTORIAL_BASIC = 0,
	TUTORIAL_NPC,
	TUTORIAL_BOSS,
	TUTORIAL_ACTIVE,
	TUTORIAL_MISSION,
	TUTORIAL_TROPHY,
	TUTORIAL_DAILY,
	TUTORIAL_CHALLENGE,
	TUTORIAL_BADGE,
	TUTORIAL_STAGE,
	TUTORIAL_PARTY,
	TUTORIAL,
	TUTORIAL_BEGINNER,

	BADGE_LEVEL,
	BADGE_REWARD_COUNT,
	RELAY01_OPEN,
	RELAY02_OPEN,
	DAILY_QUEST_COMPLETE,
	CHALLENGE_QUEST_COMPLETE,
	LOGIN,
	INVITE_FRIEND_COUNT,
	MATERIAL_COUNT,
	RANKING_UP,
	CONNECT_DAY,
	LEVEL_UP_DISTANCE_POINT,
	LEVEL_UP_CHERRY_BONUS,
	LEVEL_UP_HP_BONUS,
	GACHA_COUNT,
	CHARACTER_COUNT,
	CHARACTER_COUNT_CONY,
	CHARACTER_COUNT_BROWN,
	CHARACTER_COUNT_JESSICA,
	CHARACTER_COUNT_LEONARD,
	CHARACTER_SKILLUP_MAX,
	CHARACTER_LEVEL_UP,
	CHARACTER_LEVEL_MAX,
	CHARACTER_LEVEL,
	CHARACTER_SKILLUP,
	CHARACTER_LEVEL5_COUNT,
	CHARACTER_LEVEL10_COUNT,
	CHARACTER_LEVEL15_COUNT,
	CHARACTER_SKILLUP2_COUNT,
	CHARACTER_SKILLUP3_COUNT,
	CHARACTER_SKILLUP4_COUNT,
	CHARACTER_SKILLUP5_COUNT,
	GAME_MONEY_USE,
	HEART_USE_COUNT,
	HEART_SEND_COUNT,
	GIFTPOINT_GET_COUNT,
	LEVEL_UP_ACCOUNT,
	EXP = 50,//Rank Upしたら減らない項目はIndexと同じにする
	SCORE = 51,//Rank Upしたら減らない項目はIndexと同じにする
	CAPSULE_BOX_COUNT = 52,//Rank Upしたら減らない項目はIndexと同じにする
	GAME_MONEY_COUNT = 53,
	JUMP_COUNT = 54,
	SLIDING_COUNT = 55,
	DESTROY_BLOCK_COUNT = 56,
	REVIVAL_COUNT = 57,
	CHANGE_LINE_COUNT = 58,
	NARROW_AVOID_COUNT = 59,
	SUPER_JUMP_COUNT = 60,
	SPEED_PADDLE_COUNT = 61,
	JOIN_BONUS_STAGE_COUNT = 62,
	DEATH_COUNT = 63,
	DEATH_COLLISION_COUNT = 64,
	DEATH_DROP_COUNT = 65,
	TOTAL_COMBO_COUNT = 66,
	BOSS_SUCCESS_COUNT = 67,
	BOSS_FAIL_COUNT = 68,
	BOSS_COUNT = 69,
	BOSS_ATTACK_COUNT = 70,
	/// <summary>
	/// BOSS_SUCCESS_COUNT_THEME01 to 06 take 71 to 76, four places after BOSS_SUCCESS_COUNT at 67,
	/// because BOSS_FAIL_COUNT, BOSS_COUNT and BOSS_ATTACK_COUNT sit between them. The
	/// base-plus-theme-number pattern of the later blocks does not apply to this one.
	/// </summary>
	BOSS_SUCCESS_COUNT_THEME01 = 71,
	BOSS_SUCCESS_COUNT_THEME02 = 72,
	BOSS_SUCCESS_COUNT_THEME03 = 73,
	BOSS_SUCCESS_COUNT_THEME04 = 74,
	BOSS_SUCCESS_COUNT_THEME05 = 75,
	BOSS_SUCCESS_COUNT_THEME06 = 76,
	TOUCH_NPC_COUNT = 77,
	NPC_SUCCESS_COUNT = 78,
	/// <summary>
	/// From this block on, each per-theme or per-chapter block follows its base member directly, so
	/// a variant is the base plus its number: NPC_SUCCESS_COUNT 78 + 1 gives 79 here, and RUN_TIME
	/// 85 + 3 gives RUN_TIME_THEME03 at 88.
	/// </summary>
	NPC_SUCCESS_COUNT_THEME01 = 79,
	NPC_SUCCESS_COUNT_THEME02 = 80,
	NPC_SUCCESS_COUNT_THEME03 = 81,
	NPC_SUCCESS_COUNT_THEME04 = 82,
	NPC_SUCCESS_COUNT_THEME05 = 83,
	NPC_SUCCESS_COUNT_THEME06 = 84,
	RUN_TIME = 85,
	RUN_TIME_THEME01 = 86,
	RUN_TIME_THEME02 = 87,
	RUN_TIME_THEME03 = 88,
	RUN_TIME_THEME04 = 89,
	RUN_TIME_THEME05 = 90,
	RUN_TIME_THEME06 = 91,
	FRUIT_COUNT = 92,
	FRUIT_COUNT_THEME01 = 93,
	FRUIT_COUNT_THEME02 = 94,
	FRUIT_COUNT_THEME03 = 95,
	FRUIT_COUNT_THEME04 = 96,
	FRUIT_COUNT_THEME05 = 97,
	FRUIT_COUNT_THEME06 = 98,
	BLUEBERRY_COUNT = 99,//廃止
	BLUEBERRY_COUNT_THEME01 = 100,//廃止
	BLUEBERRY_COUNT_THEME02 = 101,//廃止
	BLUEBERRY_COUNT_THEME03 = 102,//廃止
	BLUEBERRY_COUNT_THEME04 = 103,//廃止
	BLUEBERRY_COUNT_THEME05 = 104,//廃止
	BLUEBERRY_COUNT_THEME06 = 105,//廃止
	BLUE_BERRY_CAKE_COUNT = 106,
	BLUE_BERRY_CAKE_COUNT_THEME01 = 107,
	BLUE_BERRY_CAKE_COUNT_THEME02 = 108,
	BLUE_BERRY_CAKE_COUNT_THEME03 = 109,
	BLUE_BERRY_CAKE_COUNT_THEME04 = 110,
	BLUE_BERRY_CAKE_COUNT_THEME05 = 111,
	BLUE_BERRY_CAKE_COUNT_THEME06 = 112,
	GAME_PLAY_COUNT = 113,
	GAME_PLAY_COUNT_THEME01 = 114,
	GAME_PLAY_COUNT_THEME02 = 115,
	GAME_PLAY_COUNT_THEME03 = 116,
	GAME_PLAY_COUNT_THEME04 = 117,
	GAME_PLAY_COUNT_THEME05 = 118,
	GAME_PLAY_COUNT_THEME06 = 119,
	MISSION_CLEAR = 120,
	MISSION_CLEAR_THEME01 = 121,
	MISSION_CLEAR_THEME02 = 122,
	MISSION_CLEAR_THEME03 = 123,
	MISSION_CLEAR_THEME04 = 124,
	MISSION_CLEAR_THEME05 = 125,
	MISSION_CLEAR_THEME06 = 126,
	STAGE_CLEAR_COUNT = 127,
	STAGE_CLEAR_COUNT_CHAPTER01 = 128,
	STAGE_CLEAR_COUNT_CHAPTER02 = 129,
	STAGE_CLEAR_COUNT_CHAPTER03 = 130,
	STAGE_CLEAR_COUNT_CHAPTER04 = 131,
	STAGE_CLEAR_COUNT_CHAPTER05 = 132,
	STAGE_CLEAR_COUNT_CHAPTER06 = 133,
	/// <summary>
	/// The first-clear chapter counters have no base member; 134 to 139 follow straight on from
	/// STAGE_CLEAR_COUNT_CHAPTER06 at 133.
	/// </summary>
	STAGE_CLEAR_FIRST_CHAPTER01 = 134,
	STAGE_CLEAR_FIRST_CHAPTER02 = 135,
	STAGE_CLEAR_FIRST_CHAPTER03 = 136,
	STAGE_CLEAR_FIRST_CHAPTER04 = 137,
	STAGE_CLEAR_FIRST_CHAPTER05 = 138,
	STAGE_CLEAR_FIRST_CHAPTER06 = 139,
	RUN_DISTANCE = 140,
	RUN_DISTANCE_THEME01 = 141,
	RUN_DISTANCE_THEME02 = 142,
	RUN_DISTANCE_THEME03 = 143,
	RUN_DISTANCE_THEME04 = 144,
	RUN_DISTANCE_THEME05 = 145,
	RUN_DISTANCE_THEME06 = 146,
	STARTDASH_USE_COUNT = 147,
	SHIELD_USE_COUNT = 148,
	FEVER_USE_COUNT = 149,
	GIANT_USE_COUNT = 150,
	/// <summary>
	/// THEME01_OPEN to THEME06_OPEN take 151 to 156, and CHAPTER01_OPEN to CHAPTER06_OPEN take 157
	/// to 162, with no base member before either run.
	/// </summary>
	THEME01_OPEN = 151,
	THEME02_OPEN = 152,
	THEME03_OPEN = 153,
	THEME04_OPEN = 154,
	THEME05_OPEN = 155,
	THEME06_OPEN = 156,
	CHAPTER01_OPEN = 157,
	CHAPTER02_OPEN = 158,
	CHAPTER03_OPEN = 159,
	CHAPTER04_OPEN = 160,
	CHAPTER05_OPEN = 161,
	CHAPTER06_OPEN = 162,
	TROPHY_COUNT = 163,
	TROPHY_COUNT_THEME01 = 164,
	TROPHY_COUNT_THEME02 = 165,
	TROPHY_COUNT_THEME03 = 166,
	TROPHY_COUNT_THEME04 = 167,
	TROPHY_COUNT_THEME05 = 168,
	TROPHY_COUNT_THEME06 = 169,
	PARTY_PLAY_COUNT = 170,
	PARTY_CLEAR = 171,
	PARTY_HELP = 172,
	PARTY_OPEN = 173,
	/// <summary>
	/// PARTY_JOIN_MINE at 174 is the highest value, so a member appended after it without a value
	/// would get 175.
	/// </summary>
	PARTY_JOIN_MINE = 174

};
#endregion
#region LRTutorialType
/// <summary>
/// NONE is -1 and no member has 0, so default(LRTutorialType) names no member. Each group starts at
/// a fixed number (1, 11, 21, 51, 61) and counts up implicitly from there, so
/// INGAME_TUTORIAL_REVIVE is 4.
/// </summary>
public enum LRTutorialType
{
	NONE = -1,
	/** インゲームチュートリアル */
	INGAME_TUTORIAL_INITIAL = 1,
	INGAME_TUTORIAL_ITEM_SALLY,
	INGAME_TUTORIAL_RECORD,
	INGAME_TUTORIAL_REVIVE,
	INGAME_TUTORIAL_STAGE,
	INGAME_TUTORIAL_PARTYTIME,

	/** インゲーム後のチュートリアル */
	INGAME_MENU_AFTER_INITIAL = 11,
	/// <summary>
	/// The after-game group has no REVIVE entry, so after RECORD it stops matching the in-game
	/// group plus 10: INGAME_TUTORIAL_STAGE is 5, but INGAME_MENU_AFTER_STAGE is 14.
	/// </summary>
	INGAME_MENU_AFTER_ITEM_SALLY,
	INGAME_MENU_AFTER_RECORD,
	INGAME_MENU_AFTER_STAGE,
	INGAME_MENU_AFTER_PARTYTIME,


	/**メニューチュートリアル */
	MENU_LOBBY_INITIAL = 21,
	MENU_LOBBY_INITIAL_READY,
	/// <summary>
	/// Value 23 is skipped. Counting on from 24, this group reaches MENU_COND_CHARACTER_NEW_SKILL
	/// at 50, one below INGAME_TILT_FIRST at 51, so any member added to the menu group collides
	/// with 51.
	/// </summary>
	MENU_LOBBY_GACHA_TICKET = 24,
	MENU_GACHA_PLAY,
	MENU_CHARACTER_NEW,
	MENU_LOBBY_SET_CHARACTER,
	MENU_LOBBY_BEGINNER_MODE,
	MENU_LOBBY_UNLOCK_EP_MISSION,
	MENU_READY_UNLOCK_EP_MISSION,
	MENU_COND_RANKING_POP,
	MENU_COND_THEME,
	MENU_COND_UPGRADE_POP,
	MENU_COND_INVENTORY_POP,
	MENU_COND_READY_OPEN_START_DASH,
	MENU_COND_READY_OPEN_MISSION,
	MENU_COND_CLEAR_EP_MISSION,
	MENU_COND_TROPHY_REWARD_POP,
	MENU_COND_OPEN_BOOSTERS,
	MENU_COND_END_BEGINNER,
	MENU_COND_STAGE_OPEN,
	MENU_COND_SPACE_OPEN,
	MENU_COND_SPACE_DESC,
	MENU_COND_PARTYTIME_OPEN,
	MENU_COND_PARTYTIME_MYPARTY,
	MENU_COND_PARTYTIME_FRIEND,
	MENU_COND_OPEN_SECOND_SLOT,
	MENU_COND_GACHA_SAME_CHARACTER,
	MENU_COND_FRIST_BADGE_REWARD,
	MENU_COND_CHARACTER_NEW_SKILL,

	/** チュートリアル番号 */
	INGAME_TILT_FIRST = 51,
	/// <summary>
	/// INGAME_ACTIVE_SKILL is 52 and the special-item entries run from 55 to 59, leaving 53 and 54
	/// unused.
	/// </summary>
	INGAME_ACTIVE_SKILL = 52,
	INGAME_SPECIAL_ITEM_MELON = 55,
	INGAME_SPECIAL_ITEM_SWITCH = 56,
	INGAME_SPECIAL_ITEM_CLOCK = 57,
	INGAME_SPECIAL_ITEM_FIREWORK = 58,
	INGAME_SPECIAL_ITEM_CANDY = 59,
	

	/** チュートリアル番号 */
	CONTENT_OPEN_CHAPTER_1001 = 61,
	/// <summary>
	/// Each CONTENT_OPEN_CHAPTER_100n entry is 60 + n, giving the values 61 to 64.
	/// </summary>
	CONTENT_OPEN_CHAPTER_1002 = 62,
	CONTENT_OPEN_CHAPTER_1003 = 63,
	CONTENT_OPEN_CHAPTER_1004 = 64,

	/// <summary>
	/// MAX is 70, which is above every other member (the highest is 64); it is set by hand, not
	/// derived from the member count.
	/// </summary>
	MAX = 70
};

#endregion
#region LRTutorialState
public enum LRTutorialState
{
	READY = 0,
	DONE
};
#endregion

#region PayType
/// <summary>
/// Codes are explicit and unordered; for example, CASH is 3 while RUBY is 1001. Moving a line
/// changes nothing, but editing a number changes the code that member stands for.
/// </summary>
public enum PayType : int
{
	RUBY			= 1001,
	CASH			= 3,
	CHARACTER_EXP	= 10004,
	FREE			= 10005,
	PAID			= 10006,
	FREE_RUBY		= 110001,
	PAID_RUBY		= 110000,
	GAME_MONEY		= 110003,
	GIFT_POINT		= 110005,
};
#endregion
#region MissionLimitType
public enum MissionLimitType
{
	LIMIT_TYPE_NONE = 0,
	LIMIT_TYPE_TIME,
	LIMIT_TYPE_DISTANCE
};
#endregion
#region MissionRewardType
public enum MissionRewardType
{
	GAMEMONEY = 0,
	CAPSULE_NORMAL,
	CAPSULE_RARE
};
#endregion
#region StageMissionCategory
/// <summary>
/// NONE is -1, so CHERRY_NORMAL takes 0 and is what default(LRStageMissionCategory) yields. The
/// rest count up implicitly to BOSS_NORMAL at 26. RUN_END is 15 only while the fifteen entries
/// above it stay in place.
/// </summary>
public enum LRStageMissionCategory
{
	NONE = -1,					 /* 該当なし  */
	CHERRY_NORMAL,				 /* チェリー（通常）獲得 */
	CHERRY_DOUBLE,				 /* チェリー（2倍)獲得 */
	CHERRY_BLUEBERRY,			 /* チェリー（ブルーベリー）獲得 */
	CHERRY_RAINBOWCOIN,			 /* チェリー（レインボーコイン）獲得 */
	CHERRY_MELON,				 /* チェリー（メロン）獲得 */

	NPC_NORMAL,					 /* NPC通常接触破壊 */

	OBSTACLE_NORMAL,			 /* 障害物（通常）回避 */
	OBSTACLE_DESTRUCT,			 /* 障害物（破壊）回避 */
	OBSTACLE_BOX,				 /* 障害物（箱）回避 */
	OBSTACLE_BARREL,			 /* 障害物（樽）回避 */
	OBSTACLE_SPACEBOX,			 /* 障害物（スペースボックス）  */
	OBSTACLE_PURPLECAR,			 /* 障害物（紫の車）  */
	OBSTACLE_PLANET,			 /* 障害物（惑星）  */
	OBSTACLE_SALLYBOARD,	 	 /* 障害物（サリーボード）  */
	OBSTACLE_PMUSHROOM,			 /* 障害物（毒キノコ）  */

	RUN_END,					 /* 走行終了 */
	RUN_TIME,					 /* 走行時間 */

	CRASH_UNDER,				 /* 立ち上がった時（クラッシュ明け） */
	JUMP_UNDER,					 /* ジャンプが終わった時 */
	SLIDE_UNDER,				 /* すべりが終わった時 */
	RECORD_SCORE,				 /* ベストスコア更新 */
	CHERRY_UNDER,				 /* 残りチェリー数 */
	BIGJUMP_UNDER,				 /* 空中にいる時 */

	OBJECT_BIGJUMP,				 /* 獲得アイテム(大ジャンプ)	 */
	OBJECT_SPEEDUP,				 /* 獲得アイテム(スピードUP	 */
	OBJECT_BOMB,				 /* 獲得アイテム(ボム)		 */

	BOSS_NORMAL,				 /* 通常のボス */
};
#endregion

#region StagemissionEpisode
public enum LRStagemissionEpisode
{
	/// <summary>
	/// Episodes are 1000 + n for n from 1 to 6, and EpisodeEvent stands apart at 1091.
	/// </summary>
	Episode1 = 1001,
	Episode2 = 1002,
	Episode3 = 1003,
	Episode4 = 1004,
	Episode5 = 1005,
	Episode6 = 1006,
	EpisodeEvent = 1091
};
#endregion
#region StageMissionType
public enum LRStageMissionType
{
	/** 通常 */
	NORMAL = 0,
	/** ボスイベント */
	BOSS = 1
};
#endregion
#region StageState
/// <summary>
/// LOCKED is 0, so an uninitialised LRStageState reads as LOCKED.
/// </summary>
public enum LRStageState
{
	LOCKED = 0,
	IDLE,
	CLEARED
};
#endregion
#region ThemeNo
/// <summary>
/// Playable themes run from 0 to 4 (GARDEN to GHOST), PARTY_TIME jumps to 101 and NONE is -1. A
/// range check of 0 to 4 therefore excludes both PARTY_TIME and NONE, and default(LRThemeNo) is
/// GARDEN, not NONE.
/// </summary>
public enum LRThemeNo
{
	/** 該当なし */
	NONE = -1,
	/** Theme No.1 Garden */
	GARDEN = 0,
	/** Theme No.2 Space */
	SPACE = 1,
	/** Theme No.3 Western */
	WEST = 2,
	/** Theme No.4 Forest */
	FOREST = 3,
	/** Theme No.5 Ghost */
	GHOST = 4,
	/** Theme No.101 Party Time */
	PARTY_TIME = 101,
};
#endregion

#region ThemeType
public enum LRThemeType
{
	THEME = 0,
	EVENT
};
#endregion
#region ShortCutType
/// <summary>
/// All members are implicit, running from EPISODE_GARDEN at 0 to TOAST at 38 and grouped by
/// destination. Inserting a shortcut inside a group shifts every later value; for example,
/// CHARACTER_MAIN is 25 only while the 25 entries above it stay in place.
/// </summary>
public enum LRShortCutType
{
	EPISODE_GARDEN = 0,
	EPISODE_SPACE,
	EPISODE_WESTERN,
	EPISODE_FOREST,

	GACHA_NORMAL,
	GACHA_PREMIUM,
	GACHA_MAIN,

	PARTY_MY,
	PARTY_FRIENDS,

	READY_GARDEN,
	READY_SPACE,
	READY_WESTERN,
	READY_FOREST,
	READY_HERE,

	STAGE_GARDEN,
	STAGE_SPACE,
	STAGE_WESTERN,
	STAGE_FOREST,
	STAGE_HERE,
	STAGE_LIST,

	MISSION_GARDEN,
	MISSION_SPACE,
	MISSION_WESTERN,
	MISSION_FOREST,
	MISSION_HERE,

	CHARACTER_MAIN,

	RANKING_TROPHY,
	RANKING_SCORE,
	RANKING_INVITE,

	PROFILE_MAIN,
	UPGRADE_MAIN,
	PROFILE_BADGE,
	PROFILE_GIFTBOX,
	UPGRADE_SCORE_BONUS,
	UPGRADE_CHERRY_BONUS,
	UPGRADE_HP_BONUS,

	RERAY_FIRST,
	RERAY_SECOND,

	TOAST,
};
#endregion
#region ticketType
/// <summary>
/// Ticket values are explicit codes: REVIVE_TICKET is 110008, and the three gacha tickets run
/// consecutively from 111010 to 111012.
/// </summary>
public enum LRTicketType
{
	REVIVE_TICKET = 110008,
	PREMIUM_CHARACTER_GACHA = 111010,
	NORMAL_CHARACTER_GACHA = 111011,
	MATERIAL_GACHA = 111012
};
#endregion
#region UnlockConditionCategory
public enum LRUnlcokCategory
{
	LEVEL = 0,
	TROPHY
};
#endregion

#region MoveState
/// <summary>
/// NoSelect at 999 and None at -1 bracket the states, and Run is 0, so default(MoveState) is Run.
/// Later blocks start at 200, 300, 400, 500, 600 and 700.
/// </summary>
public enum MoveState
{
	None = -1,
	Run = 0,
	Run_End,
    Jump,
	Big_Jump,
	Fall,
	Landing,
	/// <summary>
	/// Lane_Move is pinned to 7 and Dash to 9, so 6 and 8 have no state. Dash_End through Slide
	/// continue implicitly as 10 to 15.
	/// </summary>
	Lane_Move = 7,
	Dash = 9,
	Dash_End,
	Side_Clash,
	Die,
    Fly_Die,
    Run_Idle,
    Slide, /* スライドに失敗したら入る */
    Stand = 17, /* 立ち上がったらこっちの状態に遷移して一定時間経ったら走り出す確率を見る */
	StandSpecial, /* 通常と挙動が違う立ち上がり */
    Slip,
    Slip_Idle,
	Slip_Roll,
	Slip_End,
	/// <summary>
	/// Stand is pinned to 17, which leaves 16 unused, and StandSpecial through Slip_End run from 18
	/// to 22. The tilt states jump to 33, so a member added after Slip_End would get 23.
	/// </summary>
	Tilt3_Enter = 33,
	Tilt3_Idle = 34,
	Tilt3_List = 35,
	Tilt3_End = 36,
	SideSpring_Crash = 37,
    Slide_End = 99, /* スライド終了 */
    Attack_Boss = 200, /* ボス攻撃 */
    Boss_JumpDown = 300, /* ボスから落ちる */
    /// <summary>
    /// Boss_Clear, Boss_Pass and Rigid_Hit follow Boss_JumpDown implicitly as 301, 302 and 303.
    /// </summary>
    Boss_Clear, /* ボスヘ着地 */
    Boss_Pass, /* ボスコース正解時 */
    Rigid_Hit, /* 衝撃で体制崩されるようのもの */
    Near_Combo = 400, /* ニアミスコンボモーション */
    Attack_Monster = 401,	/* モンスター攻撃モーション */
	Revival_00 = 500, /* ボス手前:復活待ち */
	Skill_Start = 501, /* スキル使用待機モーション */
	Skill_Move_Lane = 502, /* スキル発動でレーンが動いているアニメーション */
	IngameStart = 600, /* インゲームスタート */
	ShopUpgrade = 700,
    NoSelect = 999, /* 選択なし */
}
#endregion
#region MUStagePrePopType
public enum MUStagePrePopType
{
	NONE = -1,
	LIST
};
#endregion

#region MURankingTabType
public enum MURankingTabType
{
	NONE = 0,
	SCORE,
	TROPHY,
	INVITE
};
#endregion
#region MUPartyTimeTabType
public enum MUPartyTimeTabType
{
	MY = 0,
	FRIENDS
};
#endregion

#region MULobbyPrePopType
/// <summary>
/// NONE is -1 and READY is 0, so the actual pop types run from 0 to 6, ending with UPGRADE.
/// </summary>
public enum MULobbyPrePopType
{
	NONE = -1,
	READY,
	EPISODE_MISSION,
	RANKING_SCORE,
	RANKING_TROPHY,
	RANKING_INVITE,
	PROFILE,
	UPGRADE
};
#endregion
#region MailItemType
public enum MailItemType
{
	Heart,
	Coin,
	Cash,
	Item,
	/// <summary>
	/// Max is 4, equal to the number of item kinds before it, and it keeps that meaning only while
	/// new kinds are added above it.
	/// </summary>
	Max
};
#endregion
#region MUCharaterTabType
public enum MUCharaterTabType
{
	ALL = 0,
	CONY,
	BORWN,
	JESSICA,
	LEONARD,
};
#endregion
#region MUGachaGuideType
public enum MUGachaGuideType
{
	NONE = 0,
	NORMAL,
	PREMIUM,
	MATERIAL
};

#endregion
#region MUShopTabType
public enum MUShopTabType
{
	NONE = 0,
	HEART,
	COIN,
	RUBY,
	KEY
};
#endregion
#region MUShopSaleType
public enum MUShopSaleType
{
	NONE = 0,
	SALE,
	LIMITED
};
#endregion
#region MUShopProductCateogry
public enum MUShopProductCateogry
{
	COIN = 0,
	RUBY
};
#endregion
#region LRShopProductType
/// <summary>
/// NONE is -1, and every other product counts up implicitly, from HEART_BY_RUBY at 0 to
/// KEY_UNLIMITED_BY_RUBY_3 at 40.
/// </summary>
public enum LRShopProductType
{
	/** 該当なし */
	NONE = -1,
	/** ソーシャル */
	HEART_BY_RUBY,		/** ルビーでハートを購入 */
	HEART_BY_RUBY_SALE,		/** ルビーでハートを購入セール */

	/** ゲーム進行 */
	COIN_BY_RUBY_1,			/** ルビーでコインを購入(1) */
	/// <summary>
	/// The coin packs alternate plain and sale entries, so COIN_BY_RUBY_n is 2n and its sale entry
	/// is 2n + 1; for example, COIN_BY_RUBY_3 is 6 and COIN_BY_RUBY_3_SALE is 7.
	/// </summary>
	COIN_BY_RUBY_1_SALE,	/** ルビーでコインを購入(1)セール */
	COIN_BY_RUBY_2,			/** ルビーでコインを購入(2) */
	COIN_BY_RUBY_2_SALE,	/** ルビーでコインを購入(2)セール */
	COIN_BY_RUBY_3,			/** ルビーでコインを購入(3) */
	COIN_BY_RUBY_3_SALE,	/** ルビーでコインを購入(3)セール */
	COIN_BY_RUBY_4,			/** ルビーでコインを購入(4) */
	COIN_BY_RUBY_4_SALE,	/** ルビーでコインを購入(4)セール */
	COIN_BY_RUBY_5,			/** ルビーでコインを購入(5) */
	COIN_BY_RUBY_5_SALE,	/** ルビーでコインを購入(5)セール */

	/// <summary>
	/// Cash ruby packs form three runs of five: RUBY_BY_CASH_n is 11 + n, its _FIRST entry is 16 +
	/// n and its _SALE entry is 21 + n, so pack 2 is 13, 18 and 23.
	/// </summary>
	RUBY_BY_CASH_1,			/** 現金でルビーを購入(1) */
	RUBY_BY_CASH_2,			/** 現金でルビーを購入(2) */
	RUBY_BY_CASH_3,			/** 現金でルビーを購入(3) */
	RUBY_BY_CASH_4,			/** 現金でルビーを購入(4) */
	RUBY_BY_CASH_5,			/** 現金でルビーを購入(5) */

	RUBY_BY_CASH_1_FIRST,	/** 現金でルビーを購入(1)初回 */
	RUBY_BY_CASH_2_FIRST,	/** 現金でルビーを購入(2)初回 */
	RUBY_BY_CASH_3_FIRST,	/** 現金でルビーを購入(3)初回 */
	RUBY_BY_CASH_4_FIRST,	/** 現金でルビーを購入(4)初回 */
	RUBY_BY_CASH_5_FIRST,	/** 現金でルビーを購入(5)初回 */

	RUBY_BY_CASH_1_SALE,	/** 現金でルビーを購入(1)セール */
	RUBY_BY_CASH_2_SALE,	/** 現金でルビーを購入(2)セール */
	RUBY_BY_CASH_3_SALE,	/** 現金でルビーを購入(3)セール */
	RUBY_BY_CASH_4_SALE,	/** 現金でルビーを購入(4)セール */
	RUBY_BY_CASH_5_SALE,	/** 現金でルビーを購入(5)セール */

	/** チケット */
	KEY_RUBY,			/** ルビーでキーを購入 */
	/// <summary>
	/// Ticket products pair a plain entry with a sale entry, running from KEY_RUBY at 27 to
	/// REVIVE_TICKET_RUBY_SALE at 34.
	/// </summary>
	KEY_RUBY_SALE,		/** ルビーでキーを購入セール中 */
	PARTY_TICKET_RUBY,	/** ルビーでパーティチケットを購入 */
	PARTY_TICKET_RUBY_SALE,	/** ルビーでパーティチケットを購入(セール中) */
	MYPARTY_TICKET_RUBY,		/** ルビーでマイパーティチケットを購入 */
	MYPARTY_TICKET_RUBY_SALE,	/** ルビーでマイパーティチケットを購入(セール中) */
	REVIVE_TICKET_RUBY,		/** ルビーで復活チケットを購入 */
	REVIVE_TICKET_RUBY_SALE,	/** ルビーでリトフレチケットを購入(セール中) */

	/** 体験系 */
	HEART_UNLIMITED_BY_RUBY_1,	/** ルビーでハート無制限を購入(1) */
	/// <summary>
	/// The unlimited-heart entries take 35 to 37, and the unlimited-key entries take 38 to 40.
	/// </summary>
	HEART_UNLIMITED_BY_RUBY_2,	/** ルビーでハート無制限を購入(2) */
	HEART_UNLIMITED_BY_RUBY_3,	/** ルビーでハート無制限を購入(3) */

	KEY_UNLIMITED_BY_RUBY_1,	/** ルビーでキー無制限を購入(1) */
	KEY_UNLIMITED_BY_RUBY_2,	/** ルビーでキー無制限を購入(2) */
	KEY_UNLIMITED_BY_RUBY_3	/** ルビーでキー無制限を購入(3) */
};
#endregion
#region LRSceneType
public enum LRSceneType
{
	SPLASH = 0,
	MAIN,
	LOBBY,
	THEME,
	CHARACTER,
	GACHA,
	STAGE,
	INGAME,
	TUTORIAL,
	EXIT,
	RACE,
	ACHIEVEMENT,
	GALLERY,
	MYPAGE,
};
#endregion
#region REBIRTH_REQUEST_TYPE
public enum REBIRTH_REQUEST_TYPE
{
	NONE = -1,
	POTION,
	MY_WEEK,
	FRIEND,
	BEST_SCORE,
	TROPHY,
	STAGE_MISSION,
	STAGE_PARTYTIME
};
#endregion
#region REWARD_TYPE
/// <summary>
/// NONE is 0 here, unlike the -1 used elsewhere, so an uninitialised REWARD_TYPE reads as NONE.
/// </summary>
public enum REWARD_TYPE
{
	NONE = 0,
	PREV_WEEK_FIRST_RANKER_REWARD,
	PREV_WEEK_SECOND_RANKER_REWARD,
	PREV_WEEK_THIRD_RANKER_REWARD,
	STAGE_MISSION_COMPLETE_REWARD,
	ENDLESS_MISSION_COMPLETE_REWARD,
	ENDLESS_MISSION_RANKING_REWARD,
	INVITEE_FRIEND_REWARD,
	SOCIAL_ITEM_SEND_REWARD,
};
#endregion
#region PartyCategory
/// <summary>
/// NONE is -1, so default(PartyCategory) is PARTY_CHERRY at 0, not NONE.
/// </summary>
public enum PartyCategory
{
	NONE = -1,
	PARTY_CHERRY,			/** チェリー獲得 */
	PARTY_DISTANCE,			/** 走行距離 */
	PARTY_BLUEBERRY,		/** ブルーベリー獲得 */
	PARTY_NPC,				/** NPC破壊 */
	PARTY_OBSTACLE,			/** 障害物回避 */
	PARTY_COIN,				/** コイン獲得 */
};
#endregion
#region PartyValidation
public enum PartyValidation
{
	NONE = 0,
	ALREADY_HELP,
	PARTY_CLOSE
};
#endregion


#region NoticeCategory
public enum NoticeCategory
{
	NOTICE = 0,		/* 通常お知らせ */
	EVENT,			/* イベント */
	REWARD,			/* 報酬関連 */
	WARNING,		/* 注意 */
	FORFEIT			/* 処分 */
};
#endregion
#region NoticeCharType
public enum NoticeCharType
{
	POSITIVE = 0,
	NEGATIVE,
	INFO
};
#endregion
#region NoticeLimitType
public enum NoticeLimitType
{
	NONE = 0,
	ONCE,
	LIMIT
};
#endregion
#region NoticeShortcut
public enum NoticeShortcut
{
	NONE = 0,
	LAN,
	WEB
};
#endregion


#region OBSTACLE_DESTROY_TYPE
/// <summary>
/// NONE is -1 and OBJECT_PURPLE_CAR is pinned to 0, so the objects run from 0 to 7, ending at
/// OBJECT_SPACEBOX.
/// </summary>
public enum OBSTACLE_DESTROY_TYPE
{
	NONE = -1,
	OBJECT_PURPLE_CAR = 0,
	OBJECT_PLANET,
	OBJECT_SIGN_BOARD,
	OBJECT_POISION_MUSHROOM,
	OBJECT_BIG_MUSHROOM,
	OBJECT_BOX,
	OBJECT_BARREL,
	OBJECT_SPACEBOX
};
#endregion
#region LRUserEffectType
public enum LRUserEffectType
{
	/// <summary>
	/// Effect codes are explicit and consecutive, from 300000 to 300002.
	/// </summary>
	DISTANCE_POINT = 300000,
	CHERRY_POINT = 300001,
	HEAL_POINT = 300002,
}
#endregion
#region ObstacleDamageType
public enum ObstacleDamageType
{
	/// <summary>
	/// With no explicit values, Small is 0, Normal is 1 and Time is 2, so Small is the default.
	/// </summary>
	Small,
	Normal,
	Time,
}
#endregion

#region ObstacleMoveType
public enum ObstacleMoveType
{
	None = 0,
    Left_1,
    Left_2,
    Right_1,
    Right_2,
    Up_1,
    Down_1,
    Forward,
    Back
};
#endregion

#region ObstacleShieldExceptionType
public enum ObsShieldExceptionType
{
    None = 0,
    ToLeft,
    ToRight,
    ToStraight,
};
#endregion


#region TierSkillCategory
/// <summary>
/// All 44 categories are implicit, running from CHERRY_POINTGET at 0 to BOOST_RANDOM_UP at 43, so
/// inserting one shifts every later value.
/// </summary>
public enum LRTierSkillCategory
{
	CHERRY_POINTGET = 0,
	COIN_POINTGET,
	BLUEBERRY_POINTGET,
	CHERRY_BONUS_PERCENT,
	POTION_POINTGET,
	COMBO_POINTGET,
	OBSTACLE_BONUS_PERCENT,
	OBSTACLE_POINTGET,
	NPC_POINTGET,
	OBSTACLE_NPC_POINTGET,
	ITEM_SCOREUP,
	SHIELD_SCOREUP,
	FEVER_SCOREUP,
	GIANT_SCOREUP,
	SKILL_SCOREUP,
	BOSSBATTLE_POINTGET,
	CHERRY_COINGET,
	BLUEBERRY_COINGET,
	NPC_COINGET,
	COIN_BONUS_PERCENT,
	POTION_BONUS_PERCENT,
	HP_BONUS_PERCENT,
	DAMAGE_PERCENT,
	NPC_HPGET,
	OBSTACLE_PASS_HPGET,
	OBSTACLE_BREAK_HPGET,
	OBSTACLE_NPC_HPGET,
	ITEM_TIME,
	SKILL_TIME,
	ITEM_SKILL_TIME,
	COMBO_TIME,
	COMBO_PLUS,
	CHERRY_MUFFIN,
	CHERRY_SHIELD,
	BIGCOIN_GIANT,
	POTION_FEVER,
	POTION_MUFFIN,
	POTION_SHIELD,
	MUFFIN_MAGNETIC,
	MAGNETIC_MUFFIN,
	SHIELD_SMALLMAGNETIC,
	SKILL_MAGNETIC,
	SKILL_MUFFIN,
	BOOST_RANDOM_UP
};
#endregion


#region Observer
/// <summary>
/// Optional-argument defaults come from the type the call is made through. A call via Observer that
/// omits param1 or param2 therefore passes 0, even if an implementing class declares different
/// defaults.
/// </summary>
public interface Observer
{
	void UpdateData(object obj, int param1 = 0, int param2 = 0);
}
#endregion




/// <summary>
/// Members run from 0 to 10, Open to play_partymode_3rd, with mixed casing kept as written, which
/// ToString() reproduces exactly.
/// </summary>
public enum MAT_EVENT
{
	Open,
	registration,
	Install,
	Update,
	Pay_User,
	purchase,
	character_5th,
	gacha_3rd,
	invite_10,
	level5_clear,
	play_partymode_3rd,
};


#region LoginType
/// <summary>
/// LINE_USER is 0, so it is also the default login type.
/// </summary>
public enum LoginType
{
	LINE_USER = 0,
	GUEST_USER
};
#endregion
#region NpcType
public enum NpcType
{
	Ground = 0,
	Top
};
#endregion
#region MapObjectTypeID
/// <summary>
/// IDs are grouped in hundreds by kind, and members without a value continue from the previous one.
/// So MapObjectTwoWaySplitTriggerPrefab_ID is 504, MapObjectFollowPath_ID is 701, and the group run
/// ends with MapObjectMultiplierPrefab_ID at 804.
/// </summary>
public enum MapObjectTypeID : int
{
	MapObjectFile_ID = 1,	// MapObject登録用csvファイル
	MapObjectPrefab_ID = 100,	// MapObjectPrefabに置いたPrefab(NPC 置物等)
	MapObjectConditionTriggerPrefab_ID = 500,	// OnTriggerEnterでConditionCheckが呼ばれる
	MapObjectTriggerPrefab_ID = 501,	// OnTriggerEnterでInvokeが呼ばれる。OnTriggerExitでNSMapObjectを非表示
	MapObjectSpawnTrigger_ID = 502,	// マップオブジェクトの表示を管理する
	MapObjectTutorialTriggerPrefab_ID = 503,	// OnTriggerEnterでInvokeが呼ばれる。OnTriggerExitでNSMapObjectを非表示
	MapObjectTwoWaySplitTriggerPrefab_ID,	//分岐ルートを作る

	MapObjectDynamic_ID = 600,	// Dynamicタイプのmapobject
	MapObjectDynamicAni_ID = 601,	// DynamicAniタイプのmapobject
	MapObjectAnimation_ID = 602,	// Aniメッシュをアニメーションさせる(NPCモンスターはこれ)
	MapObjectMover_ID = 700,	//動くマップオブジェクト
	MapObjectFollowPath_ID,		//指定パスを動くマップオブジェクト

	MapObjectGroup_ID = 800,	// NSMapObjectをグループ化
	MapObjectDestructionGroup_ID,	//ver3.3
	MapObjectObstaclePrefab_ID,
	MapObjectDynamicPrefab_ID,
    MapObjectMultiplierPrefab_ID,

	MapObjectRandomItemPos_ID = 900, //アイテムをランダムで置くリストを取得するための情報
	MapObjectIngameMissionPos_ID = 901,
	MapObjectSallyItemPos_ID = 902,
	MapObjectEventPos_ID = 903,		//イベントコース用リスト情報

};
#endregion

#region OnColliderEvent
/// <summary>
/// Handlers take one ColliderEventData argument and return nothing. Several handlers can be
/// combined on one delegate instance, and each is called in turn.
/// </summary>
public delegate void OnColliderEvent(ColliderEventData data);
#endregion

#region LRSpriteType
/// <summary>
/// Each member carries its sprite path in a SpriteLocation attribute. Numbering starts at 1, so
/// default(LRSpriteType), which is 0, names no member and has no path.
/// </summary>
public enum LRSpriteType
{
	[SpriteLocation("Sprites/character_stand")]
	CHARACTER_STAND = 1,

	[SpriteLocation("Sprites/character_stand_dimed")]
	CHARACTER_STAND_DIM,

	[SpriteLocation("Sprites/character_stand_mask")]
	CHARACTER_STAND_MASK,

	[SpriteLocation("Sprites/character_skill")]
	CHARACTER_SKILL,

	[SpriteLocation("Sprites/character_skill_dim")]
	CHARACTER_SKILL_DIM,

	[SpriteLocation("Sprites/material_thumbs")]
	MATERIAL_THUMB,

	[SpriteLocation("Sprites/badge_normal")]
	BADGE_NORMAL,

	[SpriteLocation("Sprites/badge_profile")]
	BADGE_PROFILE,

	[SpriteLocation("Sprites/common_reward")]
	COMMON_REWARD,

	[SpriteLocation("Sprites/common_mission_icon")]
	COMMON_MISSION_ICON

};
#endregion

#region LRRunPosition
/// <summary>
/// RUNNER is 0, so RELAY_1 and RELAY_2 have values 1 and 2, matching their relay numbers.
/// </summary>
public enum LRRunPosition
{
	RUNNER = 0,
	RELAY_1,
	RELAY_2,
};
#endregion
