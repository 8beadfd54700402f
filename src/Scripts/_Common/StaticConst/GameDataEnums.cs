// Enums of the game data (server payloads and master data), beside File.cs.

#region GachaType
// NORMAL and PREMIUM are the numbers of character_info.gacha_chk (LRCharacter.gacha).
public enum GachaType
{
	NONE = -1,
	NORMAL = 1,
	PREMIUM,
	MATERIAL,
	NORMAL_TUTORIAL,
};
#endregion

#region LRGachaType
// Gacha ids of LRGetInfo (GACHA_CHARACTER / GACHA_TREASURE).
public enum LRGachaType
{
	BROWN_EPISODE = 0,	// normal gacha
	PREMIUM,
	MAIZE,				// material gacha
};
#endregion

#region LRItemCategory
// The same gacha ids seen from the runner they give.
public enum LRItemCategory
{
	CHARACTER_BROWN = 0,
	CHARACTER_CONY,
};
#endregion

#region CapsuleType
public enum CapsuleType
{
	Normal = 0,
	Rainbow,
	Gold,
	Attraction,
};
#endregion

#region GameEventCategory
public enum GameEventCategory
{
	NONE = -1,
	COIN_30 = 0,
	COIN_50,
	COIN_SALE,
	RUBY_SALE,
	HEART_SALE,
	KEY_SALE,
	BOOST_ITEM,
	REVIVE_SALE,
	PARTY_TIME_SALE,
	MY_PARTY_SALE,
	PARTY_GAME_COIN,
	INVITE_EVENT,
	UNLIMITED_HEART,
	UNLIMITED_KEY,
};
#endregion

#region ActionEventCategory
public enum ActionEventCategory
{
	CONNECTION = 0,
	NORMAL_GACHA_COUPON,
	PREMIUM_GACHA_COUPON,
	PURCHASE_FIRST_RUBY_BY_CASH,
	UNLOCK_WESTERN_THEME,
	UNLOCK_FOREST_THEME,
	UNLOCK_GHOST_THEME,
};
#endregion

#region CompetitionEventCategory
public enum CompetitionEventCategory
{
	COIN = 0,
	DISTANCE,
	EVENTPOS,
};
#endregion

#region CompetitionCharLimitType
public enum CompetitionCharLimitType
{
	ALL = 0,			// no runner limit
	KIND_OF_CONY,
	KIND_OF_BROWN,
	KIND_OF_JESSICA,
	KIND_OF_LEONARD,
};
#endregion

#region CompetitionEpisodeLimitType
public enum CompetitionEpisodeLimitType
{
	ALL = 0,
	GARDEN,
	SPACE,
	WESTERN,
	FOREST,
};
#endregion

#region LRSceneInfoType
// Scenes whose own result popup shows a level-up (GameInfoManager.SetExp does not show it there).
public enum LRSceneInfoType
{
	FESTIVAL_TICKET_BUY_TYPE = LRSceneType.INGAME,
	EVENT_TIME_PLAY_TYPE = LRSceneType.TUTORIAL,
};
#endregion

#region HealingType
// EnergyRecovered event kinds.
public enum HealingType
{
	NPC_KILL = 1,
	HEAL_POTION = 2,
};
#endregion

#region LRNoticeTag
public enum LRNoticeTag
{
	ALL = 0,
	LOBBY,
};
#endregion

#region BeginnerNoticsType
public enum BeginnerNoticsType
{
	Activate = 0,
	HeartRecharge,
};
#endregion
