/*
 * Holds the signed-in player's session state in static fields and exposes it through static
 * getters, setters and lookups, so every scene reads the same account, currencies, characters,
 * tickets, events, tutorial states and prices. Setters usually write into the lazily created
 * account object, send a log or profile record through LRGrowthyManager, and then raise a
 * UIEventManager event so screens can refresh. Several lists are loaded from GameInfoDB on first
 * access and kept until Reset clears the account, badge list and tutorial states. Time checks go
 * through CurrentMillis, which subtracts an offset set by ServerTime, so event windows follow the
 * server's clock.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Only Start is an instance member; every other member is static, so the shared state can be read
/// and written from any scene without a reference to the singleton object.
/// </summary>
public class GameInfoManager : GameObjectSingleton<GameInfoManager>
{
	public GameInfoManager()
	{

	}

    /// <summary>
    /// Public, static and not readonly, so any code can change these limits at run time; this class
    /// only declares them and compares nothing against them.
    /// </summary>
    public static int MAX_COUNT_INVITE_A_DAY = 30;
    public static int MAX_COUNT_INVITE_TOTAL = 1000;

    /// <summary>
    /// Reward and unlock thresholds shared with other code; like the invite limits they are
    /// writable statics, and nothing in this class reads them.
    /// </summary>
    public static int TUTORIAL_REWARD_AMOUNT = 5000;
    public static int UNLOCK_LEVEL_BEGINNER_END = 7;
    public static int UNLOCK_LEVEL_PARTYTIME = 9;
    public static int UNLOCK_LEVEL_SECOND_RUNNER_SLOT = 5;
    public static int UNLOCK_LEVEL_THIRD_RUNNER_SLOT = 10;

    public static int UNLOCK_TROPHY_BADGE = 1;
    public static int UNLOCK_TROPHY_STAGE = 3;
    public static int UNLOCK_TROPHY_THEME_SPACE = 1;

    /// <summary>
    /// Item ids of the characters in the three runner slots, 0 until assigned; SetBestInfo records
    /// them in slot order, and PartyRunner falls back to the first one.
    /// </summary>
    private static int firstRunner = 0;
    private static int secondRunner = 0;
    private static int thirdRunner = 0;

    /// <summary>
    /// Selected theme, GARDEN at start; GetCurrentTheme and IsCurrentChapter compare against it,
    /// and only the ThemeNo setter changes it here.
    /// </summary>
    private static LRThemeNo themeNo = LRThemeNo.GARDEN;

    private static List<LRUserLevel> userLevelList;

    /// <summary>
    /// Gacha prices, not ticket counts; the ticket counts are kept on the account and changed by
    /// SetTicket and AddTicket.
    /// </summary>
    private static int premiumCharacterGacha = 0;
    private static int normalCharacterGacha = 0;
    private static int materialGacha = 0;

    private static LRCooltimeItem heartCooltimeItem = null;
    private static LRCooltimeItem keyCooltimeItem = null;
  
    /// <summary>
    /// Cooldown list assigned through the Cools setter; GetCoolTime returns null instead of
    /// searching while it is still null.
    /// </summary>
    private static List<LRCooltime> cools = null;

    /// <summary>
    /// Null until SetShopInfoList runs; GetShopInfoByType and RevivePrice search it without a null
    /// check, so the list has to be set before either is used.
    /// </summary>
    private static List<LRShopInfo> shopInfoList = null;

    private static bool badgeRewardToday = false;

    /// <summary>
    /// Holds a received login bonus until SetCheckedLoginBonus puts it back to null, so a non-null
    /// value means a bonus was stored and not yet marked as checked.
    /// </summary>
    private static LoginBonus loginBonus = null;

    /// <summary>
    /// One LRTutorialState value per LRTutorialType, indexed by the enum's int value; GetTutorials
    /// builds it with READY for each type when it is null.
    /// </summary>
    private static List<int> tutorials = null;

    /// <summary>
    /// Set by UpdateTutorial when a state really changes and cleared whenever the list is built or
    /// replaced, so it reports local changes made since the last load.
    /// </summary>
    private static bool tutoialUpdate = false;

    private static int heartCooltime;

    /// <summary>
    /// Zero means no party runner has been chosen yet; the PartyRunner getter then loads the saved
    /// preference, which defaults to the first runner slot.
    /// </summary>
    private static int partyRunner = 0;

    /// <summary>
    /// Created on the first GetAccount call and set back to null by Reset, after which the next
    /// GetAccount starts a fresh empty LRAccount.
    /// </summary>
    private static LRAccount account = null;

    /// <summary>
    /// Null until SetPartyTimeState stores the server state or the IsPartyOpend setter creates an
    /// empty one.
    /// </summary>
    private static LRPartyState partyState = null;

    private static long partyClose = 0;

    /// <summary>
    /// Loaded from GameInfoDB on the first GetBadgeList call and dropped by Reset so it is loaded
    /// again afterwards.
    /// </summary>
    private static List<LRBadgeInfo> badgeList = null;

    private static int secondSlotPrice = 0;
    private static int thirdSlotPrice = 0;
    private static int revivePrice = 0;

    /// <summary>
    /// Loaded from GameInfoDB by GetTrophyUnlockInfos on first use; Reset leaves it in place.
    /// </summary>
    private static List<LRTrophyUnlockInfo> trophyUnlockInfos = null;

    /// <summary>
    /// Device clock minus server clock in milliseconds, written by the ServerTime setter;
    /// CurrentMillis.Millis subtracts it, so a positive value means the device clock runs ahead.
    /// </summary>
    private static long serverTimeOffset = 0;

    /// <summary>
    /// Server-provided event and notice lists, null until their setters run; the event lookups
    /// below return null while their list is null.
    /// </summary>
    private static LoginEvent loginEvent;
    private static List<LRGameEvent> gameEvents;
    private static List<LRGachaEvent> gachaEvents;
    private static List<LRFreeExperienceEvent> freeEvents;
    private static List<LRTextNotice> tNoti;
    private static List<LRImageNotice> iNoti;
    private static List<LRPreWeekRankingReward> wRewards;

	/// <summary>
	/// Starts as an empty list, so action event lookups search an empty list rather than taking the
	/// null branch until data is assigned.
	/// </summary>
	private static List<LRActionEvent> actionEvents = new List<LRActionEvent>();

    private static long weeklyRanking = 0;
        
    /// <summary>
    /// Starts as a new object, unlike the heart and key cooltime items, which stay null until set.
    /// </summary>
    private static LRCooltimeItem partyTicketCooltimeItem = new LRCooltimeItem();

    private static int friendCount = 0;
    private static LRCompetitionEvent competitionEvent = null;

    private static List<LRGameRanking> scoreRankingList = null;
    private static List<LRGameRanking> trophyRankingList = null;

	/// <summary>
	/// Stored guest flag; the IsGuestLogin getter hides it while running inside the editor.
	/// </summary>
	private static bool isGuestLogin = false;

	/// <summary>
	/// Unity calls Start once before this component's first frame update, so both XML sets are
	/// imported when the singleton object starts.
	/// </summary>
	private void Start () {
		// 멀티 보스 관련 XML 로드
		MultipleFaceAniController.Instance.ImportXML();

		// 보스 관련 XML 로드
		BossFaceAniController.Instance.ImportXML();
	}
	
    /// <summary>
    /// Creates the account lazily, so this never returns null; before SetAccount runs, callers
    /// receive an empty LRAccount with default field values.
    /// </summary>
    public static LRAccount GetAccount()
    {
        if (account == null)
        {
            account = new LRAccount();
        }
        return account;
    }

    /// <summary>
    /// SetData must run first because the LRUserInfoLogData profile is built from the account after
    /// the update; FlushAllEvents then sends whatever log events were queued.
    /// </summary>
    public static void SetAccount(LRServerAccount serverAccount)
    {
        GetAccount().SetData(serverAccount);        
        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
        LRGrowthyManager.FlushAllEvents();
    }

    /// <summary>
    /// exp and level are always stored and UpdateAccountInfo always fires; the level-up popup,
    /// profile send and MATManager check run only when levelup is set and the loaded scene index is
    /// neither FESTIVAL_TICKET_BUY_TYPE nor EVENT_TIME_PLAY_TYPE.
    /// </summary>
    public static void SetExp(LRExp exp)
    {
        GetAccount().exp = exp.exp;
        GetAccount().level = exp.level;
        if (exp.levelup && Application.loadedLevel != (int)LRSceneInfoType.FESTIVAL_TICKET_BUY_TYPE && Application.loadedLevel != (int)LRSceneInfoType.EVENT_TIME_PLAY_TYPE)
        {            
            IUResultLevelUpPop.ShowPop(exp.rewards);            
            LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
            LRGrowthyManager.FlushAllEvents();
            // account is used directly here; the GetAccount calls above have already created it,
            // so it is not null at this point.
            MATManager.CheckAndMeasureEvent(LRPreferType.MAT_PLAYER_5LEVEL, MAT_EVENT.level5_clear, 5, (int)account.level);
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateAccountInfo);
    }

    /// <summary>
    /// Logs every change against the balances still on the account, then overwrites them with the
    /// incoming values. Decreases are logged with use_reason and increases with get_reason, and a
    /// NONE reason silences only its own direction; passing NONE for both skips all logging but
    /// still applies the new balances and fires the events.
    /// </summary>
    public static void SetCurrency(LRCurrency currency, LRG_MONEY_MRSN get_reason, LRG_MONEY_MRSN use_reason, string detail = "") 
    {
        //growthy
        if (get_reason != LRG_MONEY_MRSN.NONE || use_reason != LRG_MONEY_MRSN.NONE)
        {
            // Paid and free parts are compared separately: one log is sent if either dropped, and
            // only the part that dropped gets a change amount, negative here. Example: account
            // pCoin 100, fCoin 50, incoming pCoin 80, fCoin 60; this block logs PaidChangeAmount
            // -20 with use_reason and the next block logs FreeChangeAmount 10 with get_reason.
            if (GetAccount().pCoin > currency.pCoin || GetAccount().fCoin > currency.fCoin)
            {
                if(use_reason != LRG_MONEY_MRSN.NONE)
                {
                    // The log also carries the new paid and free totals; change amounts are
                    // attached only for the parts that moved.
                    LRMoneyLogData coinLog = new LRMoneyLogData(LRG_MONEY_TAG.SC, use_reason, currency.pCoin, currency.fCoin).ChangeDetail(detail);
                    
                    if (GetAccount().pCoin > currency.pCoin)
                        coinLog.PaidChangeAmount(currency.pCoin - GetAccount().pCoin);
                    if (GetAccount().fCoin > currency.fCoin)
                        coinLog.FreeChangeAmount(currency.fCoin - GetAccount().fCoin);
                    
                    LRGrowthyManager.SendLog(coinLog);
                }
            }

            // Mirror of the drop check: the change amounts are positive and the log is sent only
            // when get_reason is not NONE.
            if (GetAccount().pCoin < currency.pCoin || GetAccount().fCoin < currency.fCoin)
            {                
                if (get_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData coinLog = new LRMoneyLogData(LRG_MONEY_TAG.SC, get_reason, currency.pCoin, currency.fCoin).ChangeDetail(detail);

                    if (GetAccount().pCoin < currency.pCoin)
                        coinLog.PaidChangeAmount(currency.pCoin - GetAccount().pCoin);
                    if (GetAccount().fCoin < currency.fCoin)
                        coinLog.FreeChangeAmount(currency.fCoin - GetAccount().fCoin);
                    
                    LRGrowthyManager.SendLog(coinLog);
                }
            }

            // Rubies, hearts and keys repeat the coin pattern with their own tags, FC, AP1 and AP2
            // respectively.
            if (GetAccount().pRuby > currency.pRuby || GetAccount().fRuby > currency.fRuby)
            {                
                if(use_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData runyLog = new LRMoneyLogData(LRG_MONEY_TAG.FC, use_reason, currency.pRuby, currency.fRuby).ChangeDetail(detail);
                    
                    if (GetAccount().pRuby > currency.pRuby)
                        runyLog.PaidChangeAmount(currency.pRuby - GetAccount().pRuby);
                    if (GetAccount().fRuby > currency.fRuby)
                        runyLog.FreeChangeAmount(currency.fRuby - GetAccount().fRuby);
                    
                    LRGrowthyManager.SendLog(runyLog);
                }
            }

            if (GetAccount().pRuby < currency.pRuby || GetAccount().fRuby < currency.fRuby)
            {                
                if (get_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData runyLog = new LRMoneyLogData(LRG_MONEY_TAG.FC, get_reason, currency.pRuby, currency.fRuby).ChangeDetail(detail);
                    
                    if (GetAccount().pRuby < currency.pRuby)
                        runyLog.PaidChangeAmount(currency.pRuby - GetAccount().pRuby);
                    if (GetAccount().fRuby < currency.fRuby)
                        runyLog.FreeChangeAmount(currency.fRuby - GetAccount().fRuby);
                    
                    LRGrowthyManager.SendLog(runyLog);
                }
            }

            if (GetAccount().pHeart > currency.pHeart || GetAccount().fHeart > currency.fHeart)
            {                
                if(use_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData heartLog = new LRMoneyLogData(LRG_MONEY_TAG.AP1, use_reason, currency.pHeart, currency.fHeart).ChangeDetail(detail);
                    
                    if (GetAccount().pHeart > currency.pHeart)
                        heartLog.PaidChangeAmount(currency.pHeart - GetAccount().pHeart);
                    if (GetAccount().fHeart > currency.fHeart)
                        heartLog.FreeChangeAmount(currency.fHeart - GetAccount().fHeart);
                    
                    LRGrowthyManager.SendLog(heartLog);
                }
            }

            if (GetAccount().pHeart < currency.pHeart || GetAccount().fHeart < currency.fHeart)
            {
                if (get_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData heartLog = new LRMoneyLogData(LRG_MONEY_TAG.AP1, get_reason, currency.pHeart, currency.fHeart).ChangeDetail(detail);
                   
                    if (GetAccount().pHeart < currency.pHeart)
                        heartLog.PaidChangeAmount(currency.pHeart - GetAccount().pHeart);
                    if (GetAccount().fHeart < currency.fHeart)
                        heartLog.FreeChangeAmount(currency.fHeart - GetAccount().fHeart);
                    
                    LRGrowthyManager.SendLog(heartLog);
                }
            }

            if (GetAccount().pKey > currency.pKey || GetAccount().fKey > currency.fKey)
            {                
                if(use_reason != LRG_MONEY_MRSN.NONE)
                {
                    LRMoneyLogData keyLog = new LRMoneyLogData(LRG_MONEY_TAG.AP2, use_reason, currency.pKey, currency.fKey).ChangeDetail(detail);
                   
                    if (GetAccount().pKey > currency.pKey)
                        keyLog.PaidChangeAmount(currency.pKey - GetAccount().pKey);
                    if (GetAccount().fKey > currency.fKey)
                        keyLog.FreeChangeAmount(currency.fKey - GetAccount().fKey);
                    
                    LRGrowthyManager.SendLog(keyLog);
                }
            }

            if (GetAccount().pKey < currency.pKey || GetAccount().fKey < currency.fKey)
            {                
                if (get_reason != LRG_MONEY_MRSN.NONE)
                {                    
                    LRMoneyLogData keyLog = new LRMoneyLogData(LRG_MONEY_TAG.AP2, get_reason, currency.pKey, currency.fKey).ChangeDetail(detail);
                    if (GetAccount().pKey < currency.pKey)
                        keyLog.PaidChangeAmount(currency.pKey - GetAccount().pKey);
                    if (GetAccount().fKey < currency.fKey)
                        keyLog.FreeChangeAmount(currency.fKey - GetAccount().fKey);
                    
                    LRGrowthyManager.SendLog(keyLog);
                }            
            }

            // Gift points have no paid part, so the paid total is passed as 0 and the whole signed
            // change goes in the free amount.
            if (GetAccount().giftPoint > currency.gp && use_reason != LRG_MONEY_MRSN.NONE) {
                LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.FP, use_reason, 0, currency.gp)
                                            .FreeChangeAmount(currency.gp - GetAccount().giftPoint).ChangeDetail(detail));
            }

            if (GetAccount().giftPoint < currency.gp && get_reason != LRG_MONEY_MRSN.NONE) {
                LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.FP, get_reason, 0, currency.gp)
                                            .FreeChangeAmount(currency.gp - GetAccount().giftPoint).ChangeDetail(detail));
            }

            // Trophies follow the gift point form under the TROPHY tag; the amount is negative
            // when the incoming count is lower.
            if (GetAccount().trophy > currency.trophy && use_reason != LRG_MONEY_MRSN.NONE) {
                LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.TROPHY, use_reason, 0, currency.trophy)
                    .FreeChangeAmount(currency.trophy - GetAccount().trophy).ChangeDetail(detail));
            }

            if (GetAccount().trophy < currency.trophy && get_reason != LRG_MONEY_MRSN.NONE) {
                LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.TROPHY, get_reason, 0, currency.trophy)
                    .FreeChangeAmount(currency.trophy - GetAccount().trophy).ChangeDetail(detail));
            }
        
            
        }

        // The overwrite has to come after every comparison, since each comparison reads the old
        // account values. partyTicket is copied but has no comparison above, so its changes are
        // not logged here.
        GetAccount().pCoin = currency.pCoin;
        GetAccount().fCoin = currency.fCoin;
        GetAccount().pRuby = currency.pRuby;
        GetAccount().fRuby = currency.fRuby;
        GetAccount().pHeart = currency.pHeart;
        GetAccount().fHeart = currency.fHeart;
        GetAccount().pKey = currency.pKey;
        GetAccount().fKey = currency.fKey;
        GetAccount().giftPoint = currency.gp;
        GetAccount().partyTicket = currency.pt;
        GetAccount().trophy = currency.trophy;

        // Sent after the overwrite so the profile is built from the new balances.
        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
        LRGrowthyManager.FlushAllEvents();

        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
    }

    /// <summary>
    /// Returns a new LRCurrency copied from the account; editing it leaves the account unchanged
    /// unless it is passed back to SetCurrency.
    /// </summary>
    public static LRCurrency GetCurrency()
    {
        LRCurrency currency = new LRCurrency();
        currency.pCoin = GetAccount().pCoin;
        currency.fCoin = GetAccount().fCoin;
        currency.pRuby = GetAccount().pRuby;
        currency.fRuby = GetAccount().fRuby;
        currency.pHeart = GetAccount().pHeart;
        currency.fHeart = GetAccount().fHeart;
        currency.pKey = GetAccount().pKey;
        currency.fKey = GetAccount().fKey;
        currency.gp = GetAccount().giftPoint;
        currency.pt = GetAccount().partyTicket;
        currency.trophy = GetAccount().trophy;
        return currency;
    }

    /// <summary>
    /// Replaces the best record only on a strictly higher score; a tie keeps the old record.
    /// Example: best 1200 and new score 1200 leave everything as it was, yet UpdateBestInfoState
    /// still fires.
    /// </summary>
    public static void SetBestInfo(int score, int distance, int cherry, int theme)
    {
        if (GetAccount().bestScore < score)
        {
            GetAccount().bestScore = score;
            GetAccount().bestDistance = distance;
            GetAccount().bestCherry = cherry;
            GetAccount().bestTheme = theme;
            // A new list is created each time, holding the three slot ids in slot order, with 0
            // for any slot never assigned.
            GetAccount().bestChaIds = new List<int>();
            GetAccount().bestChaIds.Add(Runner);
            GetAccount().bestChaIds.Add(SecondRunner);
            GetAccount().bestChaIds.Add(ThirdRunner);
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBestInfoState);

    }

    /// <summary>
    /// Writes the account's coin field, not the paid and free coin fields that SetCurrency writes
    /// and GetCurrency reads, and sends no log.
    /// </summary>
    public static void SetCoin(int coin)
    {
        GetAccount().coin = coin;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
    }

    public static void SetRuby(int ruby)
    {
        GetAccount().ruby = ruby;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
    }

    /// <summary>
    /// Unlike SetCurrency this sends no money log for the change, only the updated profile followed
    /// by a flush.
    /// </summary>
    public static void SetGiftPoint(int gp)
    {
        GetAccount().giftPoint = gp;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);

        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
        LRGrowthyManager.FlushAllEvents();
    }

    public static void SetTodayInviteCount(int today)
    {
        GetAccount().todayInvite = today;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateInviteState);
    }

    /// <summary>
    /// After storing, MATManager checks the new total against a target of 10 invites.
    /// </summary>
    public static void SetTotalInviteCount(int total)
    {
        GetAccount().totalInvite = total;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateInviteState);

        MATManager.CheckAndMeasureEvent(LRPreferType.MAT_INVITE_10TIME, MAT_EVENT.invite_10, 10, GetAccount().totalInvite);
    }

    public static void SetTodaySendHeart(int count)
    {
        GetAccount().todaySendHeart = count;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateSendHeartState);
    }

    /// <summary>
    /// Reads through GetAccount, so before SetAccount runs this gives the default level of an empty
    /// account, cast to int.
    /// </summary>
    public static int GetAccountLevel()
    {
        if (GetAccount() == null)
        {
            return 0;
        }
        else
        {
            return (int)GetAccount().level;
        }
    }

    public static int GetAccountExp()
    {
        if (GetAccount() == null)
        {
            return 0;
        }
        else
        {
            return GetAccount().exp;
        }        
    }

    public static string GetAccountImgUrl()
    {
        if (GetAccount() == null)
        {
            return string.Empty;
        }
        else
        {
            return GetAccount().imageUrl;
        }
    }

    /// <summary>
    /// Returns the stored list itself, or null before SetUserLevelList runs.
    /// </summary>
    public static List<LRUserLevel> GetUserLevelList()
    {
        return userLevelList;
    }

    public static void SetUserLevelList(List<LRUserLevel> userLevelList)
    {
        GameInfoManager.userLevelList = userLevelList;
    }

    public static LRCooltimeItem HeartCooltimeItem {
        get{
            return heartCooltimeItem;
        }set{
            heartCooltimeItem = value;
        }
    }

    public static LRCooltimeItem KeyCooltimeItem {
        get{
            return keyCooltimeItem;
        }
        set{
            keyCooltimeItem = value;
        }
    }

    public static LRCooltimeItem PartyTicketCooltimeItem {
        get{ 
            return partyTicketCooltimeItem; 
        }
        set{ 
            partyTicketCooltimeItem = value; 
        }
    }

    /// <summary>
    /// Only the setter raises UpdateHeartCoolTimeState; reading has no side effect.
    /// </summary>
    public static int HeartCooltime {
        get{
            return heartCooltime;
        }
        set{
            heartCooltime = value;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateHeartCoolTimeState);
        }
    }

    /// <summary>
    /// Write-only; assigning raises UpdateCurrencyState rather than a cooltime event, and
    /// GetCoolTime is the reader.
    /// </summary>
    public static List<LRCooltime> Cools {
        set{
            cools = value;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
        }
    }

    /// <summary>
    /// Returns the first cooltime whose type matches, or null when the list is null or has no
    /// match.
    /// </summary>
    public static LRCooltime GetCoolTime(LRCoolTimeItemType type)
    {
        if (cools == null)
        {
            return null;
        }
        return cools.Find((LRCooltime cool) => { return cool.type == type; });
    }

    public static bool BadgeRewardToday {
        get{ 
            return badgeRewardToday; 
        }set{ 
            badgeRewardToday = value; 
        }
    }

	/// <summary>
	/// Inside the editor the getter reports false whatever was stored; the setter still stores the
	/// value, which the getter returns outside the editor.
	/// </summary>
	public static bool IsGuestLogin {
		get
		{
			if (Application.isEditor) {
				return false;
			}
			return isGuestLogin;
		}
		set{
			isGuestLogin = value;
		}
	}

    public static int FriendCount {
        get{ 
            return friendCount; 
        }set{ 
            friendCount = value; 
        }
    }

    /// <summary>
    /// A null theme logs an error and returns before the UpdateThemeState event. Every account
    /// theme with the same themeNo is replaced by a GameInfoDB-filled copy; a themeNo the account
    /// lacks adds nothing, yet the event still fires.
    /// </summary>
    public static void SetTheme(LRTheme theme)
    {
        if (theme == null)
        {
            CommonDebugLog.LogError("Set Theme is null");
            return;
        }

        for (int i = 0; i < GetAccount().themes.Count; i++)
        {
            if (theme.themeNo == GetAccount().themes[i].themeNo)
            {
                GetAccount().themes[i] = GameInfoDB.GetThemeInfo(theme);
            }
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateThemeState);
    }

    public static LRTheme GetTheme(LRThemeNo themeNo)
    {
        return GetTheme((int)themeNo);
    }

    /// <summary>
    /// When the account lacks the theme, a new GameInfoDB-filled LRTheme is returned without being
    /// added to the account, so changes to it are not kept there.
    /// </summary>
    public static LRTheme GetTheme(int themeNo)
    {
        LRTheme theme = GetAccount().themes.Find((LRTheme t) => { return t.themeNo == themeNo; });
        if (theme == null)
        {
            theme = GameInfoDB.GetThemeInfo(new LRTheme(themeNo));
        }
        return theme;
    }

    public static LRTheme GetCurrentTheme()
    {
        return GetTheme((int)ThemeNo);
    }

    /// <summary>
    /// Looks up the THEME unlock entry for themeId and returns its max, or 1 when no entry exists.
    /// Example: with no THEME entry for themeId 3 the condition is 1.
    /// </summary>
    public static int GetUnlockCondition(int themeId)
    {
        LRTrophyUnlockInfo info = GetTrophyUnlockInfos().Find((LRTrophyUnlockInfo i) => {  return i.category == LRTrophyUnlockCategory.THEME && i.contentId == themeId; });

        if (info == null) {
            return 1;
        } else {
            return info.max;
        }
    }

    /// <summary>
    /// Same lookup over STAGE entries keyed by chapter id, also defaulting to 1.
    /// </summary>
    public static int GetChapterUnlockCondition(int chapterId)
    {
        LRTrophyUnlockInfo info = GetTrophyUnlockInfos().Find((LRTrophyUnlockInfo i) => { return i.category == LRTrophyUnlockCategory.STAGE && i.contentId == chapterId; });

        if (info == null)
        {
            return 1;
        }
        else
        {
            return info.max;
        }
    }

    /// <summary>
    /// Loaded once and kept for the rest of the session, since Reset does not clear it.
    /// </summary>
    public static List<LRTrophyUnlockInfo> GetTrophyUnlockInfos()
    {
        if (trophyUnlockInfos == null) {
            trophyUnlockInfos = GameInfoDB.GetTrophyUnlockInfos();
        }
        return trophyUnlockInfos;
    }

    public static LRThemeNo ThemeNo {
        get{
            return themeNo;
        }
        set{
            themeNo = value;
        }
    }

    /// <summary>
    /// Adds or replaces by itemId. A match is replaced in place with a GameInfoDB-filled copy of
    /// cha, otherwise the copy is appended; either way the returned object is the one now held in
    /// the account list, not cha. Passing isVirtual true stores the character but skips the profile
    /// log, UI event and MATManager checks.
    /// </summary>
    public static LRCharacter SetCharacter(LRCharacter cha, GachaType type = GachaType.NONE, bool isVirtual = false)
    {
        // Creates the list on first use so the search below works on a new account.
        if (GetAccount().characters == null)
        {
            GetAccount().characters = new List<LRCharacter>();
        }
        LRCharacter resultChar = null;
        bool isAdd = false;
        for (int i = 0; i < GetAccount().characters.Count; i++)
        {
            if (cha.itemId == GetAccount().characters[i].itemId)
            {
                GetAccount().characters[i] = GameInfoDB.GetCharacter(cha);
                isAdd = true;
                resultChar = GetAccount().characters[i];
                break;
            }
        }
        if (!isAdd)
        {
            resultChar = GameInfoDB.GetCharacter(cha);
            GetAccount().characters.Add(resultChar);
        }

        if (!isVirtual)
        {
            LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()).Character(new LRCharInfoLogData(resultChar)), true);
            LRGrowthyManager.FlushAllEvents();

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
            // Passes the total number of stored characters, checked against a target of 5.
            MATManager.CheckAndMeasureEvent(LRPreferType.MAT_CHAR_5HAVE, MAT_EVENT.character_5th, 5, GetAccount().characters.Count);
            if (type == GachaType.NORMAL)
            {
                MATManager.CheckAndMeasureEvent(LRPreferType.MAT_NORMAL_GACHA_3TIME, MAT_EVENT.gacha_3rd, 3, -1);
            }
        }
        
        return resultChar;
    }

    /// <summary>
    /// Clears freeEvent on every character first, so characters from ended events lose it even when
    /// the method returns early below. The account's characters list has to exist already for this
    /// loop.
    /// </summary>
    public static void UpdateFreeChanceEvent()
    {   
        foreach (LRCharacter cha in GetAccount().characters)
        {
            cha.freeEvent = null;
        }

        // Free events are applied only after the beginner lobby tutorial is done and only when a
        // free event list has been received.
        if (!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE)) return;

        if (FreeEvents == null) return;

        foreach (LRFreeExperienceEvent freeEvent in FreeEvents)
        {
            // For each event inside its time window, the first unowned character with the event's
            // itemId gets the event and the free-chance levels, then is stored again through
            // SetCharacter with isVirtual true, so no logs or UI events are sent.
            if (GameInfoManager.OnTime(freeEvent.pStart, freeEvent.pEnd))
            {
                LRCharacter tempCha = GetAccount().characters.Find((LRCharacter cha) =>
                {
                    return cha.having.Equals(false) && cha.itemId == freeEvent.itemId;
                });
               
                if (tempCha != null)
                {
                    tempCha.freeEvent = freeEvent;
                    tempCha.level = LRCharacter.FREE_CHANCE_LEVEL;
                    tempCha.skillLevel = LRCharacter.FREE_CHANCE_SKILL_LEVEL;
                    tempCha = SetCharacter(tempCha, GachaType.NONE, true);                    
                }
            }
        }
    }

    public static LRCharacter GetCharacter(int id)
    {
        return GetAccount().characters.Find((LRCharacter cha) => { return cha.itemId == id; });
    }

    /// <summary>
    /// True when at least one stored character has isNew set.
    /// </summary>
    public static bool HasNewCharacter()
    {
        return GetAccount().characters.Find((LRCharacter cha) => { bool value = true; return cha.isNew == value; }) != null;
    }

    public static bool HasNewCharacterType(LRCharacterType type)
    {
        return GetAccount().characters.Find((LRCharacter cha) => { return cha.isNew && cha.characterType == type; }) != null;
    }

    /// <summary>
    /// Counts only owned characters, unlike characters.Count.
    /// </summary>
    public static int GetHavingCharacterCount()
    {
        return GetAccount().characters.FindAll((LRCharacter cha) => { return cha.having; }).Count;
    }

    /// <summary>
    /// Starts from the character id saved for the chapter in preferences; the saved id is kept only
    /// if that character exists, has the requested type and is owned. Chapter ids outside the four
    /// cases keep id 0, so the search goes straight to the fallbacks.
    /// </summary>
    public static LRCharacter GetChapterUsedCharacter(LRChapterID chapterId, LRCharacterType characterType)
    {
        int chagameData = 0;
        switch (chapterId)
        {
            case LRChapterID.GARDEN_1001:
                chagameData = MUPreference.GetInt(LRPreferType.USED_CHA_CHAPTER_GARDEN_1001, 0);
                break;
            case LRChapterID.SPACE_1002:
                chagameData = MUPreference.GetInt(LRPreferType.USED_CHA_CHAPTER_SPACE_1002, 0);
                break;
            case LRChapterID.WEST_1003:
                chagameData = MUPreference.GetInt(LRPreferType.USED_CHA_CHAPTER_WEST_1003, 0);
                break;
            case LRChapterID.FOREST_1004:
                chagameData = MUPreference.GetInt(LRPreferType.USED_CHA_CHAPTER_FOREST_1004, 0);
                break;
            default:
                break;
        }

        LRCharacter cha = GetCharacter(chagameData);

        if (cha == null || !cha.characterType.Equals(characterType) || cha.having != true)
        {
            //챕터의 마지막 캐릭터도 없으면 가지고 있는 캐릭터중 처음꺼를 넣어준다.
            cha = GetAccount().characters.Find((LRCharacter c) => { return c.characterType == characterType && c.having; });

            // The last fallback can still return null when the default id is not in the account's
            // character list.
            if (cha == null)
            {
                //가지고 있는 캐릭터도 없으면 코니를 넣어준다. 각 캐릭터의 기본 스킨 id를 넣어주어야한다.
                cha = GetCharacter(GetDefaultCharacterId(characterType));
            }
        }

        return cha;
    }

    //캐릭터의 가장 기본이 되는 스킨의 id를 반환. 디비 정보가 바뀌면 여기도 바꿔줘야한다. (디비 id의 마지막 숫자가 0은 기본 스킨을 의미한다고 볼때)
    public static int GetDefaultCharacterId(LRCharacterType chaType)
    {
        // Any type without its own case gets the same id as CONY.
        switch (chaType)
        {
            case LRCharacterType.CONY:
                return 200004;
            case LRCharacterType.BROWN:
                return 210003;
            case LRCharacterType.JESSICA:
                return 230000;
            case LRCharacterType.LEONARD:
                return 240000;
            default:
                return 200004;
        }
    }

    public static int Runner {
        get{
            return firstRunner;
        }
        set{
            firstRunner = value;
        }
    }

    public static int SecondRunner {
        get{
            return secondRunner;
        }
        set{
            secondRunner = value;
        }
    }

    public static int ThirdRunner {
        get{
            return thirdRunner;
        }
        set{
            thirdRunner = value;
        }
    }

    /// <summary>
    /// Zero counts as unset, so while partyRunner stays 0 the getter reads the preference on every
    /// call, defaulting to Runner. Example: with nothing saved and Runner 5, it returns 5 and
    /// caches it; if Runner is also 0, the next call reads the preference again.
    /// </summary>
    public static int PartyRunner
    {
        get
        {
            if (partyRunner == 0)
            {
                partyRunner = MUPreference.GetInt(LRPreferType.PARTYTIME_RUNNER, GameInfoManager.Runner);
            }
            return partyRunner;
        }
        // The setter also writes the preference, so later loads in the getter read the chosen
        // runner back.
        set
        {
            partyRunner = value;
            MUPreference.SetInt(LRPreferType.PARTYTIME_RUNNER, partyRunner);
        }
    }

    public static int SecondSlotPrice {
        get{ 
            return secondSlotPrice;
        }
        set{ 
            secondSlotPrice = value;
        }
    }

    public static int ThirdSlotPrice {
        get{ 
            return thirdSlotPrice;
        }
        set{ 
            thirdSlotPrice = value;
        }
    }

    /// <summary>
    /// The sale product is chosen whenever a REVIVE_SALE entry exists in the game event list,
    /// without checking its time window through OnTime. Returns the shop price for the chosen type,
    /// or 0 when the shop list has no such product.
    /// </summary>
    public static int RevivePrice {
        get {
            LRShopProductType type = LRShopProductType.REVIVE_TICKET_RUBY;
            if (GetGameEvent(GameEventCategory.REVIVE_SALE) != null)
            {
                type = LRShopProductType.REVIVE_TICKET_RUBY_SALE;
            }
            LRShopInfo info = GetShopInfoByType(type);
            if (info != null)
            {
                return info.price;
            }
            return 0;
        }
    }

    public static LRCompetitionEvent CompetitionEvent {
        get{ 
            return competitionEvent; 
        }
        set{ 
            competitionEvent = value; 
        }
    }

    /// <summary>
    /// Returns the stored event only when its episode limit fits the theme: the matching theme
    /// limit, with WEST paired to WESTERN, or ALL for every theme. Example: episode SPACE with
    /// themeNo GARDEN gives null; episode ALL with GARDEN gives the event.
    /// </summary>
    public static LRCompetitionEvent GetCompetitionEvent(LRThemeNo themeNo) {
        if (competitionEvent == null) return null;
        bool isLImit = false;
        switch (themeNo) {
            case LRThemeNo.GARDEN:
                if (competitionEvent.episode == CompetitionEpisodeLimitType.GARDEN) {
                    isLImit = true;
                }
                break;
            case LRThemeNo.SPACE:
                if (competitionEvent.episode == CompetitionEpisodeLimitType.SPACE) {
                    isLImit = true;
                }
                break;
            case LRThemeNo.WEST:
                if (competitionEvent.episode == CompetitionEpisodeLimitType.WESTERN) {
                    isLImit = true;
                }
                break;
            case LRThemeNo.FOREST:
                if (competitionEvent.episode == CompetitionEpisodeLimitType.FOREST) {
                    isLImit = true;
                }
                break;
        }

        if (competitionEvent.episode == CompetitionEpisodeLimitType.ALL) {
            isLImit = true;
        }

        return isLImit ? competitionEvent : null;
    }

    /// <summary>
    /// Goes through the CompetitionEvent property and then raises UpdateChallengeEvent; assigning
    /// the property directly raises nothing.
    /// </summary>
    public static void SetCompetitionEvent(LRCompetitionEvent competitionEvent)
    {
        CompetitionEvent = competitionEvent;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateChallengeEvent);
    }

    /// <summary>
    /// For a held material the change is logged as new minus old amount, only when a reason is
    /// given and the amount moved; the held object is then updated by Copy, so references to it
    /// stay valid. Example: held 3, incoming 5 logs +2. A new material is appended as a
    /// GameInfoDB-filled copy and, with a reason, logged with its full amount.
    /// </summary>
    public static void SetMaterial(LRMaterial material, LRG_ITEM_RSN reason = LRG_ITEM_RSN.NONE, string desc = "")
    {
        LRMaterial mt = GetAccount().materials.Find((LRMaterial mat) => { return mat.itemId == material.itemId; });

        if (mt != null)
        {
            if (reason != LRG_ITEM_RSN.NONE && material.amount != mt.amount)
            {
                string itemName = GameInfoDB.GetMaterialEnglishName(mt.itemId);

                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.MATERIAL, mt.itemId.ToString(), itemName, material.amount - mt.amount).ReasonCode(reason).ReasonDetail(desc));
            }

            mt.Copy(GameInfoDB.GetMaterialInfo(material));
        }
        else
        {
            LRMaterial mat = GameInfoDB.GetMaterialInfo(material);
            GetAccount().materials.Add(mat);

            if (reason != LRG_ITEM_RSN.NONE)
            {
                string itemName = GameInfoDB.GetMaterialEnglishName(mat.itemId);

                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.MATERIAL, mat.itemId.ToString(), itemName, mat.amount).ReasonCode(reason).ReasonDetail(desc));
            }
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMaterialState);
    }

    /// <summary>
    /// Walks the level-up requirements in list order and returns the first material whose held
    /// amount is below maxAmount, or null when all are covered. Entries with itemId 0 are skipped;
    /// a material the player does not hold is checked using a GameInfoDB-filled new LRMaterial.
    /// </summary>
    public static LRMaterial GetNotEnoughLevelUpMaterial(LRCharacter cha)
    {
        foreach (LRCharacterLevelUpMaterialInfo info in cha.lvUpMatList)
        {
            if (info.itemId == 0)
            {
                continue;
            }
            LRMaterial tempMat = GetMaterialById(info.itemId);

            if (tempMat == null)
            {
                tempMat = GameInfoDB.GetMaterialInfo(new LRMaterial(info.itemId));
            }

            if (tempMat.amount < info.maxAmount)
            {
                return tempMat;
            }
        }
        return null;
    }

    public static LRMaterial GetMaterialById(int itemId)
    {
        return GetAccount().materials.Find((LRMaterial mat) => { return mat.itemId == itemId; });
    }

    /// <summary>
    /// A null ticket changes nothing and raises no event. Each of the four counts that differs is
    /// logged as new minus old before all four are overwritten. Example: normalGacha 2 and nGacha 5
    /// logs +3.
    /// </summary>
    public static void SetTicket(LRTicket ticket, LRG_ITEM_RSN reason, string detail = "")
    {
        if (ticket != null)
        {
            if (GetAccount().normalGacha != ticket.nGacha)
            {
                int tempAmount = ticket.nGacha - GetAccount().normalGacha;
                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.NORMAL_CHARACTER_GACHA).ToString(), LRTicketType.NORMAL_CHARACTER_GACHA.ToString(), tempAmount).ReasonCode(reason).ReasonDetail(detail));
            }

            if (GetAccount().premiumGacha != ticket.pGacha)
            {
                int tempAmount = ticket.pGacha - GetAccount().premiumGacha;
                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.PREMIUM_CHARACTER_GACHA).ToString(), LRTicketType.PREMIUM_CHARACTER_GACHA.ToString(), tempAmount).ReasonCode(reason).ReasonDetail(detail));
            }

            if (GetAccount().materialGacha != ticket.mGacha)
            {
                int tempAmount = ticket.mGacha - GetAccount().materialGacha;
                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.MATERIAL_GACHA).ToString(), LRTicketType.MATERIAL_GACHA.ToString(), tempAmount).ReasonCode(reason).ReasonDetail(detail));
            }

            if (GetAccount().reviveTicket != ticket.rTicket)
            {
                int tempAmount = ticket.rTicket - GetAccount().reviveTicket;
                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (100000 + (int)LRTicketType.REVIVE_TICKET).ToString(), LRTicketType.REVIVE_TICKET.ToString(), tempAmount).ReasonCode(reason).ReasonDetail(detail));
            }

            GetAccount().normalGacha = ticket.nGacha;
            GetAccount().premiumGacha = ticket.pGacha;
            GetAccount().materialGacha = ticket.mGacha;
            GetAccount().reviveTicket = ticket.rTicket;

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateGachaTicketState);
        }
    }

    /// <summary>
    /// Only positive parts are added; zero or negative parts leave their counts as they are.
    /// UpdateGachaTicketState fires even when nothing was added.
    /// </summary>
    public static void AddTicket(LRTicket ticket, LRG_ITEM_RSN reason, string detail = "")
    {        
        if (ticket.nGacha > 0)
        {
            GetAccount().normalGacha += ticket.nGacha;
            LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.NORMAL_CHARACTER_GACHA).ToString(), LRTicketType.NORMAL_CHARACTER_GACHA.ToString(), GetAccount().normalGacha).ReasonCode(reason).ReasonDetail(detail));        
        }

        if (ticket.pGacha > 0)
        {
            GetAccount().premiumGacha += ticket.pGacha;
            LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.PREMIUM_CHARACTER_GACHA).ToString(), LRTicketType.PREMIUM_CHARACTER_GACHA.ToString(), GetAccount().premiumGacha).ReasonCode(reason).ReasonDetail(detail));
        }

        if (ticket.mGacha > 0)
        {
            GetAccount().materialGacha += ticket.mGacha;
            LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (110000 + (int)LRTicketType.MATERIAL_GACHA).ToString(), LRTicketType.MATERIAL_GACHA.ToString(), GetAccount().materialGacha).ReasonCode(reason).ReasonDetail(detail));
        }

        if (ticket.rTicket > 0)
        {
            GetAccount().reviveTicket += ticket.rTicket;
            LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, (100000 + (int)LRTicketType.REVIVE_TICKET).ToString(), LRTicketType.REVIVE_TICKET.ToString(), GetAccount().reviveTicket).ReasonCode(reason).ReasonDetail(detail));
        }

        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateGachaTicketState);
    }

    /// <summary>
    /// Reads the same field as PremiumCharacterGachaPrice.
    /// </summary>
    public static int GetPremiumCharacterGachaPrice()
    {
        return premiumCharacterGacha;
    }

    public static int NormalCharacterGachaPrice {
        get{ 
            return normalCharacterGacha; 
        }
        set { 
            normalCharacterGacha = value;
        }
    }

    public static int PremiumCharacterGachaPrice {
        get{ 
            return premiumCharacterGacha; 
        }
        set { 
            premiumCharacterGacha = value;
        }
    }

    public static int MaterialGachaPrice {
        get{ 
            return materialGacha; 
        }
        set { 
            materialGacha = value;
        }
    }

    /// <summary>
    /// True for an account with no characters; otherwise true when some character with gacha value
    /// 1 is not yet at maximum skill level.
    /// </summary>
    public static bool CanChaCoinGacha()
    {
        if (GetAccount().characters.Count == 0)
        {
            return true;
        }

        return GetAccount().characters.Find((LRCharacter c) => { return c.gacha == 1 && !c.IsMaxSkillLevel(); }) != null;
    }//캐릭터를 하나라도 최대 스킬 업그레이드를 하지 않았는지 확인

    /// <summary>
    /// Same rule for characters with gacha value 2.
    /// </summary>
    public static bool CanChaRubyGacha()
    {
        if (GetAccount().characters.Count == 0)
        {
            return true;
        }

        return GetAccount().characters.Find((LRCharacter c) => { return c.gacha == 2 && !c.IsMaxSkillLevel(); }) != null;
    }//캐릭터를 하나라도 최대 스킬 업그레이드를 하지 않았는지 확인

    /// <summary>
    /// Material gacha and revive tickets do not count here.
    /// </summary>
    public static bool HasGachaTicket()
    {
        return GetAccount().premiumGacha > 0 || GetAccount().normalGacha > 0;
    }

    /// <summary>
    /// A held item's amount is updated in place and the difference logged with whatever reason is
    /// passed, including NONE; an equal amount sends nothing. A new item is appended as a
    /// GameInfoDB-filled copy and logged with its full amount only when that amount is non-zero.
    /// </summary>
    public static void SetBoostItem(LRBoostItem boost, LRG_ITEM_RSN reason = LRG_ITEM_RSN.NONE, string detail = "")
    {
        LRBoostItem item = GetAccount().boostItems.Find((LRBoostItem boostItem) => { return boostItem.itemId == boost.itemId; });

        if (item != null)
        {
            if (item.amount != boost.amount)
            {
                int tempAmount = boost.amount - item.amount;
                item.amount = boost.amount;

                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, boost.itemId.ToString(), GameInfoDB.GetBoostItemEnglishName(boost.itemId), tempAmount).ReasonCode(reason).ReasonDetail(detail));
            }
        }
        else
        {
            GetAccount().boostItems.Add(GameInfoDB.GetBoostItem(boost));
            if (boost.amount != 0)
            {
                LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, boost.itemId.ToString(), GameInfoDB.GetBoostItemEnglishName(boost.itemId), boost.amount).ReasonCode(reason).ReasonDetail(detail));
            }
        }

        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBoostItemState);
    }

       /// <summary>
       /// Replaces only the first effect with the same itemId; an itemId the account lacks is not
       /// added, but UpdateUserEffectState still fires.
       /// </summary>
       public static void SetUserEffect(LRUserEffect userEffect)
       {
        for (int i = 0; i < GetAccount().userEffects.Count; i++)
        {
            if (GetAccount().userEffects[i].itemId == userEffect.itemId)
            {
                GetAccount().userEffects[i] = GameInfoDB.GetUserEffectInfo(userEffect);
                break;
            }
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateUserEffectState);
    }

    /// <summary>
    /// Reads false while no party state exists; the setter creates an empty LRPartyState first so
    /// the flag can be stored before the server state arrives.
    /// </summary>
    public static bool IsPartyOpend
    {
        get
        {
            if(partyState == null)
            {
                return false;
            }
            return partyState.opend;
        }
        set
        {
            if (partyState == null)
            {
                partyState = new LRPartyState();
            }
            partyState.opend = value;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdatePartyTimeState);
        }  
    }

    public static bool HasPartyTimeReward
    {
        get
        {
            if (partyState == null)
            {
                return false;
            }
            return partyState.reward;
        }
        // The setter needs partyState to exist already, from SetPartyTimeState or the IsPartyOpend
        // setter.
        set
        {
            partyState.reward = value;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdatePartyTimeState);
        }
    }

    /// <summary>
    /// Reads 0 and ignores writes while no party state exists; writing raises no UI event.
    /// </summary>
    public static int PartyTimeMsgCount {
        get{ 
            if (partyState != null) {
                return partyState.messageCnt;
            }
            return 0; 
        }
        set {             
            if (partyState != null) {
                partyState.messageCnt = value;
            }
        }
    } 

    /// <summary>
    /// Stores the state object itself and copies its partyClose into the separate field read by
    /// PartyClose; state must not be null.
    /// </summary>
    public static void SetPartyTimeState(LRPartyState state)
    {
        partyState = state;
        partyClose = state.partyClose;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdatePartyTimeState);
    }

    public static List<LRBadgeInfo> GetBadgeList()
    {
        if (badgeList == null)
        {
            badgeList = GameInfoDB.GetBadgeInfoList();
        }
        return badgeList;
    }

    /// <summary>
    /// Returns the first badge whose range holds trophyAmount, both bounds inclusive, so at a
    /// shared boundary the earlier entry wins. Example: ranges 0 to 100 and 100 to 200 with amount
    /// 100 give the first badge; no match gives null.
    /// </summary>
    public static LRBadgeInfo GetBadge(int trophyAmount)
    {
        return GetBadgeList().Find((LRBadgeInfo b) => { return b.trophyAmount <= trophyAmount && b.nextAmount >= trophyAmount; });
    }

    public static void SetUnReadMessageCount(int unReadMessageCount)
    {
        GetAccount().unreadMessageCnt = unReadMessageCount;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMessageState);
    }

    public static int GetUnReadMessageCount()
    {
        return GetAccount().unreadMessageCnt;
    }

    public static void SetChallengeQuestCount(int count)
    {
        GetAccount().cQuestCnt = count;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateQuestState);
    }

    public static int GetChallengeQuestCount()
    {
        if (GetAccount() == null)
        {
            return 0;
        }
        return GetAccount().cQuestCnt;
    }

    public static void SetDailyQuestCount(int count)
    {
        GetAccount().dQuestCnt = count;
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateQuestState);
    }

    public static int GetDailyQuestCount()
    {
        return GetAccount().dQuestCnt;
    }

    public static List<LRShopInfo> GetShopInfoList()
    {
        return shopInfoList;
    }

    public static void SetShopInfoList(List<LRShopInfo> shopInfoList)
    {
        GameInfoManager.shopInfoList = shopInfoList;
    }

    /// <summary>
    /// Returns the first entry of the given type, or null when none matches.
    /// </summary>
    public static LRShopInfo GetShopInfoByType(LRShopProductType type)
    {
        return shopInfoList.Find((LRShopInfo info) => { return info.type == type; });
    }

    public static LRChapter GetChapter(int chapterId)
    {
        return GetAccount().chaps.Find((LRChapter chapter) => { return chapter.chapterId == chapterId; });
    }

    public static LRChapter GetChapter(LRChapterID chapterId)
    {
        return GetChapter((int)chapterId);
    }

    /// <summary>
    /// Replaces every chapter with the same chapterId by a GameInfoDB-filled copy; an unknown
    /// chapter is not added, but UpdateChapter still fires.
    /// </summary>
    public static void SetChapter(LRChapter chapter)
    {
        for (int i = 0; i < GetAccount().chaps.Count; i++)
        {
            if (GetAccount().chaps[i].chapterId == chapter.chapterId)
            {
                GetAccount().chaps[i] = GameInfoDB.GetChapterInfo(chapter);
            }
        }
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateChapter);
    }

    /// <summary>
    /// A chapter counts as current when its theme is the selected ThemeNo.
    /// </summary>
    public static bool IsCurrentChapter(LRChapter chapter)
    {
        return GameInfoManager.ThemeNo == chapter.themeNo;
    }

    /// <summary>
    /// Locked while the unlock point is above the player's trophies or level; reaching it exactly
    /// unlocks. Example: unlockPoint 3 and trophy 3 is unlocked. Any other unlock category is
    /// treated as locked.
    /// </summary>
    public static bool IsChapterLocked(LRChapter chapter)
    {
        switch (chapter.unlockCategory)
        {
            case LRChapterUnlockCategory.TROPHY:
                return chapter.unlockPoint > GetAccount().trophy;
            case LRChapterUnlockCategory.LEVEL:
                return chapter.unlockPoint > GetAccount().level;
            default:
                return true;
        }        
    }

    public static List<LRGameRanking> ScoreRanking {
        get {
            return scoreRankingList;
        }
        set {
            scoreRankingList = value;
        }
    }

    public static List<LRGameRanking> TrophyRanking {
        get {
            return trophyRankingList;
        }
        set {
            trophyRankingList = value;
        }
    }

    /// <summary>
    /// Replaces any bonus not yet checked with a new LoginBonus built from the three values.
    /// </summary>
    public static void SetLoginBonus(int accumulatePresent, string accumulatePresentMsg, int accumulateRewardAmount)
    {       
        loginBonus = new LoginBonus(){ accumulatePresent =  accumulatePresent,  accumulatePresentMsg =  accumulatePresentMsg,  accumulateRewardAmount =  accumulateRewardAmount} ;        
    }

    public static LoginBonus GetLoginBonus()
    {
        return loginBonus;
    }

    public static void SetCheckedLoginBonus()
    {
        loginBonus = null;
    }

    public static LoginEvent LoginEvent
    {
        get
        {
            return loginEvent;
        }
        set
        {
            loginEvent = value;
        }
    }

    public static List<LRGachaEvent> GachaEvents
    {
        get
        {
            return gachaEvents;
        }
        set
        {
            gachaEvents = value;
        }
    }

    /// <summary>
    /// Returns the first event of the given gacha type, with no time window check.
    /// </summary>
    public static LRGachaEvent GetGachaEvent(GachaType type)
    {
        if(gachaEvents == null)
        {
            return null;
        }

        return gachaEvents.Find((LRGachaEvent ev) => { return ev.category == type; });
    }

    public static List<LRGameEvent> GameEvents
    {
        get
        {
            return gameEvents;
        }
        set
        {
            gameEvents = value;
        }
    }

    public static LRGameEvent GetGameEvent(GameEventCategory cat)
    {
        if (gameEvents == null)
        {
            return null;
        }
        return gameEvents.Find((LRGameEvent ev) => { return ev.category == cat; });
    }

    /// <summary>
    /// Tests only the first event of the category found by GetGameEvent against OnTime.
    /// </summary>
    public static bool IsGameEventOn(GameEventCategory cat)
    {
        LRGameEvent ev = GetGameEvent(cat);
        return ev != null && OnTime(ev.pStart, ev.pEnd);
    }

    /// <summary>
    /// Matches both category and value, returning the first such event.
    /// </summary>
    public static LRGameEvent GetGameEvent(GameEventCategory cat, int value)
    {
        if (gameEvents == null)
        {
            return null;
        }
        return gameEvents.Find((LRGameEvent ev) => { return ev.category == cat && ev.value == value; });
    }

	public static List<LRActionEvent> ActionEvents
	{
		get
		{
			return actionEvents;
		}
		
		set
		{
			actionEvents = value;
		}
	}

	public static bool IsActionEventOn(ActionEventCategory cat)
	{
		LRActionEvent ev = GetActionEvent(cat);
		return ev != null && OnTime(ev.pStart, ev.pEnd);
	}

	public static LRActionEvent GetActionEvent(ActionEventCategory cat)
	{
		if (actionEvents == null)
		{
			return null;
		}
		return actionEvents.Find((LRActionEvent ev) => { return ev.category == cat; });
	}

	/// <summary>
	/// FindAll returns a new list, empty when nothing matches; null comes back only when
	/// actionEvents is null.
	/// </summary>
	public static List<LRActionEvent> GetActionEvents(ActionEventCategory cat)
	{
		if (actionEvents == null)
		{
			return null;
		}
		return actionEvents.FindAll((LRActionEvent ev) => { return ev.category == cat; });
	}

	public static LRActionEvent GetActionEvent(string eventId)
	{
		if (actionEvents == null)
		{
			return null;
		}
		return actionEvents.Find((LRActionEvent ev) => { return ev.eventId.Equals(eventId); });
	}

	/// <summary>
	/// Copies the completion and reward flags onto the first event with the same eventId;
	/// UpdateActionEvents fires only when such an event is found.
	/// </summary>
	public static void SetActionEventState(LRActionEventComplete completeState)
	{
		if (actionEvents != null)
		{
			CommonDebugLog.Log("SetActionEventState");
			LRActionEvent actionEvent = actionEvents.Find((LRActionEvent ev) => { return ev.eventId.Equals(completeState.eventId); });
			if (actionEvent != null) {
				actionEvent.completeYn = completeState.completeYn;
				actionEvent.receiveRewardYn = completeState.receiveRewardYn;                
                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateActionEvents);
			}
		}
	}

    public static List<LRFreeExperienceEvent> FreeEvents
    {
        get
        {
            return freeEvents;
        }
        set
        {
            freeEvents = value;
        }
    }

    public static List<LRTextNotice> TextNotics
    {
        get
        {
            return tNoti;
        }
        set
        {
            tNoti = value;
        }
    }

    public static List<LRImageNotice> ImageNotics
    {
        get
        {
            return iNoti;
        }
        set
        {
            iNoti = value;
        }
    }

    public static List<LRPreWeekRankingReward> WeekRewards {
        get {
            return wRewards;
        }
        set {
            wRewards = value;
        }
    }

    /// <summary>
    /// Exposes the weeklyRanking field under this name.
    /// </summary>
    public static long WeekRewardEndTime {
        get {
            return weeklyRanking;
        }
        set {
            weeklyRanking = value;
        }
    }

    public static long PartyClose {
        get {
            return partyClose;
        }
        set {
            partyClose = value;
        }
    }

    /// <summary>
    /// True only between finishing MENU_LOBBY_BEGINNER_MODE and finishing MENU_COND_END_BEGINNER.
    /// </summary>
    public static bool IsBeginner
    {
        get {
            if (!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE)) {
                return false;
            }
            if (LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_COND_END_BEGINNER)) {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Builds one READY entry per type up to MAX when no list exists, and clears the update flag
    /// since nothing has changed yet.
    /// </summary>
    public static List<int> GetTutorials()
    {
        if (tutorials == null)
        {
            tutorials = new List<int>();
            int max = (int)LRTutorialType.MAX;
            for (int i = 0; i < max; i++)
            {
                tutorials.Add((int)LRTutorialState.READY);
            }            
            tutoialUpdate = false;
        }
        return tutorials;
    }

    /// <summary>
    /// A null or empty list is ignored and the current states are kept. The caller's list object
    /// itself is stored, so later UpdateTutorial writes go into it.
    /// </summary>
    public static void SetTutorials(List<int> datas)
    {       
        if (datas != null && datas.Count > 0)
        {
            tutorials = datas;
            tutoialUpdate = false;
        }
    }

    /// <summary>
    /// The update flag is raised only when the stored state differs, so writing the same state
    /// again leaves TutorialUpdate as it was. The tutorial list must hold an entry at the type's
    /// index.
    /// </summary>
    public static void UpdateTutorial(LRTutorialType tutorialType, LRTutorialState state)
    {        
        if (GetTutorials()[(int)tutorialType] != (int)state)
        {
            tutoialUpdate = true;
        }
        GetTutorials()[(int)tutorialType] = (int)state;      
    }

    public static bool TutorialUpdate {
        get { 
            return tutoialUpdate; 
        }
    }

    /// <summary>
    /// Start is inclusive and end exclusive, on the server-adjusted clock. Example: start 1000 and
    /// end 2000 count as on at 1000 and 1999 and off at 2000.
    /// </summary>
    public static bool OnTime(long startTime, long endTime)
    {
        long current = CurrentMillis.Millis;

        return startTime <= current && endTime > current;
    }

    /// <summary>
    /// The offset is zeroed first because CurrentMillis.Millis already subtracts it; that way
    /// Millis gives the raw device time before the new difference is taken. Example: device
    /// 1,000,500 and server 1,000,000 give offset 500, so later Millis readings are 500 lower than
    /// the device clock.
    /// </summary>
    public static long ServerTime {
        set {
            serverTimeOffset = 0;
            serverTimeOffset = CurrentMillis.Millis - value;
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);

            CommonDebugLog.Log("ServerTime Offset : " + serverTimeOffset);
        }
    }



    /// <summary>
    /// Nested clock used by OnTime and the ServerTime setter; it reads the outer class's
    /// serverTimeOffset.
    /// </summary>
    public static class CurrentMillis
    {
        public static readonly DateTime Jan1St1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static long Millis
        {
            get
            {    
                // Milliseconds since the Unix epoch in UTC, minus the server offset; the cast
                // drops the fractional millisecond.
                return (long) (DateTime.UtcNow - Jan1St1970).TotalMilliseconds - serverTimeOffset;
            }
        }

    }
  

    /// <summary>
    /// Clears only the account, badge list and tutorial states; the next GetAccount and
    /// GetTutorials calls rebuild them empty, while events, prices, runners, theme and other fields
    /// keep their values.
    /// </summary>
    public static void Reset()
    {
        account = null;
        badgeList = null;
        tutorials = null;
    }

}
