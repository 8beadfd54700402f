/*
 * Wraps each game server endpoint in a static method that builds a request object, sends it
 * through LRServer<TReq,TRes>.Request and handles the reply in an anonymous callback. Every
 * request is stamped with the identity kept in static fields. Login or LineLogin fills userKey,
 * sessionToken, memberNumber and serverId. The start-game calls store gameToken, which the
 * matching result calls send back, so a login must come first and a start must come before its
 * result. On success most callbacks copy reply data into GameInfoManager, send Growthy logs by
 * comparing the cached account with the reply, then invoke the caller's delegate. On failure most
 * pass the code to HandleError, which shows a popup and does not call the delegate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;

public class LRServerAPI : GameObjectSingleton<LRServerAPI>
{
    /// <summary>
    /// Callback types for the public request methods. Each receives the reply object, whose result
    /// field holds the server status code. Several delegates share ResBase or another response
    /// type, so the delegate name, not the payload type, tells which call it answers. Callers
    /// should read res.result where a method hands failures through instead of routing them to
    /// HandleError.
    /// </summary>
    public delegate void deLoginResp(ResLogin resp);
    public delegate void deLineVerifyResp(ResBase resp); // LINE
    public delegate void deThemeInfoResp(ResThemeInfo resp);
    public delegate void deGameInfoResp(ResGameInfo resp);
    public delegate void deSetCharacter(ResBase resp);
    public delegate void deSetTheme(ResBase  resp);
    public delegate void deAbilityLevelUpResp(ResAbilityLevelUp resp);
    public delegate void deCharacterLevelUpResp(ResCharacterLevelUp resp);
    public delegate void deRankListResp(ResGameRanking resp);
    public delegate void deGetFriendListResp(ResFriendList resp);
    public delegate void deGetInviteFriendListResp(ResGetInviteFriendList resp);
    public delegate void deInviteFriend(ResInviteFriend resp);
    public delegate void deSendHeart(ResSendHeart resp);
    public delegate void deSendRequestHeart(ResSendRequestHeart resp);
    public delegate void deGetMessageList(ResGetMessageList resp);
    public delegate void deSetReceiveMessageResp(ResBase resp);
    public delegate void deGetReceiveMessageResp(ResGetReceiveMessageState resp);
    public delegate void deReceiveMessage(ResReceiveMessage resp);
    public delegate void deGetGiftBox(ResGetGiftBox resp);
    public delegate void deGetDailyQuestList(ResGetQuestList resp);
    public delegate void deGetChallengeQuestList(ResGetQuestList resp);
    public delegate void deGetQuestReward(ResGetQuestReward resp);
    public delegate void deStartGameResp(ResGameStart resp);
    public delegate void deGameResultResp(ResGameDataUpdate resp);
    public delegate void deTutoirialStartGameResp(ResGameStart resp);
    public delegate void deTutorialGameResultResp(ResTutorialGameDataUpdate resp);
    public delegate void deUpdateTutorialState(ResUpdateTutorialState resp);
    public delegate void deGetTutorialRewardInGame(ResGetTutorialRewardInGame resp);
    public delegate void deSendPartyGiftMessageResp(ResPartyGiftMessage resp);
    public delegate void dePrevWeekRankingResp(ResPrevWeekReward resp);
    public delegate void dePurchaseByRubyResp(ResPurchaseByRubyBean resp);
    public delegate void dePurchase(ResPurchase resp);
    public delegate void deRunCharacterGacha(ResRunCharacterGacha resp);
    public delegate void deRunMaterialGacha(ResRunMaterialGacha resp);
    public delegate void deOpenTheme(ResOpenTheme resp);
    public delegate void deOpenItemSlotResp(ResOpenItemSlot resp);
    public delegate void deSellMaterialsResp(ResSellMaterials resp);
    public delegate void deEpisodeMissionReward(ResEpisodeMissionReward resp);
    public delegate void deGetCoolTimeItemResp(ResCoolTimeItemInfo resp);
    public delegate void deOpenParty(ResOpenParty resp);
    public delegate void deGetPartyRequestList(ResPartyRequestList resp);
    public delegate void deSendRequestMail(ResSendRequestMail resp);
    public delegate void deGetMyPartyResp(ResMyPartyInfo resp);
    public delegate void deMyPartyResetResp(ResMyPartyInfo resp);
    public delegate void deSendTimeLineResp(ResSendTimeLine resp);
    public delegate void deSendLineMessageResp(ResSendLineMessage resp);
    public delegate void deGetFriendPartyListResp(ResFriendPartyInfoList resp);
    public delegate void deGetPartyReward(ResPartyReward resp);
    public delegate void dePartyGameStart(ResPartyGameStart resp);
    public delegate void dePartyGameUpdate(ResPartyGameUpdate resp);
    public delegate void deStageGameStart(ResStageGameStart resp);
    public delegate void deStageGameUpdate(ResStageGameUpdate resp);
    public delegate void deOpenNewChapterResp(ResOpenChapter resp);
    public delegate void deChapterRewardResp(ResGetChapterReward resp);
    public delegate void deLoginEventResp(ResLoginEvent resp);
    public delegate void deBadgeRewardResp(ResBase resp);
    public delegate void deBeginnerHeartRefillResp(ResBeginnerHeartRefill resp);
    public delegate void deFreeGameStartResp(ResFreeEventGameStart resp);
    public delegate void deFreeGameUpdateResp(ResFreeEventGameUpdate resp);
    public delegate void deGetEventRewardResp(ResGetEventReward resp);
    public delegate void deGetCompetitionRewardResp(ResGetCompetitionEventReward resp);
    public delegate void deGetCurrencyResp(ResGetCurrencyItem resp);
    public delegate void deGetPartyState(ResGetLobbyState resp);
    public delegate void deRankingUserDetail(ResGameUserDetail resp);
    public delegate void dePurchaseReserve(ResPurchaseReserve resp);
    public delegate void dePurchaseCurrency(ResCurrency resp);
    public delegate void deTempAddRuby(ResTempRuby resp);
    public delegate void deTempFillCharacter(ResTempCharacter resp);
    public delegate void deTempFillTreasure(ResTempTreasure resp);
    public delegate void deTempLevelUp(ResTempLevelUp resp);
    public delegate void deTempOpenTheme(ResTempTheme resp);
    public delegate void deTempTutorial(ResTempTutorial resp);

    /// <summary>
    /// Result code for success. Every callback compares res.result with it before touching cached
    /// state. A few handlers also treat 10004 or 10000 as non-error outcomes, as shown at those
    /// call sites.
    /// </summary>
    public const int SERVER_OK = 0;

    /// <summary>
    /// Member id sent in every request. Login first sets it from its argument, then overwrites it
    /// with the mid in a successful reply. IsUserKey reports whether it is non-empty.
    /// </summary>
    private static string userKey = null;
    private static string userName = null;

    /// <summary>
    /// Session identity shared by all requests. sessionToken is replaced only when a login reply
    /// carries a non-null token, so an earlier token survives a reply without one. memberNumber and
    /// serverId come from each successful login. gameToken is written by every start call (normal,
    /// tutorial, party, stage, free event) and read by the result call that follows, so two runs
    /// must not overlap.
    /// </summary>
    public static string sessionToken;
    public static string gameToken;
    public static string memberNumber;
    public static int serverId;

    /// <summary>
    /// Platform values sent with requests. Login clears accessToken and fixes countryCode to "KO";
    /// LineLogin and LineVerify take both from their arguments. language is written by Login alone,
    /// so the line calls and every later request send whatever Login last stored, which is null
    /// before any Login.
    /// </summary>
    private static string accessToken = null;
    private static string countryCode = null;
    private static string language    = null;

    public static string PREF_USER_KEY = "USER_KEY";
    public static string PREF_USER_NAME = "USER_NAME";

    /// <summary>
    /// Instance method, unlike the static request calls. Returns false while userKey is null or
    /// empty, for example before any login, and true once a mid has been stored.
    /// </summary>
    public bool IsUserKey ()
    {
        if (string.IsNullOrEmpty(userKey)) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Logs in with a member id and no platform token. Before sending, it clears accessToken,
    /// caches the preference language and sets countryCode to "KO". The request carries empty
    /// session, member number and access values and server id 0, since no session exists yet. On
    /// success it stores the identity, seeds GameInfoManager and the daily preference flags, then
    /// calls resp. On failure resp is not called and HandleError shows a popup.
    /// </summary>
    public static void Login (string mid, deLoginResp resp, bool isLine = false)
    {
        userKey     = mid;
        accessToken = string.Empty;
        // The preference language enum is turned into its member name and lowercased. The result
        // is kept in the static field and reused by every later request that passes language.
        language    = MUPreference.GetLanguage ().ToString ().ToLower ();
        countryCode = "KO";
        
        ReqLogin req = new ReqLogin ();
        // Positional base fields: mid, session token, member number, server id, access token,
        // country and language. Everything but the mid, country and language is empty or zero, as
        // nothing is known yet.
        req.CreateReqBase (mid, string.Empty, string.Empty, 0, string.Empty, countryCode, language);
        LRServer<ReqLogin, ResLogin>.Request ("/api/login", req, delegate (ResLogin res) {
            if (res.result == SERVER_OK) {
                // A reply without a token leaves the previous sessionToken in place rather than
                // clearing it.
                if (res.sessionToken != null) {
                    sessionToken = res.sessionToken;
                    CommonDebugLog.Log("sessionToken received");
                }
                memberNumber         = res.memberNo;
                // The server's mid replaces the one passed in, so later requests use the id the
                // server returned.
                userKey = res.mid;
                serverId = res.serverID;
                
                // The friend count is cached on login so screens can show it before the friend
                // list is fetched.
                GameInfoManager.FriendCount = res.friend;
                
                // The badge for the current trophy count decides the daily badge flag. For the
                // badge with seq 1, BadgeRewardToday is forced false whatever the server says; for
                // any other badge the server flag is copied. GetBadge must return a badge here,
                // since a null would throw on .seq before resp runs.
                int badgeSeq = GameInfoManager.GetBadge(res.account.trophy).seq;
                GameInfoManager.BadgeRewardToday = (badgeSeq == 1) ? false : res.badgeRewardToday;
                
                GameInfoManager.ActionEvents = res.events;
                GameInfoManager.ServerTime = res.serverTime;
                GameInfoManager.SetAccount (res.account);
                // Persists the weekly-first-login and daily-check flags from the reply.
                // GetWeeklyRankReward later clears WEEKLY_FIRST_LOGIN once that reward is fetched.
                MUPreference.SetBool (LRPreferType.WEEKLY_FIRST_LOGIN, res.firstWeekLogin);
                MUPreference.SetBool (LRPreferType.DAILY_CHECK, res.receiveDailyLogin);
                
                // When the reply marks a new daily login, the stored don't-show-today list is
                // emptied and the beginner heart flag reset to false, so both start fresh for the
                // day.
                if (res.receiveDailyLogin) {
                    MUPreference.SetString (LRPreferType.DONT_SHOW_TODAY_LIST, string.Empty);
                    MUPreference.SetBool(LRPreferType.BEGINNER_HEART, false);
                }
                
                // resp runs after all cached state is set, so the caller can read GameInfoManager
                // inside the callback. The member number is logged only after resp returns.
                resp (res);
                
                CommonDebugLog.Log ("memberNumber " + memberNumber);
                
            } else {
                // Failure path: resp is never invoked, so a caller must not wait on it.
                // HandleError chooses between a shop prompt, a plain popup and a popup that
                // restarts the scene.
                HandleError (res.result);
            }            
        });
    }

    /// <summary>
    /// Login through the LINE platform with an access token and a verify token. Unlike Login, it
    /// keeps the existing language and takes the country from the caller. It also stores the
    /// returned mid in preferences through MUPreference.SetUserMid and records the LINE message
    /// opt-in flag. The account, badge, event and daily-flag handling otherwise matches Login, and
    /// failures go to HandleError without calling resp.
    /// </summary>
    public static void LineLogin (string access, string verifyToken, string country, deLoginResp resp, bool isLine = false)
    {
        accessToken = access;
        countryCode = country;
        
        ReqLogin req = new ReqLogin ();
        // CreateReqLineBase builds the base from the platform tokens instead of a mid, since the
        // user id is not known until the reply.
        req.CreateReqLineBase (accessToken, verifyToken, country, language);
        LRServer<ReqLogin, ResLogin>.Request ("/api/login", req, delegate (ResLogin res) {
            if (res.result == SERVER_OK) {
                if (res.sessionToken != null) {
                    sessionToken = res.sessionToken;
                    CommonDebugLog.Log("sessionToken received");
                }

                memberNumber = res.memberNo;
                serverId = res.serverID;
                userKey = res.mid;
                // Persists the server-assigned mid in preferences; Login does not take this step.
                MUPreference.SetUserMid (userKey);
                MUPreference.SetBool (LRPreferType.WEEKLY_FIRST_LOGIN, res.firstWeekLogin);
                MUPreference.SetBool (LRPreferType.DAILY_CHECK, res.receiveDailyLogin);

                if (res.receiveDailyLogin) {
                    MUPreference.SetString (LRPreferType.DONT_SHOW_TODAY_LIST, string.Empty);
                    MUPreference.SetBool(LRPreferType.BEGINNER_HEART, false);
                }
                
                // Stores the server's LINE message receive flag so the setting survives restarts
                // of the client.
                MUPreference.SetBool(LRPreferType.LINE_MESSAGE, res.lineMessageReceive);
                
                GameInfoManager.FriendCount = res.friend;
                // Same badge rule as Login: seq 1 forces BadgeRewardToday to false, any other
                // badge copies the server flag.
                int badgeSeq = GameInfoManager.GetBadge(res.account.trophy).seq;
                GameInfoManager.BadgeRewardToday = (badgeSeq == 1) ? false : res.badgeRewardToday;
                
                GameInfoManager.ActionEvents = res.events;
                GameInfoManager.ServerTime = res.serverTime;
                GameInfoManager.SetAccount (res.account);
                resp (res);
                CommonDebugLog.Log ("memberNumber " + memberNumber);
            } else {
                HandleError (res.result);
            }            
        });
    }
    
    /// <summary>
    /// Checks a LINE access and verify token pair at /api/user/verify without logging in. It stores
    /// the access token and country for later requests but leaves the session fields untouched. On
    /// success it refreshes the cached server time and calls resp; on failure HandleError runs and
    /// resp is skipped.
    /// </summary>
    public static void LineVerify (string access, string verifyToken, string country, deLineVerifyResp resp)
    {
        accessToken = access;
        countryCode = country;
        
        ReqLogin req = new ReqLogin ();
        req.CreateReqLineBase (accessToken, verifyToken, country, language);
        LRServer<ReqLogin, ResVerify>.Request ("/api/user/verify", req, delegate (ResVerify res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.ServerTime = res.serverTime;
                resp (res);
            } else {
                HandleError (res.result);
            }            
        });
    }
    
    /// <summary>
    /// Sends the three runner slots currently held in GameInfoManager, so they must be set before
    /// the call. Unlike most calls, resp is invoked for every result, failures included, and a
    /// failure is only written to the Unity error log with no popup. Callers must check res.result
    /// themselves.
    /// </summary>
    public static void SetCharacterSet (deSetCharacter resp)
    {
        ReqSetCharacter req = new ReqSetCharacter ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.runner = GameInfoManager.Runner;
        req.second = GameInfoManager.SecondRunner;
        req.third = GameInfoManager.ThirdRunner;
        LRServer<ReqSetCharacter, ResBase>.Request ("/api/user/set/character", req, delegate (ResBase res) {
            resp (res);
            if (res.result != SERVER_OK) {
                UnityEngine.Debug.LogError("Error on SetCharacterSet " + res.result);
            }
        });
    }

    /// <summary>
    /// Saves GameInfoManager.ThemeNo, cast from LRThemeNo to its int value, as the selected theme.
    /// GameInfo performs the reverse cast when it loads the theme. As in SetCharacterSet, resp runs
    /// before the result check and errors are only logged.
    /// </summary>
    public static void SetTheme (deSetTheme resp)
    {
        ReqSetTheme req = new ReqSetTheme ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.themeId = (int)GameInfoManager.ThemeNo;
        LRServer<ReqSetTheme, ResBase>.Request ("/api/user/set/theme", req, delegate (ResBase res) {
            resp (res);
            if (res.result != SERVER_OK) {
                UnityEngine.Debug.LogError("Error on SetTheme " + res.result);
            }
        });
    }

    /// <summary>
    /// Turns message receiving on or off on the server. The progress overlay is shown before
    /// sending and hidden first in the callback, before the result is checked, so any reply closes
    /// it.
    /// </summary>
    public static void SetMessageReceiveState (bool sendable, deSetReceiveMessageResp resp)
    {
        ReqSetReceiveMessage req = new ReqSetReceiveMessage ();
        // This and the other calls through GetMessageList pass an empty language; later calls pass
        // the cached language.
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.sendable = sendable;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqSetReceiveMessage, ResBase>.Request ("/api/user/message/set", req, delegate (ResBase res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });    
    }
    
    /// <summary>
    /// Asks whether the user with targetMid accepts messages. No overlay is shown for this lookup,
    /// and nothing is cached; the answer goes to resp.
    /// </summary>
    public static void GetMessageReceiveState (string targetMid, deGetReceiveMessageResp resp) 
    {    
        ReqGetReceiveMessageState req = new ReqGetReceiveMessageState ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.target = targetMid;
        LRServer<ReqGetReceiveMessageState, ResGetReceiveMessageState>.Request ("/api/user/message/get", req, delegate (ResGetReceiveMessageState res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Loads game setup after login: gacha and slot prices, cool-time items, user level and shop
    /// lists, tutorial states, runner slots and theme, events, notices, weekly reward data, party
    /// close time and the competition event, all into GameInfoManager. It then mirrors the heart
    /// and key cool-time counts into the cached account and logs any regenerated amount before
    /// calling resp.
    /// </summary>
    public static void GameInfo (deGameInfoResp resp)
    {
        ReqGameInfo req = new ReqGameInfo ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        LRServer<ReqGameInfo, ResGameInfo>.Request ("/api/game/gameinfo", req, delegate (ResGameInfo res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.PremiumCharacterGachaPrice = res.premiumCharacterGacha;
                GameInfoManager.NormalCharacterGachaPrice = res.normalCharacterGacha;
                GameInfoManager.MaterialGachaPrice = res.materialGacha;
                GameInfoManager.HeartCooltimeItem = res.heartCoolTime;
				GameInfoManager.KeyCooltimeItem = res.keyCoolTime;
				GameInfoManager.PartyTicketCooltimeItem = res.ptCoolTime;
                GameInfoManager.Cools = res.cools;

				GameInfoManager.SetUserLevelList(res.userLevelList);
				GameInfoManager.SetShopInfoList(res.shopInfoList);
                GameInfoManager.SetTutorials(res.tutorials);
                GameInfoManager.Runner = res.runner;
                GameInfoManager.SecondRunner = res.second;
                GameInfoManager.ThirdRunner = res.third;
                // The int theme id is cast to LRThemeNo; SetTheme sends it back with the opposite
                // cast.
                GameInfoManager.ThemeNo = (LRThemeNo)res.theme;
                GameInfoManager.SecondSlotPrice = res.secondSlot;
                GameInfoManager.ThirdSlotPrice = res.thirdSlot;
                GameInfoManager.GameEvents = res.events;
                GameInfoManager.FreeEvents = res.free;
                GameInfoManager.GachaEvents = res.gEvent;
                // Called right after FreeEvents and GachaEvents are replaced, so it runs after
                // this reply's event lists are in place.
                GameInfoManager.UpdateFreeChanceEvent();
                GameInfoManager.TextNotics = res.tNoti;
                GameInfoManager.ImageNotics = res.iNoti;
                GameInfoManager.WeekRewards = res.wRewards;
                GameInfoManager.WeekRewardEndTime = res.weeklyRanking;
                GameInfoManager.PartyClose = res.partyClose;
                GameInfoManager.CompetitionEvent = res.cpEvent;
                
                // GetCoolTime may return null. In that case the account heart counts stay as they
                // were, no event is raised and nothing is logged.
                LRCooltime heartCool = GameInfoManager.GetCoolTime(LRCoolTimeItemType.HEART);
                if (heartCool != null)
                {
                    GameInfoManager.GetAccount().pHeart = heartCool.paid;
                    GameInfoManager.GetAccount().fHeart = heartCool.free;
                    UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
                    
                    // A positive add is logged as automatic regeneration with the new paid and
                    // free totals. For example, add 2 with paid 0 and free 5 logs AP1 with totals
                    // 0 and 5 and a free change of +2. The profile is then pushed and the queue
                    // flushed so the log goes out at once.
                    if (heartCool.add > 0)
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.AP1, LRG_MONEY_MRSN.G_AUTO_REGENERATION, heartCool.paid, heartCool.free).FreeChangeAmount(heartCool.add));
                        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
                        LRGrowthyManager.FlushAllEvents();
                    }
                }

                // Same treatment for the key cool time, logged under AP2 instead of AP1. Each
                // block raises its own currency-state event, so listeners may be notified twice.
                LRCooltime keyCool = GameInfoManager.GetCoolTime(LRCoolTimeItemType.KEY);
                if (keyCool != null)
                {
                    GameInfoManager.GetAccount().pKey = keyCool.paid;
                    GameInfoManager.GetAccount().fKey = keyCool.free;
                    UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
                    
                    if (keyCool.add > 0)
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData(LRG_MONEY_TAG.AP2, LRG_MONEY_MRSN.G_AUTO_REGENERATION, keyCool.paid, keyCool.free).FreeChangeAmount(keyCool.add));
                        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
                        LRGrowthyManager.FlushAllEvents();
                    }
                }
                
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Upgrades a user ability paid with payType. On success the new currency is stored with
    /// U_UPGRADE_USER_EFFECT as the spend reason and the ability's string form as detail.
    /// SetUserEffect then applies the new ability. Failures go to HandleError.
    /// </summary>
    public static void AbilityLevelUp (int itemId, PayType payType, deAbilityLevelUpResp resp)
    {
        ReqAbilityLevelUp req = new ReqAbilityLevelUp ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.itemId = itemId;
        req.payType = payType;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqAbilityLevelUp, ResAbilityLevelUp>.Request ("/api/item/ability/levelup", req, delegate (ResAbilityLevelUp res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.U_UPGRADE_USER_EFFECT, res.ability.ToString());
                GameInfoManager.SetUserEffect (res.ability);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Levels up a character. The reply carries the new currency, the updated character and, when
    /// materials were consumed, their new counts. The character is stored without a gacha type.
    /// </summary>
    public static void CharacterLevelUp (int itemId, deCharacterLevelUpResp resp)
    {
        ReqCharacterLevelUp req = new ReqCharacterLevelUp ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.itemId = itemId;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqCharacterLevelUp, ResCharacterLevelUp>.Request ("/api/item/character/levelup", req, delegate (ResCharacterLevelUp res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.U_UPGRADE_CHARACTER, res.character.ToString());
                GameInfoManager.SetCharacter (res.character, GachaType.NONE, false);
                // Each returned material is first completed with its static info from GameInfoDB,
                // then stored with the USE_ITEM reason. A null list means no materials changed.
                if (res.materials != null) {
                    foreach (LRMaterial mat in res.materials) {
                        GameInfoManager.SetMaterial (GameInfoDB.GetMaterialInfo (mat), LRG_ITEM_RSN.USE_ITEM, string.Empty);
                    }
                }
				resp(res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Fetches the ranking for themeId; needUpdate is forwarded to the server, and mid is set
    /// explicitly on top of CreateReqBase. No overlay is shown here, but the callback still hides
    /// it. An overlay a caller opened before the call is therefore closed when the reply arrives.
    /// </summary>
    public static void GetRankList (int themeId, bool needUpdate, deRankListResp resp)
    {
        ReqGameRanking req = new ReqGameRanking ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.mid = userKey;
        req.themeId = themeId;
        req.needUpdate = needUpdate;

        LRServer<ReqGameRanking, ResGameRanking>.Request ("/api/gameData/getGameRanking", req, delegate (ResGameRanking res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                // Turns the remaining time into an absolute value in seconds on the client clock.
                // For example, CurrentMillis.Millis 5,000,000 adds 5,000 (integer division drops
                // the milliseconds), so a remaining 600 becomes 5,600.
                res.rankingResetRemainTime += GameInfoManager.CurrentMillis.Millis / 1000;
                GameInfoManager.SetTodayInviteCount(res.todayInvite);
                // The heart send cool time is shared state; GetFriendList writes the same field.
                GameInfoManager.HeartCooltime = res.heartCooltime;

                // Names are passed through ConvertEmoji in place before resp, so the caller gets
                // display-ready names. rankingList must be non-null on success.
                for (int i = 0, size = res.rankingList.Count; i < size; ++i) {
                    res.rankingList[i].name = StringUtil.ConvertEmoji(res.rankingList[i].name);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims the previous week's ranking reward. On success the WEEKLY_FIRST_LOGIN flag, set from
    /// the login reply, is cleared to false before resp runs.
    /// </summary>
    public static void GetWeeklyRankReward (dePrevWeekRankingResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.mid = userKey;
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResPrevWeekReward>.Request ("/api/reward/prevWeekScore", req, delegate (ResPrevWeekReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                MUPreference.SetBool (LRPreferType.WEEKLY_FIRST_LOGIN, false);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Loads the friend list, updates the shared heart send cool time and converts each friend name
    /// for emoji display before resp. friendList must be non-null on success.
    /// </summary>
    public static void GetFriendList (deGetFriendListResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);

        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResFriendList>.Request ("/api/friend/getFriendList", req, delegate (ResFriendList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.HeartCooltime = res.heartCooltime;

                for (int i = 0, size = res.friendList.Count; i < size; ++i) {
                    res.friendList[i].name = StringUtil.ConvertEmoji(res.friendList[i].name);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

	/// <summary>
	/// Loads friends who do not play yet. Today's and total invite counts are cached first.
	/// </summary>
	public static void GetInviteFriendList (deGetInviteFriendListResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);

        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetInviteFriendList>.Request ("/api/friend/getInviteList", req, delegate (ResGetInviteFriendList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetTodayInviteCount(res.todayInvite);
                GameInfoManager.SetTotalInviteCount(res.totalInvite);

                // notGameFriendList may be null; then no names are converted and resp still runs.
                if (res.notGameFriendList != null) {

                    for (int i = 0, size = res.notGameFriendList.Count; i < size; ++i) {
                        res.notGameFriendList[i].name = StringUtil.ConvertEmoji(res.notGameFriendList[i].name);
                    }

                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Invites a friend by mid. No overlay is shown here, yet both branches hide it. On success the
    /// invite counters and the currency are updated, the gain logged as G_INVITE_REWARD with
    /// "INVITE FRIEND" as detail.
    /// </summary>
    public static void InviteFriend (string friendMid, deInviteFriend resp)
    {
        ReqInviteFriend req = new ReqInviteFriend ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.friendMid = friendMid;

        LRServer<ReqInviteFriend, ResInviteFriend>.Request ("/api/friend/inviteFriend", req, delegate (ResInviteFriend res) {
            
            if (res.result == SERVER_OK) {
                MUCommonLoading.HideProgress ();
                GameInfoManager.SetTodayInviteCount(res.todayInvite);
                GameInfoManager.SetTotalInviteCount(res.totalInvite);
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_INVITE_REWARD, LRG_MONEY_MRSN.NONE, "INVITE FRIEND");
                resp (res);
            } else {
                MUCommonLoading.HideProgress ();
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Sends a heart to receiver. mid is used only in the Growthy social log and is not sent to the
    /// server.
    /// </summary>
    public static void SendHeart (string receiver, string mid, deSendHeart resp)
    {
        ReqSendHeart req = new ReqSendHeart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.receiver = receiver;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqSendHeart, ResSendHeart>.Request ("/api/message/sendHeart", req, delegate (ResSendHeart res) {
            MUCommonLoading.HideProgress ();
            
			// Result 10004 follows the success path like SERVER_OK. Both log the send and the gift
			// point gain (addPoint as free change, totalPoint as new total), then cache the gift
			// point and today's send count.
			if (res.result == SERVER_OK || res.result == 10004) {
                LRGrowthyManager.SendLog(new LRSocialLogData (LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.SEND_PRESENT).FriendMid(mid));
                LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.FP, LRG_MONEY_MRSN.G_SOCIAL_REWARD, 0, res.totalPoint).FreeChangeAmount(res.addPoint).ChangeDetail("SEND HEART"));
            	GameInfoManager.SetGiftPoint(res.totalPoint);
                GameInfoManager.SetTodaySendHeart(res.todaySendHeart);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Asks receiver to send a heart. Result 10004 goes to resp like success, and no cached state
    /// changes either way.
    /// </summary>
    public static void SendHeartRequest (string receiver, deSendRequestHeart resp)
    {
        ReqSendRequestHeart req = new ReqSendRequestHeart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        req.receiver = receiver;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqSendRequestHeart, ResSendRequestHeart>.Request ("/api/message/sendRequestHeart", req, delegate (ResSendRequestHeart res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK || res.result == 10004) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Loads the mailbox. Each message gets local content text and an emoji-converted sender name
    /// before resp.
    /// </summary>
    public static void GetMessageList (deGetMessageList resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, string.Empty);
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetMessageList>.Request ("/api/message/list", req, delegate (ResGetMessageList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                for (int i = 0, size = res.messageList.Count; i < size; ++i) {
                    CommonDebugLog.Log("res.messageList[i].messageType : " + res.messageList[i].messageType);
                    // Server text is kept for ADMIN_CUSTOM_MESSAGE alone. Every other type gets
                    // its content from GameInfoDB by message type, replacing whatever the server
                    // sent.
                    if (res.messageList[i].messageType != ReceiveMessageType.ADMIN_CUSTOM_MESSAGE) {
                        res.messageList[i].content = GameInfoDB.GetMessageContentByType(res.messageList[i].messageType);
                        CommonDebugLog.Log("res.messageList[i].content : " + res.messageList[i].content);
                    }
                    res.messageList[i].senderName = StringUtil.ConvertEmoji(res.messageList[i].senderName);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Claims one message, or all messages at once. msgType and reward describe the claimed message
    /// and are used for logging; the account in the reply replaces the cached one. Result 10000
    /// goes to resp without logging or state changes; other failures go to HandleError.
    /// </summary>
    public static void ReceiveMessage (string msgKey, ReceiveMessageType msgType, LRReward reward, deReceiveMessage resp)
    {
        ReqReceiveMessage req = new ReqReceiveMessage ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.messageKey = msgKey;

        // For example, a null or "" msgKey goes to /api/message/receiveAll, and a non-empty key to
        // /api/message/receive.
        string api = string.IsNullOrEmpty (msgKey) ? "/api/message/receiveAll" : "/api/message/receive";

        MUCommonLoading.ShowProgress ();
        LRServer<ReqReceiveMessage, ResReceiveMessage>.Request (api, req, delegate (ResReceiveMessage res) {
            MUCommonLoading.HideProgress ();

            if (res.result == SERVER_OK) {
                // Social logs chosen by message type. These run before the reward logs and do not
                // depend on whether a reward was passed.
                if (msgType == ReceiveMessageType.HEART_REQUEST) {
                    LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.HELP_FRIEND));
                }
                if (msgType == ReceiveMessageType.HEART_REPRESENT) {
                    LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.GET_HELP));
                }
                if (msgType == ReceiveMessageType.HEART_SEND) {
                    LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.RECEIVE_PRESENT));
                }
                if (msgType == ReceiveMessageType.PARTY_GIFT) {
                    LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.RECEIVE_THANKYOU));    
                }

                // The currency diff reads the cached account as the old state and res.account as
                // the new. For that reason SetAccount runs after the switch, in both branches.
                if (reward != null) {
                    switch (reward.category)
                    {
                        case ItemCategory.CURRENCY :
                            // The money reason depends on the message type and the sign of amount.
                            // NONE, for example with amount 0 or an unmapped type, skips the log.
                            LRG_MONEY_MRSN moneyReason = GetMessageGrowthyMoneyReason(msgType, reward.amount);
                            if (moneyReason != LRG_MONEY_MRSN.NONE)
                            {
                                SendMessageGrowthyForCurrency(moneyReason, res.account);
                            }
                            break;
                        case ItemCategory.MATERIAL :
                            string materialDetail = string.Empty;
                            // Materials, tickets and effects share one item reason mapping. The
                            // out detail carries the message type name for event rewards and is
                            // empty otherwise.
                            LRG_ITEM_RSN materialReason = GetMessageGrowthyItemReason(msgType, out materialDetail);
                            if (materialReason != LRG_ITEM_RSN.NONE)
                            {
                                // The material log reports the new total held in the server
                                // account, not the amount just received.
                                SendMessageGrowthyForMaterial(materialReason, materialDetail, reward.itemId, res.account);
                            }
                            break;
                        case ItemCategory.TICKET :
                            string ticketDetail = string.Empty;
                            LRG_ITEM_RSN ticketReason = GetMessageGrowthyItemReason(msgType, out ticketDetail);
                            if (ticketReason != LRG_ITEM_RSN.NONE)
                            {
                                // Tickets and effects log the received amount from the reward,
                                // unlike materials.
                                SendMessageGrowthyForTicket(ticketReason, ticketDetail, reward.itemId, reward.amount);
                            }
                            break;
                        case ItemCategory.EFFECT :
                            string effectDetail = string.Empty;
                            LRG_ITEM_RSN effectReason = GetMessageGrowthyItemReason(msgType, out effectDetail);
                            if (effectReason != LRG_ITEM_RSN.NONE)
                            {
                                SendMessageGrowthyForEffect(effectReason, effectDetail, reward.itemId, reward.amount);
                            }
                            break;
                    }

                    GameInfoManager.SetAccount (res.account);
                }
                else {
                    // Without a reward object nothing is logged, but the account is still
                    // replaced.
                    GameInfoManager.SetAccount (res.account);
                }
                // Raised after the account replacement so the refresh sees the new balances.
                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);
                
                resp (res);
            }
            else if (res.result == 10000) {
                // Result 10000 reaches resp without any cache update. The caller must read
                // res.result to tell it from success.
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Logs one money entry for each currency whose balance differs between the cached account and
    /// the server account: ruby (FC), coin (SC), gift point (FP), heart (AP1), key (AP2) and
    /// trophy. Changes are new minus old. For example, fCoin 200 to 260 with pCoin unchanged logs
    /// SC with a paid change of 0 and a free change of +60. Unchanged currencies log nothing.
    /// </summary>
    private static void SendMessageGrowthyForCurrency (LRG_MONEY_MRSN reason, LRServerAccount account)
    {
        LRAccount data = GameInfoManager.GetAccount ();
        if (data.pRuby != account.pRuby || data.fRuby != account.fRuby)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.FC, reason, account.pRuby, account.fRuby).PaidChangeAmount(account.pRuby - data.pRuby).FreeChangeAmount(account.fRuby - data.fRuby));
        }

        if (data.pCoin != account.pCoin || data.fCoin != account.fCoin)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, reason, account.pCoin, account.fCoin).PaidChangeAmount(account.pCoin - data.pCoin).FreeChangeAmount(account.fCoin - data.fCoin));
        }

        // Gift point and trophy have no paid part, so they are logged with a paid total of 0 and a
        // free change only.
        if (data.giftPoint != account.giftPoint)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.FP, reason, 0, account.giftPoint).FreeChangeAmount(account.giftPoint - data.giftPoint));
        }

        if (data.pHeart != account.pHeart || data.fHeart != account.fHeart)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP1, reason, account.pHeart, account.fHeart).PaidChangeAmount(account.pHeart - data.pHeart).FreeChangeAmount(account.fHeart - data.fHeart));
        }

        if (data.pKey != account.pKey || data.fKey != account.fKey)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP2, reason, account.pKey, account.fKey).PaidChangeAmount(account.pKey - data.pKey).FreeChangeAmount(account.fKey - data.fKey));
        }

        if (data.trophy != account.trophy)
        {
            LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.TROPHY, reason, 0, account.trophy).FreeChangeAmount(account.trophy - data.trophy));
        }
    }

    /// <summary>
    /// Logs the material's new total from the server account. If the account holds no entry for
    /// itemId, nothing is logged. account.materials must be non-null for Find.
    /// </summary>
    private static void SendMessageGrowthyForMaterial (LRG_ITEM_RSN reason, string detail, int itemId, LRServerAccount account)
    {
        LRMaterial material = account.materials.Find(mat => mat.itemId == itemId);
        if (material != null)
        {
            string itemName = GameInfoDB.GetMaterialEnglishName(itemId);
            LRGrowthyManager.SendLog(new LRItemLogData (LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.MATERIAL, itemId.ToString(), itemName, material.amount).ReasonCode(reason).ReasonDetail(detail));
        }
    }

    /// <summary>
    /// The ticket name is the LRTicketType member for itemId. An id outside the enum prints as its
    /// number, since enum ToString falls back to the numeric value.
    /// </summary>
    private static void SendMessageGrowthyForTicket (LRG_ITEM_RSN reason, string detail, int itemId, int amount)
    {
        LRTicketType ticket = (LRTicketType) itemId;
        LRGrowthyManager.SendLog(new LRItemLogData (LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, itemId.ToString(), ticket.ToString(), amount).ReasonCode(reason).ReasonDetail(detail));
    }

    /// <summary>
    /// Logs the received effect amount under the English boost name from GameInfoDB, with the
    /// consumption category.
    /// </summary>
    private static void SendMessageGrowthyForEffect (LRG_ITEM_RSN reason, string detail, int itemId, int amount)
    {
        LRBoosterType boost = (LRBoosterType) itemId;
        string itemName = GameInfoDB.GetBoostItemEnglishName(itemId);
        LRGrowthyManager.SendLog(new LRItemLogData (LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, itemId.ToString(), itemName, amount).ReasonCode(reason).ReasonDetail(detail));
    }

    /// <summary>
    /// Maps a message type to the item log reason. Types not listed return NONE, which makes
    /// callers skip the log. Only the event group fills detail with the message type name;
    /// REWARD_LOGIN shares EVENT_REWARD but leaves detail empty.
    /// </summary>
    private static LRG_ITEM_RSN GetMessageGrowthyItemReason (ReceiveMessageType msgType, out string detail)
    {
        LRG_ITEM_RSN reason = LRG_ITEM_RSN.NONE;
        detail = string.Empty;
        switch (msgType)
        {
            case ReceiveMessageType.REWARD_INVITE :
            case ReceiveMessageType.INVITE :
                reason = LRG_ITEM_RSN.INVITE_REWARD;
                break;
            case ReceiveMessageType.PARTY_GIFT :
            case ReceiveMessageType.HEART_SEND :
            case ReceiveMessageType.HEART_REQUEST :
            case ReceiveMessageType.HEART_REQUEST_ACCEPT :
            case ReceiveMessageType.HEART_REPRESENT :
            case ReceiveMessageType.SHARE_RANKINGUP :
                reason = LRG_ITEM_RSN.SOCIAL_REWARD;
                break;
            case ReceiveMessageType.EVENT_REWARD :
            case ReceiveMessageType.MAINTENANCE_REGULAR_REWARD :
            case ReceiveMessageType.MAINTENANCE_EMERGENCY_REWARD :
            case ReceiveMessageType.REWARD_CONNECTION_EVENT :
            case ReceiveMessageType.REWARD_PRESENT :
            case ReceiveMessageType.REWARD_TUTORIAL :
            case ReceiveMessageType.REWARD_OPEN_PRESENT :
                reason = LRG_ITEM_RSN.EVENT_REWARD;
                detail = msgType.ToString();
                break;
            case ReceiveMessageType.REWARD_LOGIN :
                reason = LRG_ITEM_RSN.EVENT_REWARD;
                break;
            case ReceiveMessageType.QUEST_REWARD :
                reason = LRG_ITEM_RSN.QUEST_REWARD;
                break;
            case ReceiveMessageType.DAILY_BADGE_REWARD :
                reason = LRG_ITEM_RSN.BADGE_REWARD;
                break;
            case ReceiveMessageType.ADMIN_EXP_SEND :
            case ReceiveMessageType.ADMIN_COIN_SEND :
            case ReceiveMessageType.ADMIN_RUBY_SEND :
            case ReceiveMessageType.ADMIN_ITEM_SEND :
            case ReceiveMessageType.ADMIN_CHARACTER_SEND :
            case ReceiveMessageType.ADMIN_MATERIAL_SEND :
            case ReceiveMessageType.ADMIN_KEY_SEND :
            case ReceiveMessageType.ADMIN_GIFTPOINT_SEND :
            case ReceiveMessageType.ADMIN_CUSTOM_MESSAGE :
            case ReceiveMessageType.ADMIN_HEART_SEND :
                reason = LRG_ITEM_RSN.OPERATOR_REWARD;
                break;
            case ReceiveMessageType.ADMIN_EXP_WITHDRAW :
            case ReceiveMessageType.ADMIN_HEART_WITHDRAW :
            case ReceiveMessageType.ADMIN_COIN_WITHDRAW :
            case ReceiveMessageType.ADMIN_RUBY_WITHDRAW :
            case ReceiveMessageType.ADMIN_ITEM_WITHDRAW :
            case ReceiveMessageType.ADMIN_CHARACTER_WITHDRAW :
            case ReceiveMessageType.ADMIN_MATERIAL_WITHDRAW :
            case ReceiveMessageType.ADMIN_KEY_WITHDRAW :
            case ReceiveMessageType.ADMIN_GIFTPOINT_WITHDRAW :
                reason = LRG_ITEM_RSN.OPERATOR_WITHDRAW;
                break;
        }
        
        return reason;
    }

    /// <summary>
    /// Maps a message type to a money reason, split by sign. Positive amounts map gifts, rewards
    /// and operator sends. Negative amounts map operator withdrawals. Zero gives NONE.
    /// ADMIN_CUSTOM_MESSAGE appears in both halves, so the sign decides between reward and
    /// withdrawal. Unlike the item mapping, this one adds review, level-up and weekly ranking types
    /// and leaves out REWARD_OPEN_PRESENT.
    /// </summary>
    private static LRG_MONEY_MRSN GetMessageGrowthyMoneyReason (ReceiveMessageType msgType, int amount)
    {
        LRG_MONEY_MRSN reason = LRG_MONEY_MRSN.NONE;
        if (amount > 0)
        {
            switch (msgType)
            {
                case ReceiveMessageType.REWARD_INVITE :
                case ReceiveMessageType.INVITE :
                    reason = LRG_MONEY_MRSN.G_INVITE_REWARD;
                    break;
                case ReceiveMessageType.PARTY_GIFT :
                case ReceiveMessageType.HEART_SEND :
                case ReceiveMessageType.HEART_REQUEST :
                case ReceiveMessageType.HEART_REQUEST_ACCEPT :
                case ReceiveMessageType.HEART_REPRESENT :
                case ReceiveMessageType.SHARE_RANKINGUP :
                    reason = LRG_MONEY_MRSN.G_SOCIAL_REWARD;
                    break;
                case ReceiveMessageType.EVENT_REWARD :
                case ReceiveMessageType.MAINTENANCE_REGULAR_REWARD :
                case ReceiveMessageType.MAINTENANCE_EMERGENCY_REWARD :
                case ReceiveMessageType.REWARD_CONNECTION_EVENT :
                case ReceiveMessageType.REWARD_PRESENT :
                case ReceiveMessageType.REWARD_TUTORIAL :
                    reason = LRG_MONEY_MRSN.G_EVENT_REWARD;
                    break;
                case ReceiveMessageType.REWARD_LOGIN :
                    reason = LRG_MONEY_MRSN.G_ATTENDANCE_REWARD;
                    break;
                case ReceiveMessageType.QUEST_REWARD :
                    reason = LRG_MONEY_MRSN.G_QUEST_REWARD;
                    break;
                case ReceiveMessageType.DAILY_BADGE_REWARD :
                    reason = LRG_MONEY_MRSN.G_BADGE_REWARD;
                    break;
                case ReceiveMessageType.ADMIN_COIN_SEND :
                case ReceiveMessageType.ADMIN_RUBY_SEND :
                case ReceiveMessageType.ADMIN_ITEM_SEND :
                case ReceiveMessageType.ADMIN_CHARACTER_SEND :
                case ReceiveMessageType.ADMIN_MATERIAL_SEND :
                case ReceiveMessageType.ADMIN_KEY_SEND :
                case ReceiveMessageType.ADMIN_GIFTPOINT_SEND :
                case ReceiveMessageType.ADMIN_EXP_SEND :
                case ReceiveMessageType.ADMIN_CUSTOM_MESSAGE :
                case ReceiveMessageType.ADMIN_HEART_SEND :
                    reason = LRG_MONEY_MRSN.G_OPERATOR_REWARD;
                    break;
                case ReceiveMessageType.REWARD_REVIEW :
                    reason = LRG_MONEY_MRSN.G_REVIER_REWARD;
                    break;
                case ReceiveMessageType.REWARD_LEVEL_UP :
                    reason = LRG_MONEY_MRSN.G_LEVEL_UP_REWARD;
                    break;
				case ReceiveMessageType.WEEKLY_REWARD_SEND :
					reason = LRG_MONEY_MRSN.G_RANKING_REWARD;
					break;
            }
        }
        else if (amount < 0)
        {
            switch (msgType)
            {
                case ReceiveMessageType.ADMIN_EXP_WITHDRAW :
                case ReceiveMessageType.ADMIN_HEART_WITHDRAW :
                case ReceiveMessageType.ADMIN_COIN_WITHDRAW :
                case ReceiveMessageType.ADMIN_RUBY_WITHDRAW :
                case ReceiveMessageType.ADMIN_ITEM_WITHDRAW :
                case ReceiveMessageType.ADMIN_CHARACTER_WITHDRAW :
                case ReceiveMessageType.ADMIN_MATERIAL_WITHDRAW :
                case ReceiveMessageType.ADMIN_KEY_WITHDRAW :
                case ReceiveMessageType.ADMIN_GIFTPOINT_WITHDRAW :
                case ReceiveMessageType.ADMIN_CUSTOM_MESSAGE :
                    reason = LRG_MONEY_MRSN.U_OPERATOR_WITHDRAW;
                    break;
            }
        }
        return reason;
    }

    /// <summary>
    /// Runs the gift-point gacha. SetCurrency gets the balances taken from the reply's account,
    /// with G_GIFTBOX_REWARD as gain and U_USE_GACHA as spend, before SetAccount replaces the
    /// account. A material or ticket reward is logged as an item change; other categories are not
    /// logged here. res.reward must be non-null on success.
    /// </summary>
    public static void GetGiftBox (deGetGiftBox resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);

        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetGiftBox>.Request ("/api/gacha/point/run", req, delegate (ResGetGiftBox res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency(res.account.GetCurrency (), LRG_MONEY_MRSN.G_GIFTBOX_REWARD, LRG_MONEY_MRSN.U_USE_GACHA, string.Empty);
                GameInfoManager.SetAccount(res.account);
                if (res.reward.category == ItemCategory.MATERIAL) {
                    LRGrowthyManager.SendLog(new LRItemLogData (LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.MATERIAL, res.reward.itemId.ToString(), StringUtil.GetRewardEnglishName(res.reward), res.reward.amount).ReasonCode(LRG_ITEM_RSN.GIFTBOX_REWARD));
                }
                else if (res.reward.category == ItemCategory.TICKET) {
                    LRGrowthyManager.SendLog(new LRItemLogData (LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.CONSUMPTION, res.reward.itemId.ToString(), StringUtil.GetRewardEnglishName(res.reward), res.reward.amount).ReasonCode(LRG_ITEM_RSN.GIFTBOX_REWARD));
                }
                resp (res);

            } else {
                HandleError (res.result);
            }
        });
    }

	/// <summary>
	/// Buys a shop product with rubies, sending the enum member name as productNo. No overlay is
	/// shown.
	/// </summary>
	public static void PurchaseByRuby(LRShopProductType productType, dePurchaseByRubyResp resp)
    {
        ReqPurchaseByRuby req = new ReqPurchaseByRuby ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.productNo = productType.ToString();
        LRServer<ReqPurchaseByRuby, ResPurchaseByRubyBean>.Request ("/api/ruby/purchaseByRuby", req, delegate (ResPurchaseByRubyBean res) {
            LRG_MONEY_MRSN moneyReason = LRG_MONEY_MRSN.NONE;
            if (res.result == SERVER_OK) {
				// The spend reason comes from the product type. Products not listed keep NONE, and
				// their spend is stored without a reason.
				switch(productType) {
					case LRShopProductType.PARTY_TICKET_RUBY :
					case LRShopProductType.PARTY_TICKET_RUBY_SALE :
                    case LRShopProductType.MYPARTY_TICKET_RUBY :
                    case LRShopProductType.MYPARTY_TICKET_RUBY_SALE :
					case LRShopProductType.REVIVE_TICKET_RUBY :
					case LRShopProductType.REVIVE_TICKET_RUBY_SALE :
                        case LRShopProductType.HEART_UNLIMITED_BY_RUBY_1 :
                        case LRShopProductType.HEART_UNLIMITED_BY_RUBY_2 :
                        case LRShopProductType.HEART_UNLIMITED_BY_RUBY_3 :
                        case LRShopProductType.KEY_UNLIMITED_BY_RUBY_1 :
                        case LRShopProductType.KEY_UNLIMITED_BY_RUBY_2 :
                        case LRShopProductType.KEY_UNLIMITED_BY_RUBY_3 :
						moneyReason = LRG_MONEY_MRSN.U_BUY_ITEM;
						break;
					case LRShopProductType.HEART_BY_RUBY :
					case LRShopProductType.HEART_BY_RUBY_SALE :
						moneyReason = LRG_MONEY_MRSN.U_BUY_AP_1;
						break;
					case LRShopProductType.COIN_BY_RUBY_1 :
					case LRShopProductType.COIN_BY_RUBY_1_SALE :
					case LRShopProductType.COIN_BY_RUBY_2 :
					case LRShopProductType.COIN_BY_RUBY_2_SALE :
					case LRShopProductType.COIN_BY_RUBY_3 :
					case LRShopProductType.COIN_BY_RUBY_3_SALE :
					case LRShopProductType.COIN_BY_RUBY_4 :
					case LRShopProductType.COIN_BY_RUBY_4_SALE :
					case LRShopProductType.COIN_BY_RUBY_5 :
					case LRShopProductType.COIN_BY_RUBY_5_SALE :
						moneyReason = LRG_MONEY_MRSN.U_BUY_GOLD;
						break;
					case LRShopProductType.KEY_RUBY :
					case LRShopProductType.KEY_RUBY_SALE :
						moneyReason = LRG_MONEY_MRSN.U_BUY_AP_2;
						break;
				}

                GameInfoManager.SetCurrency(res.currency, LRG_MONEY_MRSN.G_BUY_BY_1ST, moneyReason, productType.ToString());
                
                // Cool-time items are replaced only when the reply carries them; otherwise the
                // cached list is kept.
                if (res.cools != null) {
                    GameInfoManager.Cools = res.cools;
                }
                
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Buys one item with payType. Reasons and detail are set for two items. For 110005 the spend
    /// reason depends on whether payType is RUBY, and the gain is U_BUY_AP_2. For 110006 the spend
    /// reason is U_GAME_PLAY. Any other item stores the currency with NONE reasons and empty
    /// detail.
    /// </summary>
    public static void PurchaseItem(int itemId, PayType payType, dePurchase resp)
    {
        ReqPurchase req = new ReqPurchase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.itemId = itemId;
        req.payType = payType;
        LRServer<ReqPurchase, ResPurchase>.Request ("/api/item/purchase", req, delegate (ResPurchase res) {
            if (res.result == SERVER_OK) {
                LRG_MONEY_MRSN moneyReason1 = LRG_MONEY_MRSN.NONE;
                LRG_MONEY_MRSN moneyReason2 = LRG_MONEY_MRSN.NONE;
                string moneyDetail = string.Empty;
                if (itemId == 110005)
                {
                    moneyReason1 = ((int)payType == (int)PayType.RUBY) ? LRG_MONEY_MRSN.U_EXCHANGE_RUBY : LRG_MONEY_MRSN.U_EXCHANGE_COIN;
                    moneyReason2 = LRG_MONEY_MRSN.U_BUY_AP_2;
                    moneyDetail = itemId.ToString();
                }
                if (itemId == 110006)
                {
                    moneyReason2 = LRG_MONEY_MRSN.U_GAME_PLAY;
                    moneyDetail = itemId.ToString();
                }
                GameInfoManager.SetCurrency(res.currency, moneyReason1, moneyReason2, moneyDetail);
                
                resp(res);
            } else {
                HandleError(res.result);
            }
        });
    }
    
    /// <summary>
    /// Fetches currency items and hands the reply to resp without caching anything.
    /// </summary>
    public static void GetCurrencyItem (deGetCurrencyResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        LRServer<ReqBase, ResGetCurrencyItem>.Request ("/api/item/getCurrency", req, delegate (ResGetCurrencyItem res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Replaces each quest from the server with what GameInfoDB.GetQuestInfo returns for it. Quests
    /// are replaced index by index, so resp gets entries completed with local data in the server's
    /// order.
    /// </summary>
    public static void GetDailyQuestList (deGetDailyQuestList resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetQuestList>.Request ("/api/quest/daily/list", req, delegate (ResGetQuestList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                for (int i = 0; i < res.questList.Count; ++i) {
                    res.questList [i] = GameInfoDB.GetQuestInfo (res.questList [i]);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Same as GetDailyQuestList for the challenge quests. questList must be non-null on success.
    /// </summary>
    public static void GetChallengeQuestList (deGetChallengeQuestList resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetQuestList>.Request ("/api/quest/challenge/list", req, delegate (ResGetQuestList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                                
                for (int i = 0; i < res.questList.Count; ++i) {
                    res.questList [i] = GameInfoDB.GetQuestInfo (res.questList [i]);
                }

                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Claims the reward for a single quest, sent as a one-element completeQuestIds list. Exp and
    /// currency are applied only when present in the reply, the currency logged as G_QUEST_REWARD
    /// with the quest's string form as detail. Result 10000 goes to resp untouched, as in
    /// ReceiveMessage.
    /// </summary>
    public static void GetQuestRewardList (LRQuest quest, deGetQuestReward resp)
    {
        ReqGetQuestReward req = new ReqGetQuestReward ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.completeQuestIds = new List<int> ();
        req.completeQuestIds.Add (quest.questId);

        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetQuestReward>.Request ("/api/quest/receiveReward", req, delegate (ResGetQuestReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.exp != null) {
                    GameInfoManager.SetExp (res.exp);
                }
                if (res.currency != null) {
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_QUEST_REWARD, LRG_MONEY_MRSN.NONE, quest.ToString());
                }
                
                resp (res);
            } else if (res.result == 10000) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Starts a normal run for theme themeNo with the chosen boost item ids. The reply's gameToken
    /// is kept for GameResult. Coin and heart spending is logged by comparing the cached account
    /// with the reply, and that must happen before SetCurrency stores the new values. The boosts
    /// used are then recorded, the profile pushed and events flushed.
    /// </summary>
    public static void StartGame (int themeNo, List<int> itemIds, deStartGameResp resp)
    {
        ReqGameStart req = new ReqGameStart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gameId = themeNo;
        req.itemIds = itemIds;

        LRServer<ReqGameStart, ResGameStart>.Request ("/api/game/start", req, delegate (ResGameStart res) {
            if (res.result == SERVER_OK) {
                gameToken = res.gameToken;
                GameInfoManager.Cools = res.cools;
                
                // Detail text lists the item ids joined by commas: for example [3, 7, 9] gives
                // "3,7,9", and a null list gives an empty string.
                StringBuilder sb = new StringBuilder ();
                if (itemIds != null) {
                    for (int i = 0; i < itemIds.Count; ++i) {
                        sb.Append (itemIds[i]);
                        if (i < itemIds.Count - 1) {
                            sb.Append (",");
                        }
                    }
                }
                
                // Only decreases are logged, and the change is new minus old. For example, paying
                // 50 from 500 paid coins logs -50 with a new paid total of 450.
                if (GameInfoManager.GetAccount().pCoin > res.currency.pCoin) 
                {
                    LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, GameInfoManager.GetAccount().fCoin).PaidChangeAmount(res.currency.pCoin - GameInfoManager.GetAccount().pCoin).ChangeDetail(sb.ToString()));
                }
                
                if (GameInfoManager.GetAccount().fCoin > res.currency.fCoin) 
                {
                    LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).FreeChangeAmount(res.currency.fCoin - GameInfoManager.GetAccount().fCoin).ChangeDetail(sb.ToString()));
                }

                // The check compares total hearts but logs paid and free changes separately.
                if (GameInfoManager.GetAccount().heart > res.currency.heart)
                {
                    LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP1, LRG_MONEY_MRSN.U_GAME_PLAY, res.currency.pHeart, res.currency.fHeart).PaidChangeAmount(res.currency.pHeart - GameInfoManager.GetAccount().pHeart).FreeChangeAmount(res.currency.fHeart - GameInfoManager.GetAccount().fHeart));
                }
                
                // Boosts in the reply are stored with the USE_ITEM reason; res.boosts must be
                // non-null.
                foreach (LRBoostItem boostItem in res.boosts) {
                    GameInfoManager.SetBoostItem(boostItem, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                }

                // Stored with NONE reasons, since the spending was already logged above.
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                
                LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
                LRGrowthyManager.FlushAllEvents();
                                             
                resp (res);
                
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Reports a finished run, using the gameToken from StartGame together with run conditions, the
    /// current runner slots, missions and event items. The reply updates tutorials, the competition
    /// event, exp, currency, best records, cool times, tickets and theme. Each capsule reward list
    /// is completed from GameInfoDB and stored before resp.
    /// </summary>
    public static void GameResult (int gameId, List<int> instanceItems, List<List<int>> condition, 
                                   List<int> rebirthCondition, List<LREpisodeMission> missions, List<LREventItem> eventItems, deGameResultResp resp)
    {
        ReqGameDataUpdate req = new ReqGameDataUpdate ();
        // This overload puts gameToken right after serverId, tying the result to the run StartGame
        // opened.
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, gameToken, accessToken, countryCode, language);
        req.gameId = gameId;
        req.egc = condition;
        req.regc = rebirthCondition;
        req.instanceItems = instanceItems;
        req.runner = GameInfoManager.Runner;
        req.second = GameInfoManager.SecondRunner;
        req.third = GameInfoManager.ThirdRunner;
        // Missions are converted with GetServerSide. A null list or null entries give a shorter or
        // empty list rather than nulls in the request.
        req.missions = new List<LREpisodeMission>();
        req.eventItems = eventItems;
        if (missions != null) {
            foreach (LREpisodeMission mission in missions) {
                if (mission != null) {
                    req.missions.Add(mission.GetServerSide());
                }
            }
        }
        
        MUCommonLoading.ShowProgress();
        LRServer<ReqGameDataUpdate, ResGameDataUpdate>.Request ("/api/game/gameDataUpdate", req, delegate (ResGameDataUpdate res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.ts != null) {
                    GameInfoManager.SetTutorials (res.ts);
                }
                GameInfoManager.SetCompetitionEvent(res.cpEvent);
                
                // Exp is the cached total plus the run's gain, while level and the level-up flag
                // come from the server. For example, 1200 + 80 sends 1280.
                GameInfoManager.SetExp (new LRExp(){exp = GameInfoManager.GetAccount().exp + res.exp, level = res.level, levelup = res.levelUped});
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_GAME_PLAY, LRG_MONEY_MRSN.U_GAME_PLAY, ((LRThemeNo) gameId).ToString());
                
                
                GameInfoManager.SetBestInfo (res.bScore, res.bDistance, res.bCherry, res.bTheme);
                GameInfoManager.Cools = res.cools;
                GameInfoManager.SetTicket(res.ticket, LRG_ITEM_RSN.USE_ITEM, string.Empty);

                
                // Names of the result's own and target entries are converted for emoji display;
                // either may be absent.
                if (res.me != null) {
                    res.me.name = StringUtil.ConvertEmoji(res.me.name);
                }
                if (res.target != null) {
                    res.target.name = StringUtil.ConvertEmoji(res.target.name);
                }
                if (res.theme != null) {
                    GameInfoManager.SetTheme (res.theme);
                }
                
                // A missing list becomes empty so resp can iterate without a null check. In each
                // entry a character wins over a material. An entry with neither is left as it is.
                if (res.nCRewards == null) {
                    res.nCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.nCRewards.Count; ++i) {
                        if (res.nCRewards[i].character != null) {
                            res.nCRewards[i].character = GameInfoDB.GetCharacter(res.nCRewards[i].character);
                            GameInfoManager.SetCharacter(res.nCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.nCRewards[i].material != null) {
                            res.nCRewards[i].material = GameInfoDB.GetMaterialInfo(res.nCRewards[i].material);
                            GameInfoManager.SetMaterial(res.nCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                // Same handling as nCRewards, applied to rCRewards.
                if (res.rCRewards == null) {
                    res.rCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.rCRewards.Count; ++i) {
                        if (res.rCRewards[i].character != null) {
                            res.rCRewards[i].character = GameInfoDB.GetCharacter(res.rCRewards[i].character);
                            GameInfoManager.SetCharacter(res.rCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.rCRewards[i].material != null) {
                            res.rCRewards[i].material = GameInfoDB.GetMaterialInfo(res.rCRewards[i].material);
                            GameInfoManager.SetMaterial(res.rCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                // Same handling as nCRewards, applied to gCRewards.
                if (res.gCRewards == null) {
                    res.gCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.gCRewards.Count; ++i) {
                        if (res.gCRewards[i].character != null) {
                            res.gCRewards[i].character = GameInfoDB.GetCharacter(res.gCRewards[i].character);
                            GameInfoManager.SetCharacter(res.gCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.gCRewards[i].material != null) {
                            res.gCRewards[i].material = GameInfoDB.GetMaterialInfo(res.gCRewards[i].material);
                            GameInfoManager.SetMaterial(res.gCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Draws a character with the given gacha type. Currency and gacha tickets from the reply are
    /// stored with the type name as detail, and the drawn character is completed from GameInfoDB
    /// before resp.
    /// </summary>
    public static void RunCharacterGacha (GachaType type, deRunCharacterGacha resp)
    {
        ReqRunGacha req = new ReqRunGacha ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gachaType = type;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqRunGacha, ResRunCharacterGacha>.Request ("/api/gacha/character/run", req, delegate (ResRunCharacterGacha res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {

                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.U_USE_GACHA, type.ToString());
                GameInfoManager.SetTicket(res.gt, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                res.character = GameInfoDB.GetCharacter (res.character);
                
                // Copies updated event points into the cached action events by eventId. Events the
                // cache lacks are ignored, and nothing happens when either list is null.
                if (res.events != null && GameInfoManager.ActionEvents != null) {
                    foreach (LRActionEvent ev in res.events) {
                        LRActionEvent actionEvent = ev;
                        LRActionEvent at = GameInfoManager.ActionEvents.Find(act => act.eventId == actionEvent.eventId);
                        if (at != null) {
                            at.point = actionEvent.point;
                        }
                    }
                }
                
                resp(res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Draws materials with the given gacha type, merges each into the cached inventory, then
    /// stores tickets and currency with the type name as detail.
    /// </summary>
    public static void RunMaterialGacha (GachaType type, deRunMaterialGacha resp)
    {
        ReqRunGacha req = new ReqRunGacha ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gachaType = type;

        MUCommonLoading.ShowProgress ();
        LRServer<ReqRunGacha, ResRunMaterialGacha>.Request ("/api/gacha/material/run", req, delegate (ResRunMaterialGacha res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {

                for (int i = 0; i < res.materials.Count; i++) {
                    LRMaterial resMaterial = res.materials[i];
                    // For an owned material, a new LRMaterial holding the summed amount is stored;
                    // for example, owning 4 and drawing 3 stores 7. Otherwise the static info is
                    // loaded and the drawn amount stored. In both cases the reply entry gets name
                    // and grade, so resp can display it.
                    LRMaterial currentMaterial = GameInfoManager.GetMaterialById (resMaterial.itemId);
                    if (currentMaterial != null) {
                        resMaterial.name = currentMaterial.name;
                        resMaterial.grade = currentMaterial.grade;
                        GameInfoManager.SetMaterial(new LRMaterial(resMaterial.itemId){amount = (currentMaterial.amount + resMaterial.amount)}, LRG_ITEM_RSN.GACHA, type.ToString());
                    }
                    else {
                        LRMaterial material = GameInfoDB.GetMaterialInfo(new LRMaterial(resMaterial.itemId));
                        material.amount = resMaterial.amount;
                        GameInfoManager.SetMaterial(material, LRG_ITEM_RSN.GACHA, type.ToString());
                        resMaterial.grade = material.grade;
                        resMaterial.name = material.name;
                    }
                }
                
                GameInfoManager.SetTicket(res.gt, LRG_ITEM_RSN.USE_ITEM, type.ToString());

                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.U_USE_GACHA, type.ToString());

                resp (res);

            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Unlocks theme themeNo and stores the theme object from the reply. No overlay is shown.
    /// </summary>
    public static void OpenTheme (int themeNo, deOpenTheme resp)
    {
        ReqOpenTheme req = new ReqOpenTheme ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gameId = themeNo;

        LRServer<ReqOpenTheme, ResOpenTheme>.Request ("/api/item/openTheme", req, delegate (ResOpenTheme res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetTheme (res.theme);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Buys item slot seq. The spend is logged as U_OPEN_SLOT with seq as detail.
    /// </summary>
    public static void OpenItemSlot (int seq, deOpenItemSlotResp resp)
    {
        ReqOpenItemSlot req = new ReqOpenItemSlot ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.seq = seq;

        LRServer<ReqOpenItemSlot, ResOpenItemSlot>.Request ("/api/item//purchase/openItemSlot", req, delegate (ResOpenItemSlot res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.U_OPEN_SLOT, seq.ToString());
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Refreshes one cool-time item and the server time. Item 110003 updates the HEART cool time's
    /// date and the account heart counts. 110005 does the same for KEY. Any other id only refreshes
    /// the server time. GetCoolTime must return an entry for those two ids, or the date assignment
    /// throws.
    /// </summary>
    public static void GetCoolTimeItemInfo (int itemId, deGetCoolTimeItemResp resp)
    {
        ReqCoolTimeItemInfo req = new ReqCoolTimeItemInfo ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.itemId = itemId;
        LRServer<ReqCoolTimeItemInfo, ResCoolTimeItemInfo>.Request ("/api/item/cooltimeItem", req, delegate (ResCoolTimeItemInfo res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.ServerTime = res.serverTime;
                if (itemId == 110003) {
                    GameInfoManager.GetCoolTime(LRCoolTimeItemType.HEART).date = res.cooltimeSecond;
                    GameInfoManager.GetAccount().pHeart = res.paid;
                    GameInfoManager.GetAccount().fHeart = res.free;
                    // A positive add is logged as in GameInfo: free change equal to add, then
                    // profile push and flush.
                    if (res.add > 0)
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP1, LRG_MONEY_MRSN.G_AUTO_REGENERATION, res.paid, res.free).FreeChangeAmount(res.add));
                        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
                        LRGrowthyManager.FlushAllEvents();
                    }
                }
                else if (itemId == 110005) {
                    GameInfoManager.GetCoolTime(LRCoolTimeItemType.KEY).date = res.cooltimeSecond;
                    GameInfoManager.GetAccount().pKey = res.paid;
                    GameInfoManager.GetAccount().fKey = res.free;
                    if (res.add > 0)
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP2, LRG_MONEY_MRSN.G_AUTO_REGENERATION, res.paid, res.free).FreeChangeAmount(res.add));
                        LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount()), true);
                        LRGrowthyManager.FlushAllEvents();
                    }
                }

                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Tutorial variant of StartGame at /api/tutorial/game/start. It keeps the gameToken and cool
    /// times. Currency logging and storage run only when the reply has currency, and no profile
    /// push or flush follows.
    /// </summary>
    public static void TutorialStartGame (int themeNo, List<int> itemIds, deStartGameResp resp)
    {
        ReqGameStart req = new ReqGameStart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gameId = themeNo;
        req.itemIds = itemIds;

        LRServer<ReqGameStart, ResGameStart>.Request ("/api/tutorial/game/start", req, delegate (ResGameStart res) {
            if (res.result == SERVER_OK) {
                gameToken = res.gameToken;
                GameInfoManager.Cools = res.cools;
                
                if (res.currency != null) {
                    StringBuilder sb = new StringBuilder ();
                    for (int i = 0; i < itemIds.Count; ++i) {
                        sb.Append (itemIds[i]);
                        if (i < itemIds.Count - 1) {
                            sb.Append (",");
                        }
                    }

                    if (GameInfoManager.GetAccount().pCoin > res.currency.pCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).PaidChangeAmount(res.currency.pCoin - GameInfoManager.GetAccount().pCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    if (GameInfoManager.GetAccount().fCoin > res.currency.fCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).FreeChangeAmount(res.currency.fCoin - GameInfoManager.GetAccount().fCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    if (GameInfoManager.GetAccount().heart > res.currency.heart)
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP1, LRG_MONEY_MRSN.U_GAME_PLAY, res.currency.pHeart, res.currency.fHeart).PaidChangeAmount(res.currency.pHeart - GameInfoManager.GetAccount().pHeart).FreeChangeAmount(res.currency.fHeart - GameInfoManager.GetAccount().fHeart));
                    }
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }

                foreach (LRBoostItem boostItem in res.boosts) {
                    GameInfoManager.SetBoostItem(boostItem, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                }

                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Tutorial variant of GameResult. It sends the tutorial ids in ts and the mission list as
    /// given, without GetServerSide conversion, and sends no event items. The reply is applied as
    /// in GameResult, except that the competition event and the me and target names are not
    /// touched.
    /// </summary>
    public static void TutorialGameResult (int gameId, List<int> ts, List<int> instanceItems, List<List<int>> condition, 
                                           List<int> rebirthCondition, List<LREpisodeMission> missions, deTutorialGameResultResp resp)
    {
        ReqTutorialGameDataUpdate req = new ReqTutorialGameDataUpdate ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, gameToken, accessToken, countryCode, language);
        req.gameId = gameId;
        req.egc = condition;
        req.regc = rebirthCondition;
        req.instanceItems = instanceItems;
        req.runner = GameInfoManager.Runner;
        req.second = GameInfoManager.SecondRunner;
        req.third = GameInfoManager.ThirdRunner;
        req.ts = ts;
        req.missions = missions;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqTutorialGameDataUpdate, ResTutorialGameDataUpdate>.Request ("/api/tutorial/game/update", req, delegate (ResTutorialGameDataUpdate res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.ts != null) {
                    GameInfoManager.SetTutorials (res.ts);
                }

                GameInfoManager.SetExp (new LRExp(){exp = GameInfoManager.GetAccount().exp + res.exp, level = res.level, levelup = res.levelUped});
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_GAME_PLAY, LRG_MONEY_MRSN.U_GAME_PLAY, ((LRThemeNo) gameId).ToString());
                
                
                GameInfoManager.SetBestInfo (res.bScore, res.bDistance, res.bCherry, res.bTheme);
                GameInfoManager.Cools = res.cools;
                GameInfoManager.SetTicket(res.ticket, LRG_ITEM_RSN.USE_ITEM, string.Empty);

                if (res.theme != null) {
                    GameInfoManager.SetTheme (res.theme);
                }
                
                // The capsule reward lists are normalized and stored as in GameResult.
                if (res.nCRewards == null) {
                    res.nCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.nCRewards.Count; ++i) {
                        if (res.nCRewards[i].character != null) {
                            res.nCRewards[i].character = GameInfoDB.GetCharacter(res.nCRewards[i].character);
                            GameInfoManager.SetCharacter(res.nCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.nCRewards[i].material != null) {
                            res.nCRewards[i].material = GameInfoDB.GetMaterialInfo(res.nCRewards[i].material);
                            GameInfoManager.SetMaterial(res.nCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                if (res.rCRewards == null) {
                    res.rCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.rCRewards.Count; ++i) {
                        if (res.rCRewards[i].character != null) {
                            res.rCRewards[i].character = GameInfoDB.GetCharacter(res.rCRewards[i].character);
                            GameInfoManager.SetCharacter(res.rCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.rCRewards[i].material != null) {
                            res.rCRewards[i].material = GameInfoDB.GetMaterialInfo(res.rCRewards[i].material);
                            GameInfoManager.SetMaterial(res.rCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                if (res.gCRewards == null) {
                    res.gCRewards = new List<LRCapsuleReward>();
                } else {
                    for (int i = 0; i < res.gCRewards.Count; ++i) {
                        if (res.gCRewards[i].character != null) {
                            res.gCRewards[i].character = GameInfoDB.GetCharacter(res.gCRewards[i].character);
                            GameInfoManager.SetCharacter(res.gCRewards[i].character, GachaType.NONE, false);
                        }
                        else if (res.gCRewards[i].material != null) {
                            res.gCRewards[i].material = GameInfoDB.GetMaterialInfo(res.gCRewards[i].material);
                            GameInfoManager.SetMaterial(res.gCRewards[i].material, LRG_ITEM_RSN.GAME_PLAY, string.Empty);
                        }
                    }
                }
                
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Pushes the cached tutorial states and stores the server's version on success. resp is called
    /// for every result and HandleError is not used, so the caller handles failures.
    /// </summary>
    public static void UpdateTutorialState (deUpdateTutorialState resp)
    {
        ReqUpdateTutorialState req = new ReqUpdateTutorialState ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.tutorialStates = GameInfoManager.GetTutorials ();

        MUCommonLoading.ShowProgress ();
        LRServer<ReqUpdateTutorialState, ResUpdateTutorialState>.Request ("/api/tutorial/updateState", req, delegate (ResUpdateTutorialState res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetTutorials (res.tutorialStates);
            }

            resp (res);
        });
    }

    /// <summary>
    /// Claims the in-game tutorial reward and replaces the cached account with the reply's.
    /// </summary>
    public static void GetTutorialRewardInGame (deGetTutorialRewardInGame resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);

        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResGetTutorialRewardInGame>.Request ("/api/tutorial/InGame", req, delegate (ResGetTutorialRewardInGame res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Sells amount of material treasure. res.material is the material's new state and is stored as
    /// it is. The coins gained are logged as G_SELL_ITEM with the material id as detail.
    /// </summary>
    public static void SellMaterials (int treasure, int amount, deSellMaterialsResp resp)
    {
        ReqSellMaterials req = new ReqSellMaterials ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.itemId = treasure;
        req.amount = amount;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqSellMaterials, ResSellMaterials>.Request ("/api/item/sell/materials", req, delegate (ResSellMaterials res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetMaterial (res.material, LRG_ITEM_RSN.SELL_ITEM, string.Empty);
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_SELL_ITEM, LRG_MONEY_MRSN.NONE, treasure.ToString());
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims an episode mission reward. Nothing is cached here; the caller applies the reply.
    /// </summary>
    public static void GetEpisodeMissionReward (int themeId, int missionId, deEpisodeMissionReward resp)
    {
        ReqEpisodeMissionReward req = new ReqEpisodeMissionReward ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.themeId = themeId;
        req.missionId = missionId;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqEpisodeMissionReward, ResEpisodeMissionReward>.Request ("/api/reward/episode", req, delegate (ResEpisodeMissionReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Opens the user's party. The OPEN_PARTY preference is cleared whatever the result. On success
    /// the party is marked open and its close time stored. On failure resp is still called and no
    /// popup appears, so the caller reads res.result.
    /// </summary>
    public static void OpenParty (deOpenParty resp)
    {
        ReqOpenParty req = new ReqOpenParty ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);

        LRServer<ReqOpenParty, ResOpenParty>.Request ("/api/party/open", req, delegate (ResOpenParty res) {
            MUPreference.SetBool (LRPreferType.OPEN_PARTY, false);
            if (res.result == SERVER_OK) {
                GameInfoManager.IsPartyOpend = true;
                GameInfoManager.PartyClose = res.partyClose;
                resp (res);
            } else {
                resp (res);
            }
        });
    }

    /// <summary>
    /// Lists friends for a party request with names converted. res.friends must be non-null on
    /// success.
    /// </summary>
    public static void GetRequestList (string partyKey, deGetPartyRequestList resp)
    {
        ReqPartyRequestList req = new ReqPartyRequestList ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.partyKey = partyKey;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqPartyRequestList, ResPartyRequestList>.Request ("/api/party/request/list", req, delegate (ResPartyRequestList res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                for (int i = 0; i < res.friends.Count; i ++) {
                    res.friends[i].name = StringUtil.ConvertEmoji(res.friends[i].name);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Sends a party request to friendNo. Result 10004 is handled as success.
    /// </summary>
    public static void SendPartyRequestMail (string partyKey, string friendNo, deSendRequestMail resp)
    {
        ReqSendRequestMail req = new ReqSendRequestMail ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.partyKey = partyKey;
        req.friendNo = friendNo;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqSendRequestMail, ResSendRequestMail>.Request ("/api/party/request/send", req, delegate (ResSendRequestMail res) {
            MUCommonLoading.HideProgress ();
			if (res.result == SERVER_OK || res.result == 10004) {
                // resp runs before the reward points are added, so a caller reading the cached
                // currency inside resp sees the old gp. For example, gp 120 with point 5 stores
                // 125 afterwards.
                resp (res);

                LRCurrency currency = GameInfoManager.GetCurrency ();
                currency.gp += res.point;
                GameInfoManager.SetCurrency (currency, LRG_MONEY_MRSN.G_SOCIAL_REWARD, LRG_MONEY_MRSN.NONE, string.Empty);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Loads the user's own party. The description text comes from GameInfoDB by category, and
    /// member names are converted. Currency is stored only when present; cool times on every
    /// success.
    /// </summary>
    public static void GetMyPartyInfo (deGetMyPartyResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResMyPartyInfo>.Request ("/api/party/info", req, delegate (ResMyPartyInfo res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.me != null) {
                    res.me.desc = GameInfoDB.GetPartyTimeInfoDesc (res.me.category);
                    for (int i = 0, size = res.me.joinUser.Count; i < size; i ++) {
                        res.me.joinUser[i].name = StringUtil.ConvertEmoji(res.me.joinUser[i].name);
                    }
                }
                if (res.currency != null) {
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }
                GameInfoManager.Cools = res.cools;
                // PartyClose becomes the party's closeTime, or 0 when the reply has no party for
                // the user.
                if (res.me != null) {
                    GameInfoManager.PartyClose = res.me.closeTime;
                } else {
                    GameInfoManager.PartyClose = 0;
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Resets the party game, sent as a RubyRequestBean. The reply is processed like
    /// GetMyPartyInfo, except that nextTime is zeroed locally and PartyClose is left untouched.
    /// </summary>
    public static void MyPartyReset (deMyPartyResetResp resp)
    {
        RubyRequestBean req = new RubyRequestBean ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        MUCommonLoading.ShowProgress ();
        LRServer<RubyRequestBean, ResMyPartyInfo>.Request ("/api/party/game/reset", req, delegate (ResMyPartyInfo res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.me != null) {
                    res.me.nextTime = 0;
                    res.me.desc = GameInfoDB.GetPartyTimeInfoDesc (res.me.category);
                    for (int i = 0, size = res.me.joinUser.Count; i < size; i ++) {
                        res.me.joinUser[i].name = StringUtil.ConvertEmoji(res.me.joinUser[i].name);
                    }
                }
                if (res.currency != null) {
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }
                GameInfoManager.Cools = res.cools;
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Posts a timeline entry of category with two free-form objects. After resp, the reward points
    /// are added to the cached gp, logged as G_SOCIAL_REWARD with the category as detail, and a
    /// share log is sent.
    /// </summary>
    public static void SendTimeLine (TimeLineCategory category, string object1, string object2, deSendTimeLineResp resp)
    {
        ReqSendTimeLine req = new ReqSendTimeLine ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.category = category;
        req.obj1 = object1;
        req.obj2 = object2;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqSendTimeLine, ResSendTimeLine>.Request ("/api/message/sendTimeline", req, delegate (ResSendTimeLine res) {
            MUCommonLoading.HideProgress ();
			if (res.result == SERVER_OK) {
                resp (res);

                LRCurrency currency = GameInfoManager.GetCurrency ();
                currency.gp += res.point;
                GameInfoManager.SetCurrency (currency, LRG_MONEY_MRSN.G_SOCIAL_REWARD, LRG_MONEY_MRSN.NONE, category.ToString());
                
                LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.SHARE));
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Sends a LINE message through the server. The request carries only the base fields; mid goes
    /// to the show-off log and socialName becomes the currency change detail. Points are added to
    /// gp after resp, as in SendTimeLine.
    /// </summary>
    public static void SendLineMessage(string mid, string socialName, deSendLineMessageResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqBase, ResSendLineMessage>.Request ("/api/message/sendLineMessage", req, delegate (ResSendLineMessage res) {
            MUCommonLoading.HideProgress ();
			if (res.result == SERVER_OK) {
                resp (res);
                
                LRCurrency currency = GameInfoManager.GetCurrency ();
                currency.gp += res.point;
                GameInfoManager.SetCurrency (currency, LRG_MONEY_MRSN.G_SOCIAL_REWARD, LRG_MONEY_MRSN.NONE, socialName);
                
                LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.SHOW_OFF).FriendMid(mid));
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Lists friends' parties, adding each entry's description by category and converting owner
    /// names. No overlay is used, and res.friend must be non-null on success.
    /// </summary>
    public static void GetFriendPartyList (deGetFriendPartyListResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        LRServer<ReqBase, ResFriendPartyInfoList>.Request ("/api/party/friend", req, delegate (ResFriendPartyInfoList res) {
            if (res.result == SERVER_OK) {
                for (int i = 0, size = res.friend.Count; i < size; i ++) {
                    res.friend[i].desc = GameInfoDB.GetPartyTimeInfoDesc (res.friend[i].category);
                    res.friend[i].userName = StringUtil.ConvertEmoji(res.friend[i].userName);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims a party reward. Each part (material, currency, ticket, boost) is applied only when
    /// present. Tickets go through AddTicket rather than SetTicket. res.reward must be non-null on
    /// success.
    /// </summary>
    public static void GetPartyReward (string partyKey, deGetPartyReward resp)
    {
        ReqPartyReward req = new ReqPartyReward ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.partyKey = partyKey;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqPartyReward, ResPartyReward>.Request ("/api/party/reward", req, delegate (ResPartyReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.reward.material != null) {
                    GameInfoManager.SetMaterial (res.reward.material, LRG_ITEM_RSN.PARTY_REWARD, string.Empty);
                }
                if (res.reward.currency != null) {
                    GameInfoManager.SetCurrency (res.reward.currency, LRG_MONEY_MRSN.G_PARTY_REWARD, LRG_MONEY_MRSN.NONE, partyKey);
                }

                if (res.reward.ticket != null) {
                    GameInfoManager.AddTicket(res.reward.ticket, LRG_ITEM_RSN.PARTY_REWARD, string.Empty);
                }
                
                if (res.reward.boost != null) {
                    GameInfoManager.SetBoostItem (res.reward.boost, LRG_ITEM_RSN.PARTY_REWARD, string.Empty);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Sends thank-you gifts to members. On success resp is called, then one social log is sent for
    /// each mid the server returns. On failure the callback does nothing: no resp and no popup.
    /// </summary>
    public static void SendPartyGiftMail (List<string> members, deSendPartyGiftMessageResp resp)
    {
        ReqPartyGiftMessage req = new ReqPartyGiftMessage ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.members = members;
        
        LRServer<ReqPartyGiftMessage, ResPartyGiftMessage>.Request ("/api/party/gift", req, delegate (ResPartyGiftMessage res) {
            if (res.result == SERVER_OK) {
                resp (res);
                
                foreach(string mid in res.mids) {
                    LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.SEND_THANKYOU).FriendMid(mid));
                }
            }
        });
    }

    /// <summary>
    /// Polls the lobby state. Failure passes null to resp instead of showing a popup, so resp must
    /// handle a null reply.
    /// </summary>
    public static void GetLobbyState (deGetPartyState resp)
    {
        ReqGetLobbyState req = new ReqGetLobbyState ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        LRServer<ReqGetLobbyState, ResGetLobbyState>.Request ("/api/user/state", req, delegate (ResGetLobbyState res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                resp (null);
            }
        });
    }
    
    /// <summary>
    /// Starts a party run for themeId in the party described by partyInfo.
    /// </summary>
    public static void PartyGameStart (LRPartyBaseInfo partyInfo, int themeId, List<int> itemIds, dePartyGameStart resp)
    {
        ReqPartyGameStart req = new ReqPartyGameStart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.partyKey = partyInfo.partyKey;
        // The party uses GameInfoManager.PartyRunner rather than the main runner slots, along with
        // the party's message key.
        req.runner = GameInfoManager.PartyRunner;
        req.itemId = itemIds;
        req.themeId = themeId;
        req.msgKey = partyInfo.messageKey;
        
        LRServer<ReqPartyGameStart, ResPartyGameStart>.Request ("/api/party/game/start", req, delegate (ResPartyGameStart res) {
            if (res.result == SERVER_OK) {
                gameToken = res.gameToken;
                GameInfoManager.Cools = res.cools;
                
                // Coin spending is logged and the currency stored only when the reply has
                // currency. Hearts are not checked here.
                if (res.currency != null) {
                    
                    StringBuilder sb = new StringBuilder ();
                    for (int i = 0; i < itemIds.Count; ++i) {
                        sb.Append (itemIds[i]);
                        if (i < itemIds.Count - 1) {
                            sb.Append (",");
                        }
                    }

                    if (GameInfoManager.GetAccount().pCoin > res.currency.pCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).PaidChangeAmount(res.currency.pCoin - GameInfoManager.GetAccount().pCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    if (GameInfoManager.GetAccount().fCoin > res.currency.fCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).FreeChangeAmount(res.currency.fCoin - GameInfoManager.GetAccount().fCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }

                foreach (LRBoostItem boostItem in res.boosts) {
                    GameInfoManager.SetBoostItem(boostItem, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                }

                resp (res);
            } else {

                // These party codes show one "party not possible" popup that does not restart the
                // scene; any other code goes to HandleError. resp is not called on failure.
                switch ((ServerStatus.Code)res.result) {
                    case ServerStatus.Code.ALREADY_HELP_OTHER_PLAYER : // PT_MSG_PARTY_IS_NOT_POSSIBLE
                    case ServerStatus.Code.CANNOT_PLAY_PARTY_ANY_MORE :
                    case ServerStatus.Code.CANNOT_PLAY_PARTY_BY_TIME :
                    case ServerStatus.Code.ALREADY_SEND_REQUEST_MAIL :
                    case ServerStatus.Code.CANNOT_OPEN_PARTY_GAME_ROOM :
                    case ServerStatus.Code.CANNOT_FIND_PARTY_GAME_ROOM :
                        MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.PT_MSG_PARTY_IS_NOT_POSSIBLE), null, null);
                        break;
                    default :
                        HandleError (res.result);
                        break;
                }
            }
        });
    }

    /// <summary>
    /// Reports a party run with the gameToken from PartyGameStart. Currency, tickets and cool times
    /// from the reply are stored, the currency with PARTYTIME as detail.
    /// </summary>
    public static void PartyGameResult (string partyKey, string msgKey, List<int> condition, List<int> reCondition, dePartyGameUpdate resp)
    {
        ReqPartyGameUpdate req = new ReqPartyGameUpdate ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, gameToken, accessToken, countryCode, language);
        req.partyKey = partyKey;
        req.egc = condition;
        req.regc = reCondition;
        req.msgKey = msgKey;
        req.runner = GameInfoManager.Runner;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqPartyGameUpdate, ResPartyGameUpdate>.Request ("/api/party/game/update", req, delegate (ResPartyGameUpdate res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_GAME_PLAY, LRG_MONEY_MRSN.U_GAME_PLAY, "PARTYTIME");
                GameInfoManager.SetTicket(res.ticket, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                GameInfoManager.Cools = res.cools;
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Starts a stage run in chapterId and stageId. The already flag, taken from the parameter
    /// spelled aleady, is forwarded. Currency logging matches StartGame but checks keys (AP2)
    /// instead of hearts, and no profile push follows.
    /// </summary>
    public static void StageGameStart (int chapterId, int stageId, bool aleady, List<int> itemIds, deStageGameStart resp)
    {
        ReqStageGameStart req = new ReqStageGameStart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.chapterId = chapterId;
        req.stageId = stageId;
        req.itemIds = itemIds;
        req.already = aleady;
        
        LRServer<ReqStageGameStart, ResStageGameStart>.Request ("/api/stage/game/start", req, delegate (ResStageGameStart res) {
            if (res.result == SERVER_OK) {
                gameToken = res.gameToken;
                GameInfoManager.Cools = res.cools;
                
                if (res.currency != null) {
                    StringBuilder sb = new StringBuilder ();
                    for (int i = 0; i < itemIds.Count; ++i) {
                        sb.Append (itemIds[i]);
                        if (i < itemIds.Count - 1) {
                            sb.Append (",");
                        }
                    }

                    if (GameInfoManager.GetAccount().pCoin > res.currency.pCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).PaidChangeAmount(res.currency.pCoin - GameInfoManager.GetAccount().pCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    if (GameInfoManager.GetAccount().fCoin > res.currency.fCoin) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_BUY_ITEM, res.currency.pCoin, res.currency.fCoin).FreeChangeAmount(res.currency.fCoin - GameInfoManager.GetAccount().fCoin).ChangeDetail(sb.ToString()));
                    }
                    
                    if (GameInfoManager.GetAccount().key > res.currency.key) 
                    {
                        LRGrowthyManager.SendLog(new LRMoneyLogData (LRG_MONEY_TAG.AP2, LRG_MONEY_MRSN.U_GAME_PLAY, res.currency.pKey, res.currency.fKey).PaidChangeAmount(res.currency.pKey - GameInfoManager.GetAccount().pKey).FreeChangeAmount(res.currency.fKey - GameInfoManager.GetAccount().fKey));
                    }
                    
                    GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }

                foreach (LRBoostItem boostItem in res.boosts) {
                    GameInfoManager.SetBoostItem(boostItem, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                }

                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Reports a stage run with the gameToken from StageGameStart, both condition objects and the
    /// success and already flags. On success currency, cool times and tickets are stored, the
    /// currency with the chapter's English name as detail.
    /// </summary>
    public static void StageGameResult (int chapterId, int stageId, LRStageGameCondition egc, LRStageGameCondition regc, bool success, bool already, deStageGameUpdate resp)
    {
        ReqStageGameUpdate req = new ReqStageGameUpdate ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, gameToken, accessToken, countryCode, language);
        
        req.chapterId = chapterId;
        req.stageId = stageId;
        req.success = success;
        req.already = already;
        req.egc = egc;
        req.regc = regc;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqStageGameUpdate, ResStageGameUpdate>.Request ("/api/stage/game/update", req, delegate (ResStageGameUpdate res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_GAME_PLAY, LRG_MONEY_MRSN.U_GAME_PLAY, GameInfoDB.GetChapterEnglishName(chapterId));
                GameInfoManager.Cools = res.cools;
                GameInfoManager.SetTicket(res.ticket, LRG_ITEM_RSN.USE_ITEM, string.Empty);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Opens chapterId; the reply goes to resp without caching.
    /// </summary>
    public static void openNewChapter (int chapterId, deOpenNewChapterResp resp)
    {
        ReqOpenChapter req = new ReqOpenChapter ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.chapterId = chapterId;
        
        LRServer<ReqOpenChapter, ResOpenChapter>.Request ("/api/stage/chapter/open", req, delegate (ResOpenChapter res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims the reward for chapterId. The currency gain is logged as G_CHAPTER_REWARD, and the
    /// updated chapter is stored before resp.
    /// </summary>
    public static void getChapterReward (int chapterId, deChapterRewardResp resp)
    {
        ReqGetChapterReward req = new ReqGetChapterReward ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.chapterId = chapterId;
        
        LRServer<ReqGetChapterReward, ResGetChapterReward>.Request ("/api/stage/chapter/reward", req, delegate (ResGetChapterReward res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_CHAPTER_REWARD, LRG_MONEY_MRSN.NONE, GameInfoDB.GetChapterEnglishName(chapterId));
                GameInfoManager.SetChapter (res.chap);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Fetches the daily login event; the reply goes to resp without caching.
    /// </summary>
    public static void getLoginEvent (deLoginEventResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        LRServer<ReqBase, ResLoginEvent>.Request ("/api/event/dailylogin", req, delegate (ResLoginEvent res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims the daily badge reward. Nothing is cached; resp gets a bare ResBase.
    /// </summary>
    public static void getBadgeReward (deBadgeRewardResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        LRServer<ReqBase, ResBase>.Request ("/api/event//daily/badge", req, delegate (ResBase res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Refills beginner hearts and stores the currency with G_FREE_CHARGE as the gain reason.
    /// </summary>
    public static void getRefillHeart (deBeginnerHeartRefillResp resp)
    {
        ReqBase req = new ReqBase ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        
        LRServer<ReqBase, ResBeginnerHeartRefill>.Request ("/api/event/beginner/refill", req, delegate (ResBeginnerHeartRefill res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_FREE_CHARGE, LRG_MONEY_MRSN.NONE, string.Empty);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Starts a free-event run for gameId and keeps the gameToken for updateFreeGame.
    /// </summary>
    public static void StartFreeGame (int gameId, int runner, deFreeGameStartResp resp)
    {
        ReqFreeEventGameStart req = new ReqFreeEventGameStart ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.gameId = gameId;
        
        LRServer<ReqFreeEventGameStart, ResFreeEventGameStart>.Request ("/api/event/free/start", req, delegate (ResFreeEventGameStart res) {
            if (res.result == SERVER_OK) {
                gameToken = res.gameToken;
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Reports a free-event run with the gameToken from StartFreeGame. On success the currency is
    /// stored as G_FREE_CHARGE and the free event list replaced.
    /// </summary>
    public static void updateFreeGame (int gameId, string eventId, int runner, List<int> egc, deFreeGameUpdateResp resp)
    {
        ReqFreeEventGameUpdate req = new ReqFreeEventGameUpdate ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, gameToken, accessToken, countryCode, language);
        req.gameId = gameId;
        req.eventId = eventId;
        req.runner = runner;
        req.egc = egc;
        
        LRServer<ReqFreeEventGameUpdate, ResFreeEventGameUpdate>.Request ("/api/event/free/update", req, delegate (ResFreeEventGameUpdate res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCurrency (res.currency, LRG_MONEY_MRSN.G_FREE_CHARGE, LRG_MONEY_MRSN.NONE, string.Empty);
                GameInfoManager.FreeEvents = res.free;
                // Looks for a cached character the user does not own whose id equals runner. When
                // found, its free event is cleared, level and skill level reset to 1, and it is
                // stored again with the last SetCharacter flag set to true.
                LRCharacter chara = GameInfoManager.GetAccount().characters.Find(cha => (cha.having == false && cha.itemId == runner));
                if (chara != null) {
                    chara.freeEvent = null;
                    chara.level = 1;
                    chara.skillLevel = 1;
                    chara = GameInfoManager.SetCharacter(chara, GachaType.NONE, true);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Claims an action event reward and applies each reward entry to the cached state, using
    /// eventName as log detail. Categories other than currency, effect and ticket are not applied
    /// here.
    /// </summary>
    public static void getEventReward(string eventId, string eventName, deGetEventRewardResp resp) 
    {
        ReqGetEventReward req = new ReqGetEventReward ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.eventId = eventId;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqGetEventReward, ResGetEventReward>.Request ("/api/event/action/reward", req, delegate (ResGetEventReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                if (res.rewards != null) {
                    foreach (LRReward reward in res.rewards) {
                        switch (reward.category) {
                        case ItemCategory.CURRENCY :
                            // Each currency item id sets one field to the account value plus the
                            // reward amount; ids 110003, 110005, 110002, 110001 and 110004 go to
                            // fHeart, fKey, fCoin, fRuby and gp in that order. For example, fCoin
                            // 300 with a reward of 100 stores 400. Other ids store the currency
                            // unchanged.
                            LRCurrency cur = GameInfoManager.GetCurrency();
                            if (reward.itemId == 110003) {
                                cur.fHeart = GameInfoManager.GetAccount().fHeart + reward.amount;
                            }
                            if (reward.itemId == 110005) {
                                cur.fKey = GameInfoManager.GetAccount().fKey + reward.amount;
                            }
                            if(reward.itemId == 110002) {
                                cur.fCoin = GameInfoManager.GetAccount().fCoin + reward.amount;
                            }
                            if (reward.itemId == 110001) {
                                cur.fRuby = GameInfoManager.GetAccount().fRuby + reward.amount;
                            }
                            if (reward.itemId == 110004) {
                                cur.gp = GameInfoManager.GetAccount().giftPoint + reward.amount;
                            }
                            GameInfoManager.SetCurrency(cur, LRG_MONEY_MRSN.G_EVENT_REWARD, LRG_MONEY_MRSN.NONE, eventName);
                            break;
                        case ItemCategory.EFFECT :
                            // Effects are added to a boost the account already holds; a boost id
                            // it lacks is dropped.
                            LRBoostItem boost = GameInfoManager.GetAccount().boostItems.Find(b => b.itemId == reward.itemId);
                            if (boost != null) {
                                boost.amount += reward.amount;
                                GameInfoManager.SetBoostItem(boost, LRG_ITEM_RSN.EVENT_REWARD, eventName);
                            }
                            break;
                        case ItemCategory.TICKET :
                            // A new ticket with the matching field set is added. For example, id
                            // 111011 with amount 2 adds nGacha 2; an unmatched id adds a ticket
                            // with default fields.
                            LRTicket tic = new LRTicket();
                            if (reward.itemId == 111011) {
                                tic.nGacha =  reward.amount;
                            }

                            if (reward.itemId == 111010) {
                                tic.pGacha =  reward.amount;
                            }
                            
                            if (reward.itemId == 110008) {
                                tic.rTicket =  reward.amount;
                            }
                            
                            GameInfoManager.AddTicket(tic, LRG_ITEM_RSN.EVENT_REWARD, eventName);
                            break;
                        }
                    }
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    /// <summary>
    /// Claims a competition event reward for step seq and stores the updated event. The reward is
    /// applied as in getEventReward, with eventId as detail, and a material case is added.
    /// </summary>
    public static void getCompetitionEventReward(string eventId, int seq, deGetCompetitionRewardResp resp)
    {
        ReqGetCompetitionEventReward req = new ReqGetCompetitionEventReward();
        req.CreateReqBase(userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.eventId = eventId;
        req.seq = seq;
        
        MUCommonLoading.ShowProgress ();
        LRServer<ReqGetCompetitionEventReward, ResGetCompetitionEventReward>.Request("/api/event/competition/reward", req, delegate (ResGetCompetitionEventReward res) {
            MUCommonLoading.HideProgress ();
            if (res.result == SERVER_OK) {
                GameInfoManager.SetCompetitionEvent(res.evt);

                if (res.reward != null) {
                    switch (res.reward.category) {
                        case ItemCategory.CURRENCY :
                            LRCurrency cur = GameInfoManager.GetCurrency();
                            if (res.reward.itemId == 110003) {
                                cur.fHeart = GameInfoManager.GetAccount().fHeart + res.reward.amount;
                            }
                            if (res.reward.itemId == 110005) {
                                cur.fKey = GameInfoManager.GetAccount().fKey + res.reward.amount;
                            }
                            if (res.reward.itemId == 110002) {
                                cur.fCoin = GameInfoManager.GetAccount().fCoin + res.reward.amount;
                            }
                            if (res.reward.itemId == 110001) {
                                cur.fRuby = GameInfoManager.GetAccount().fRuby + res.reward.amount;
                            }
                            if (res.reward.itemId == 110004) {
                                cur.gp = GameInfoManager.GetAccount().giftPoint + res.reward.amount;
                            }
                            GameInfoManager.SetCurrency(cur, LRG_MONEY_MRSN.G_EVENT_REWARD, LRG_MONEY_MRSN.NONE, eventId.ToString());
                            break;
                        case ItemCategory.EFFECT :
                            LRBoostItem boost = GameInfoManager.GetAccount().boostItems.Find(b => b.itemId == res.reward.itemId);
                            if (boost != null) {
                                boost.amount += res.reward.amount;
                                GameInfoManager.SetBoostItem(boost, LRG_ITEM_RSN.EVENT_REWARD, eventId.ToString());
                            }
                            break;
                        case ItemCategory.TICKET :
                            LRTicket tic = new LRTicket();
                            if (res.reward.itemId == 111011) {
                                tic.nGacha =  res.reward.amount;
                            }
                                
                            if (res.reward.itemId == 111010) {
                                tic.pGacha =  res.reward.amount;
                            }
                                
                            if (res.reward.itemId == 110008) {
                                tic.rTicket =  res.reward.amount;
                            }
                                
                            GameInfoManager.AddTicket(tic, LRG_ITEM_RSN.EVENT_REWARD, eventId.ToString());
                            break;
                        case ItemCategory.MATERIAL :
                            // An owned material is raised in place, while a new one is loaded from
                            // GameInfoDB with the reward amount. For example, owning 4 and
                            // receiving 2 stores 6.
                            LRMaterial mat = GameInfoManager.GetMaterialById(res.reward.itemId);
                            if (mat != null) {
                                mat.amount += res.reward.amount;
                            } else {
                                mat = GameInfoDB.GetMaterialInfo(new LRMaterial(res.reward.itemId));
                                mat.amount = res.reward.amount;
                            }
                            GameInfoManager.SetMaterial(mat, LRG_ITEM_RSN.EVENT_REWARD, string.Empty);
                            break;
                    }
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Instance method, unlike the rest, so it must be called on the singleton. Fetches another
    /// player's details by member number.
    /// </summary>
    public void GetRankingUserDetail (string friendMemberNo, deRankingUserDetail resp)
    {
        ReqGameUserDetail req = new ReqGameUserDetail ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.friendMemberNo = friendMemberNo;
        
        LRServer<ReqGameUserDetail, ResGameUserDetail>.Request ("/api/gameData/userDetail", req, delegate (ResGameUserDetail res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Sends the product, the store currency and price, and the verify token with a fixed app store
    /// code. Failure passes null to resp with no popup, so resp must handle null.
    /// </summary>
    public static void PurchaseReserve (LRShopProductType productId, string currency, string price, string verifyToken, dePurchaseReserve resp)
    {
        ReqPurchaseReserve req = new ReqPurchaseReserve ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.productId          = productId;
        req.currency           = currency;
        req.price              = price;
        req.key                = verifyToken;
        req.appStoreCode       = "GOOGLE";
        LRServer<ReqPurchaseReserve, ResPurchaseReserve>.Request ("/api/purchase/reserve", req, delegate (ResPurchaseReserve res) {
            if (res.result == SERVER_OK) {
                resp (res);
            } else {
                resp (null);
            }});

    }
    
    /// <summary>
    /// Sends a purchased product id to the server. Price and currency are copied from pInfo before
    /// the request, for the MAT purchase event sent after resp. On failure resp gets null and
    /// HandleError also shows its popup.
    /// </summary>
    public static void PurchaseCurrency (LGProductInfo pInfo, dePurchaseCurrency resp)
    {
        ReqCurrency req = new ReqCurrency ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.productId           = pInfo.productId;
        double revenue = pInfo.price;
        string currency = pInfo.currency;
        
        LRServer<ReqCurrency, ResCurrency>.Request ("/api/purchase/currency", req, delegate (ResCurrency res) {
            if (res.result == SERVER_OK) {
                resp (res);
                MATManager.CheckAndMeasureEvent(LRPreferType.MAT_PAY_USER, MAT_EVENT.Pay_User, 9999, 9999, 0, string.Empty);
                MATManager.CheckAndMeasureEvent(LRPreferType.MAT_PURCHASE, MAT_EVENT.purchase, 9999, 9999, revenue, currency);
            } else {
                resp (null);
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Each /api/temp call replaces the whole cached account with the reply's on success; this one
    /// sends a ruby count.
    /// </summary>
    public static void TempAddRuby(int count, deTempAddRuby resp)
    {
        ReqTempRuby req = new ReqTempRuby ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.count = count;
        LRServer<ReqTempRuby, ResTempRuby>.Request ("/api/temp/bonusruby", req, delegate (ResTempRuby res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    public static void TempFillCharacter(deTempFillCharacter resp)
    {
        ReqTempCharacter req = new ReqTempCharacter ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        LRServer<ReqTempCharacter, ResTempCharacter>.Request ("/api/temp/fillcharacter", req, delegate (ResTempCharacter res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    public static void TempFillTreasure(deTempFillTreasure resp)
    {
        ReqTempTreasure req = new ReqTempTreasure ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        LRServer<ReqTempTreasure, ResTempTreasure>.Request ("/api/temp/filltreasure", req, delegate (ResTempTreasure res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }
    
    public static void TempLevelUp(deTempLevelUp resp)
    {
        ReqTempLevelUp req = new ReqTempLevelUp ();
        // Unlike the other temp calls, this one sends empty access, country and language values.
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, string.Empty, string.Empty, string.Empty);
        LRServer<ReqTempLevelUp, ResTempLevelUp>.Request ("/api/temp/levelUp", req, delegate (ResTempLevelUp res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    public static void TempOpenTheme(deTempOpenTheme resp)
    {
        ReqTempTheme req = new ReqTempTheme ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        LRServer<ReqTempTheme, ResTempTheme>.Request ("/api/temp/openTheme", req, delegate (ResTempTheme res) {
            if (res.result == SERVER_OK) {
                GameInfoManager.SetAccount (res.account);
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Sends the given tutorial ids. The account is replaced only when the reply includes one.
    /// </summary>
    public static void TempTutorialUpdate(List<int> tutorials, deTempTutorial resp)
    {
        ReqTempTutorial req = new ReqTempTutorial ();
        req.CreateReqBase (userKey, sessionToken, memberNumber, serverId, accessToken, countryCode, language);
        req.tutorials = tutorials;
        LRServer<ReqTempTutorial, ResTempTutorial>.Request ("/api/temp/tutorial", req, delegate (ResTempTutorial res) {
            if (res.result == SERVER_OK) {
                if (res.account != null) {
                    GameInfoManager.SetAccount (res.account);
                }
                resp (res);
            } else {
                HandleError (res.result);
            }
        });
    }

    /// <summary>
    /// Shows the user-facing reaction to a failed result code. Callers invoke it instead of resp,
    /// so the request's callback does not run.
    /// </summary>
    private static void HandleError (int errorCode)
    {
        // Hides the event block popup before any error popup is shown.
        MUCommonEventBlockPop.HidePop();
        switch ((ServerStatus.Code) errorCode) {
		// Shortage codes ask whether to open the matching shop tab and return without restarting
		// the scene.
		case ServerStatus.Code.ITEM_INSUFFICIENT_RUBY :
                ShowShopPopAsk (LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY, MUShopTabType.RUBY);
                return;
                
		case ServerStatus.Code.ITEM_INSUFFICIENT_GAME_MONEY :
                ShowShopPopAsk (LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY, MUShopTabType.COIN);
                return;
                
		case ServerStatus.Code.ITEM_HEART_COUNT_IS_EMPTY :
                ShowShopPopAsk (LRLanguage.TextType.HEART_IS_NOT_ENOUGH_WANT_BUY, MUShopTabType.HEART);
                return;

		// Invite limit popups close with an empty handler, so play continues.
		case ServerStatus.Code.TODAY_INVITE_COUNT_FULL :
                MUCommonPopup.ShowPop (LRLocalize.GetText (LRLanguage.TextType.FR_MSG_INVITE_ADAY_COUNT_IS_OVER), delegate {}, null);
                break;
		case ServerStatus.Code.INVITE_COUNT_FULL :
                MUCommonPopup.ShowPop (LRLocalize.GetText (LRLanguage.TextType.FR_MSG_INVITE_TOTAL_COUNT_IS_OVER), delegate {}, null);
                break;
		// An expired event, and every code not listed here, restarts the scene when the popup is
		// confirmed.
		case ServerStatus.Code.EVENT_TIME_EXPIRED:
                MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.ERROR_EVENT_TIME_OUT), delegate() {
                    LRSceneManager.Restart ();
                }, null);
                break;
            default :
                MUCommonPopup.ShowPop(GetErrorMessage(errorCode), delegate() {
                    LRSceneManager.Restart ();
                }, null);
                break;
        }
    }
    
    /// <summary>
    /// Shows a localized question. Confirming opens the shop on shopType; cancelling does nothing.
    /// </summary>
    private static void ShowShopPopAsk (LRLanguage.TextType textType, MUShopTabType shopType)
    {
        MUCommonPopup.ShowPop (LRLocalize.GetText (textType), delegate () {
            MUCommonShopPop.ShowShop (shopType, 40, false);
        }, delegate () {
        });
    }

    /// <summary>
    /// Chooses the localized text for an error popup. Session token and LINE verification failures
    /// have their own texts. Any other code gets the network-check text with the number appended;
    /// for example, code 5 gives that text followed by "(5)".
    /// </summary>
    private static string GetErrorMessage (int errorCode)
    {
        switch ((ServerStatus.Code) errorCode) {
		case ServerStatus.Code.VALIDATE_SESSION_TOKEN_FAIL :
                return LRLocalize.GetText (LRLanguage.TextType.ERROR_SERVER_VALIDATE_SESSION_TOKEN_FAIL);
            
        case ServerStatus.Code.LINE_PLATFORM_COMMUNICATION_FAIL:
		case ServerStatus.Code.LINE_PLATFORM_USER_VERIFY_FAIL :
                return LRLocalize.GetText (LRLanguage.TextType.ERROR_SERVER_VALIDATE_VERIFY_TOKEN);
            
        default:
            return string.Format ("{0}({1})", LRLocalize.GetText (LRLanguage.TextType.ERROR_CHECK_NETWORK), errorCode);
        }
    }
}
