/*
 * Runs the lobby scene from load to its first chain of popups. Start asks the server for lobby
 * state and copies its counts, party-time state and, after beginner mode, currency into
 * GameInfoManager. Meanwhile it builds the themed 3D background, lightmaps, render settings and
 * character camera, and starts the UI music. Once the loading screen reports hidden and the server
 * reply has arrived, it shows a queued popup, finishes the first in-game tutorial, or runs
 * CheckState. CheckState checks tutorials first, then awaits a fixed chain of coroutines that show
 * popups one at a time; static flags limit repeats until Reset clears them.
 */
#define COMMON_DEBUG_LOG

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 로비 전체를 컨트롤 한다.
/// 포스트 팝업에 필요한 게임인포에서 체크되는 변수들을 별도로 관리해야함 ( 화면을 재시작하거나, 게임 메인에 UI가 달려있기 때문에 팝업 중첩을 방지해야한다. )
/// </summary>

public class MULobbyUI : MonoBehaviour
{
    /// <summary>
    /// Reference portrait resolution and field of view. Initialize scales the character camera's
    /// vertical FOV by (height/width) relative to 1136/640, e.g. 1080x2400 gives
    /// (640/1080)*2400/1136*45 ≈ 56.3 degrees and 1080x1920 about 45.1.
    /// </summary>
    private const float STD_WIDTH = 640f;
    private const float STD_HEIGHT = 1136f;
    private const float STD_FOV = 45f;

    /// <summary>
    /// Theme enum names are put into these paths, e.g. GARDEN gives
    /// "01_Lobby/Prefabs/Lobby_3D_GARDEN" and the near lightmap under "00_Scenes/Lobby/GARDEN/".
    /// </summary>
    private const string BG_PATH_FORMAT = "01_Lobby/Prefabs/Lobby_3D_{0}";
    private const string LIGHTMAP_PATH_FORMAT = "00_Scenes/Lobby/{0}/{1}";
    private const string LIGHTMAP_NEAR_NAME = "LightmapNear-0";
    private const string LIGHTMAP_FAR_NAME = "LightmapFar-0";

	/// <summary>
	/// When not NONE, Start shows this popup instead of running CheckLobbyState, and ShowPrePop
	/// sets it back to NONE so it is shown once.
	/// </summary>
	public static MULobbyPrePopType prePopType = MULobbyPrePopType.NONE;

    public static bool EpisodeMissionAutoPoped; // 로비가 재시작될 때 에피소드 미션 팝업 중첩을 방지하기 위한 용도
    /// <summary>
    /// Becomes true after the first CheckLobbyState call, so the score ranking popup appears only
    /// on the first state check since Reset.
    /// </summary>
    public static bool ShownRanking;

    [SerializeField]
    private Image centerLightImage;
    [SerializeField]
    private MUCharacterRenderTarget characterRenderTarget;

    [SerializeField]
    private Color lightColor;
    [SerializeField]
    private MULobbyRenderSetting[] renderSettings;
    [SerializeField]
    private Camera characterCamera;

    /// <summary>
    /// Set by the hide-loading event; Start waits on it before showing any popup.
    /// </summary>
    private bool doneLoading;

    /// <summary>
    /// Clears all static lobby flags so the next lobby entry behaves like a first entry.
    /// </summary>
    public static void Reset()
    {
        prePopType = MULobbyPrePopType.NONE;
        EpisodeMissionAutoPoped = false;
        ShownRanking = false;
    }

    private void Awake()
    {
        // Listeners are added in Awake, which runs before Start begins waiting on doneLoading;
        // OnDestroy removes them.
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.OnCompleteHideLoading, OnCompleteHideLoading);
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    private IEnumerator Start()
    {
        CommonDebugLog.Log("###### Start1 ########"); 
        bool getStateDone = false;
        // getStateDone is set even when resp is null, so a null reply still releases the wait loop
        // below, just without updating any counts.
        LRServerAPI.GetLobbyState(resp => 
        {
            if (resp != null)
            {
                GameInfoManager.SetChallengeQuestCount(resp.count.cQuestCnt);
                GameInfoManager.SetDailyQuestCount(resp.count.dQuestCnt);
                GameInfoManager.SetUnReadMessageCount(resp.count.unreadCnt);
                GameInfoManager.SetTodayInviteCount(resp.count.todayInvite);
                GameInfoManager.SetTotalInviteCount(resp.count.totalInvite);
                GameInfoManager.SetTodaySendHeart(resp.count.todaySendHeart);
                GameInfoManager.SetPartyTimeState(resp.state);
                // Server currency is applied only once the beginner-mode lobby tutorial is done.
                if (LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE))
                {
                    GameInfoManager.SetCurrency(resp.currency, LRG_MONEY_MRSN.NONE, LRG_MONEY_MRSN.NONE, string.Empty);
                }
            }
            getStateDone = true;
        });
        CommonDebugLog.Log("###### Start2 ########"); 
        // Scene setup and music start right away, while the lobby state request is still pending.
        Initialize();
        StartCoroutine(PlaySound());
        CommonDebugLog.Log("###### Start3 ########"); 
        // Yields one frame at a time until both the loading screen is hidden and the lobby state
        // reply has come back.
        while(!doneLoading || !getStateDone)
        {
            yield return null;
        }
        CommonDebugLog.Log("###### Start4 ########"); 
        if (prePopType != MULobbyPrePopType.NONE)
        {
            CommonDebugLog.Log("###### Start5-1 ########"); 
            ShowPrePop();
        }
        else if (InGameParameters.IsTutorial && InGameParameters.TutorialNumber == 1)
        {
            CommonDebugLog.Log("###### Start5-2 ########"); 
            // Finishing in-game tutorial 1: clears the game mode, marks the tutorial done and runs
            // CheckLobbyState only after the server confirms the tutorial state.
            InGameParameters.ResetMode();
            LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_INITIAL);
            LRServerAPI.UpdateTutorialState(resp => 
            {
                CheckLobbyState();
            });
        }
        else
        {
            CommonDebugLog.Log("###### Start5-3 ########"); 
            CheckLobbyState();
        }
    }

    private void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.OnCompleteHideLoading, OnCompleteHideLoading);
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
    }

    public void CheckLobbyState()
    {
        // CheckState gets the value from before this call, so the first call passes false and
        // every later one passes true.
        StartCoroutine(CheckState(ShownRanking));
        ShownRanking = true;
    }

    public void UnlockButtons()
    {
        StartCoroutine(UnlockButtonsCoroutine());
    }

    public void ShowPrePop()
    { 
        ShowPrePop(prePopType);
    }

    private void Initialize()
    {
        // Applies the light color, shows the runner model, loads the theme background and fits the
        // camera FOV to the screen aspect.
        GlobalDirLight.globalDirectionLight.color = lightColor;
        characterRenderTarget.ShowRunner();
        Load3DBackground();
        characterCamera.fieldOfView = (STD_WIDTH / Screen.width) * Screen.height / STD_HEIGHT * STD_FOV;
    }

    private void OnCompleteHideLoading(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        doneLoading = true;
    }

    private void UpdateCharacterState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        characterRenderTarget.ShowRunner();
    }

    private IEnumerator PlaySound()
    {
        // If the UI track is already the current BGM nothing happens; otherwise PlayBGM is retried
        // once per frame, starting a frame later, until a current BGM exists.
        string sound = ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui);
        
        if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null || GameObjectSingleton<SoundManager>.Instance.CurrentBGM.name.Equals(sound) == false)
        {
            do
            {
                yield return null;
                GameObjectSingleton<SoundManager>.Instance.PlayBGM(sound);
            }
            while(GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null);
        }
    }

    private void Load3DBackground()
    {
        // 배경 로드
        LRThemeNo themeNo = GameInfoManager.ThemeNo;
        Instantiate(AssetBundleManager.ResourcesLoad(string.Format(BG_PATH_FORMAT, themeNo.ToString())));
        // 라이트맵 로드
        LightmapData[] lightmaps = new LightmapData[1];
        // One lightmap entry at index 0 replaces the scene's lightmap array, holding the theme's
        // near and far textures.
        lightmaps[0] = new LightmapData();
        string lightmapPathNear = string.Format(LIGHTMAP_PATH_FORMAT, themeNo.ToString(), LIGHTMAP_NEAR_NAME);
        string lightmapPathFar = string.Format(LIGHTMAP_PATH_FORMAT, themeNo.ToString(), LIGHTMAP_FAR_NAME);
        lightmaps[0].lightmapNear = AssetBundleManager.ResourcesLoad<Texture2D>(lightmapPathNear) as Texture2D;
        lightmaps[0].lightmapFar = AssetBundleManager.ResourcesLoad<Texture2D>(lightmapPathFar) as Texture2D;
        LightmapSettings.lightmaps = lightmaps;

        // Maps theme to renderSettings slots 0 to 3 in this order, so the inspector array needs at
        // least four entries; other themes leave RenderSettings unchanged.
        switch (themeNo)
        {
            case LRThemeNo.GARDEN:
                SetRenderSetting(renderSettings[0]);
                break;
            case LRThemeNo.SPACE:
                SetRenderSetting(renderSettings[1]);
                break;
            case LRThemeNo.WEST:
                SetRenderSetting(renderSettings[2]);
                break;
            case LRThemeNo.FOREST:
                SetRenderSetting(renderSettings[3]);
                break;
        }
    }

    /// <summary>
    /// Tutorials are checked in array order and the first one that shows ends this pass. The
    /// unlock-episode-mission case blocks input, plays the button unlock, waits 1.5 s, opens the
    /// mission popup, waits 0.25 s, then shows the tutorial.
    /// </summary>
    private IEnumerator CheckState(bool shownRanking)
    {
        CommonDebugLog.Log("###### CheckState ########");
        LRTutorialType[] types = new LRTutorialType[] 
        {
            LRTutorialType.MENU_LOBBY_INITIAL, 
            LRTutorialType.MENU_LOBBY_GACHA_TICKET, 
            LRTutorialType.MENU_LOBBY_SET_CHARACTER, 
            LRTutorialType.MENU_LOBBY_BEGINNER_MODE, 
            LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION, 
            LRTutorialType.MENU_COND_SPACE_DESC 
        };
        foreach (LRTutorialType type in types)
        {
            CommonDebugLog.Log(type.ToString() + " = " + LRTutorialManager.CheckTutorial(type).ToString());
            if (type == LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION && LRTutorialManager.CheckTutorial(type))
            {
                MUCommonEventBlockPop.ShowPop();
                FindObjectOfType<MULobbyTopButtonContainer>().PlayEpisodeButtonUnlock();
                yield return new WaitForSeconds(1.5f);
                MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
                yield return new WaitForSeconds(0.25f);
                LRTutorialManager.ShowTutorialPop(type);
                MUCommonEventBlockPop.HidePop();
                yield break;
            }

            // CheckAndShow is true when it showed the tutorial; two of the tutorials also send an
            // analytics event before the pass ends.
            if (LRTutorialManager.CheckAndShow(type))
            {
                if (type == LRTutorialType.MENU_LOBBY_GACHA_TICKET)
                {
                    LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO8_TICKET_S);
                }
                else if (type == LRTutorialType.MENU_LOBBY_SET_CHARACTER)
                {
                    LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO17_CHAR_LOBBY_E);
                }
                yield break;
            }
        }

        // 초급 모드
        if (LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE) == false)
        {
            // Until beginner mode is done, no notices, rewards or rankings are shown.
            yield break;
        }
        // 초급 모드가 끝나면 상점 튜토리얼
        if (LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_END_BEGINNER))
        {
            // All open popups are hidden before the end-of-beginner tutorial is shown, and this
            // pass stops there.
            UEPopup.HideAll();
            LRTutorialManager.ShowTutorialPop(LRTutorialType.MENU_COND_END_BEGINNER);  
            yield break;
        }
        // 상단 팝업
        yield return StartCoroutine(CheckNotics());
        // 출석 이벤트
        yield return StartCoroutine(CheckAttendanceReward());

        // Each step is awaited in turn. CheckConnectionEvent can stop every coroutine here, ending
        // this chain, and restart it through CheckLobbyState once its reward message is closed.
        yield return StartCoroutine(CheckConnectionEvent());
        // 스코어 랭킹
        yield return StartCoroutine(ShowScoreRanking(shownRanking));
        // 파티타임 개방 조건 및 진행 상황
        yield return StartCoroutine(CheckPartyTimeOpen());
        // 초보 파티 하트 충전소
        yield return StartCoroutine(ShowBeginnerHeartRefill());

        #region UNLOCK EPISODE MISSION
        // Auto-shows the episode mission popup once per Reset, only if a mission is complete; the
        // party-time popups set the flag to suppress it.
        if (EpisodeMissionAutoPoped == false && CheckDoneEpisodeMission())
        {
            EpisodeMissionAutoPoped = true;
            MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
        }
        #endregion
    }

    /// <summary>
    /// True as soon as any non-null mission of the current theme is complete; an empty list gives
    /// false.
    /// </summary>
    private bool CheckDoneEpisodeMission()
    {
        foreach (LREpisodeMission msn in GameInfoManager.GetCurrentTheme().missions)
        {
            if (msn != null && msn.complete)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Image notices, then text notices, each sorted by ascending seq in place. A notice is shown
    /// only when its tag is ALL or LOBBY, it was not shown before, its event id is not in the
    /// comma-separated don't-show-today preference, and now is within startAt..endAt.
    /// </summary>
    private IEnumerator CheckNotics()
    {
        List<string> targetTags = 
            new List<string>()
            {
                LRNoticeTag.ALL.ToString(),
                LRNoticeTag.LOBBY.ToString()
            };
        List<string> dontShowToday = StringUtil.StringToArray(MUPreference.GetString(LRPreferType.DONT_SHOW_TODAY_LIST), ',');

        GameInfoManager.ImageNotics.Sort((a, b) => a.seq.CompareTo(b.seq));
        foreach (LRImageNotice notice in GameInfoManager.ImageNotics)
        {
            string tag = notice.tag.ToString();
            if (targetTags.Contains(tag) && !notice.shown && !dontShowToday.Contains(notice.eventId.ToString()) && GameInfoManager.OnTime(notice.startAt, notice.endAt))
            {
                bool isConnectionEvent = GameInfoManager.GetActionEvents(ActionEventCategory.CONNECTION).Exists(x => x.eventId.Equals(notice.eventId.ToString()));
                // && binds tighter than ||, so notices that are not connection events always pass,
                // and connection ones pass only inside their event window.
                if (!isConnectionEvent || isConnectionEvent && GameInfoManager.OnTime(notice.eventStartAt, notice.eventEndAt))
                {
                    bool flag = true;
                    // The hide callback releases the wait and marks the notice shown, so later
                    // passes skip it.
                    MUCommonNoticsImagePop.ShowPop(notice).SetOnCompleteHide(() =>
                    {
                        flag = false;
                        notice.shown = true;
                    });
                    while (flag == true)
                    {
                        yield return null;
                    }
                }
            }
        }

        // Same filter and one-at-a-time wait as the image notices above.
        GameInfoManager.TextNotics.Sort((a, b) => a.seq.CompareTo(b.seq));
        foreach (LRTextNotice notice in GameInfoManager.TextNotics)
        {
            string tag = notice.tag.ToString();
            if (targetTags.Contains(tag) && !notice.shown && !dontShowToday.Contains(notice.eventId.ToString()) && GameInfoManager.OnTime(notice.startAt, notice.endAt))
            {
                bool isConnectionEvent = GameInfoManager.GetActionEvents(ActionEventCategory.CONNECTION).Exists(x => x.eventId.Equals(notice.eventId.ToString()));
                if (!isConnectionEvent || isConnectionEvent && GameInfoManager.OnTime(notice.eventStartAt, notice.eventEndAt))
                {
                    bool flag = true;
                    MUCommonNoticsTextPop.ShowPop(notice).SetOnCompleteHide(() =>
                    {
                        flag = false;
                        notice.shown = true;
                    });
                    while (flag == true)
                    {
                        yield return null;
                    }
                }
            }
        }
    }

    private IEnumerator CheckAttendanceReward()
    {
        // The login event is fetched from the server only when DAILY_CHECK is set or beginner mode
        // is unfinished; otherwise the stored LoginEvent is reused.
        bool firstLoginToday = MUPreference.GetBool(LRPreferType.DAILY_CHECK);
        if (firstLoginToday || LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE) == false)
        {
            bool done = false;
            MUCommonEventBlockPop.ShowPop();
            // Input is blocked until the reply. A reply with null events clears LoginEvent, so no
            // attendance popup follows.
            LRServerAPI.getLoginEvent(loginEventResp =>
            {
                MUCommonEventBlockPop.HidePop();
                if (loginEventResp.events == null)
                {
                    CommonDebugLog.Log("loginEventResp.events == null");
                    GameInfoManager.LoginEvent = null;
                }
                else
                {
                    CommonDebugLog.Log("loginEventResp.events != null");
                    GameInfoManager.LoginEvent = new LoginEvent();
                    GameInfoManager.LoginEvent.events = loginEventResp.events;
                    GameInfoManager.LoginEvent.point = loginEventResp.point;
                    GameInfoManager.LoginEvent.from = loginEventResp.from;
                    GameInfoManager.LoginEvent.to = loginEventResp.to;
                }
                done = true;
            });
            while (!done) { yield return null;}
        }

        // The attendance popup is shown only while the login event's from..to period is current,
        // and the chain waits for it to close.
        if (GameInfoManager.LoginEvent != null && GameInfoManager.OnTime(GameInfoManager.LoginEvent.from, GameInfoManager.LoginEvent.to))
        {
            UEPopup pop = MUAttendanceRewardPop.ShowPop();
            while (!pop.CompleteHide) { yield return null; }
        }
    }

    private IEnumerator ShowScoreRanking(bool shownRanking)
    {
        // Guests skip both the weekly result and the score ranking.
        if (GameInfoManager.IsGuestLogin)
        {
            yield break;
        }
        if (MUPreference.GetBool(LRPreferType.WEEKLY_FIRST_LOGIN))
        {
            UEPopup pop = MURankingResultPop.ShowPop();
            while (!pop.CompleteHide) { yield return null; }
        }
        // The score ranking needs the record tutorial done and is shown only on the first pass
        // since Reset.
        if (LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_RECORD) && shownRanking == false)
        {
            UEPopup pop = MURankingPop.ShowPop(MURankingTabType.SCORE, STD_FOV);
            while (!pop.CompleteHide) { yield return null; }
        }
    }

    /// <summary>
    /// Claims the first uncompleted connection event whose window is current. Partial events use
    /// startPartial..endPartial and others pStart..pEnd; events that are null, complete or out of
    /// window are skipped, and at most one is claimed per pass.
    /// </summary>
    private IEnumerator CheckConnectionEvent()
    {
        List<LRActionEvent> events = GameInfoManager.GetActionEvents(ActionEventCategory.CONNECTION);
        foreach (LRActionEvent e in events)
        {
            if (e == null)
            {
                continue;
            }
            if (e.completeYn == true)
            {
                continue;
            }
            if (e.partial == true)
            {
                if (GameInfoManager.OnTime(e.startPartial, e.endPartial))
                {
                    // Stops every coroutine on this object, including the CheckState chain
                    // awaiting this one, so no later step runs; the chain restarts when the reward
                    // message is closed, and ShownRanking keeps the ranking from reappearing.
                    StopAllCoroutines();
                    MUCommonEventBlockPop.ShowPop();
                    LRServerAPI.getEventReward(e.eventId, e.category.ToString(), resp =>
                    {
                        MUCommonEventBlockPop.HidePop();
                        e.completeYn = true;
                        MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.EV_CONNECTION_MESSAGE), () =>
                        {
                            CheckLobbyState();
                        });
                    });
                    break;
                }
            }
            else
            {
                if (GameInfoManager.OnTime(e.pStart, e.pEnd))
                {
                    StopAllCoroutines();
                    MUCommonEventBlockPop.ShowPop();
                    LRServerAPI.getEventReward(e.eventId, e.category.ToString(), resp =>
                    {
                        MUCommonEventBlockPop.HidePop();
                        e.completeYn = true;
                        MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.EV_CONNECTION_MESSAGE), () =>
                        {
                            CheckLobbyState();
                        });
                    });
                    break;
                }
            }
        }
        yield break;
    }

    private IEnumerator ShowBeginnerHeartRefill()
    {
        // Shown only to beginners with exactly zero hearts while the BEGINNER_HEART preference is
        // false.
        if (GameInfoManager.IsBeginner && GameInfoManager.GetAccount().heart == 0 && MUPreference.GetBool(LRPreferType.BEGINNER_HEART) == false)
        {
            UEPopup pop = MUBeginnerNoticsPop.ShowPop(BeginnerNoticsType.HeartRecharge);
            while (!pop.CompleteHide) { yield return null; }
        }
    }

    /// <summary>
    /// Three cases in priority order: a pending party-time open tutorial, the OPEN_PARTY
    /// preference, or a return from party-time play with PartyInfo set. Unlike the other steps, the
    /// popups opened here are not awaited.
    /// </summary>
    private IEnumerator CheckPartyTimeOpen()
    {
        if (LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_PARTYTIME_OPEN))
        {
            // 파티 타임 개방!
            MUCommonEventBlockPop.ShowPop();
            FindObjectOfType<MULobbyTopButtonContainer>().PlayPartyTimeButtonUnlock();
            yield return new WaitForSeconds(1f);
            bool onProcess = true;
            LRServerAPI.OpenParty(res =>
            {
                onProcess = false;
            });
            while (onProcess) { yield return null; }
            // Only when the party actually opened is the tutorial marked done, synced to the
            // server and the open popup shown; input is unblocked either way.
            if (GameInfoManager.IsPartyOpend)
            {
                onProcess = true;
                LRTutorialManager.DoneTutorial(LRTutorialType.MENU_COND_PARTYTIME_OPEN);
                LRServerAPI.UpdateTutorialState(resp =>
                {
                    onProcess = false;
                });
                while (onProcess) { yield return null; }
                UEPopup pop = MUPartyTimeOpenPop.ShowPop();
                EpisodeMissionAutoPoped = true;
            }
            MUCommonEventBlockPop.HidePop();
        }
        else if (MUPreference.GetBool(LRPreferType.OPEN_PARTY))
        {
            //상단 팝업 show
            MUCommonEventBlockPop.ShowPop();
            bool onProcess = true;
            LRServerAPI.OpenParty(res =>
            {
                onProcess = false;
            });
            while (onProcess) { yield return null; }
            UEPopup pop = MUPartyTimeOpenPop.ShowPop();
            EpisodeMissionAutoPoped = true;
            MUCommonEventBlockPop.HidePop();
        }
        else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME && InGameParameters.PartyInfo != null)
        {
            // Opens the party popup on the MY tab for the player's own party, otherwise FRIENDS,
            // then clears the game mode so this shows once.
            MUPartyTimePop.ShowPop(InGameParameters.PartyInfo.myParty ? MUPartyTimeTabType.MY : MUPartyTimeTabType.FRIENDS);
            EpisodeMissionAutoPoped = true;
            InGameParameters.ResetMode();
        }
    }

    private void SetRenderSetting(MULobbyRenderSetting setting)
    {
        RenderSettings.fog = setting.useFog;
        RenderSettings.fogColor = setting.fogColor;
        RenderSettings.fogMode = setting.fogMode;
        RenderSettings.fogDensity = setting.fogDensity;
        RenderSettings.fogStartDistance = setting.linearFogStart;
        RenderSettings.fogEndDistance = setting.linearFogEnd;
        RenderSettings.ambientLight = setting.ambientLight;
        // The skybox material is loaded by the path stored in the setting.
        RenderSettings.skybox = AssetBundleManager.ResourcesLoad<Material>(setting.skyMaterialPath) as Material;
        RenderSettings.haloStrength = setting.haloStrength;
        RenderSettings.flareStrength = setting.flareStrendgh;
        RenderSettings.flareFadeSpeed = setting.flareFadeSpeed;
        centerLightImage.enabled = setting.useCenterLight;
    }
    
    private void ShowPrePop(MULobbyPrePopType popType)
    {
        // Types not listed here open nothing; the queued type is cleared in every case.
        switch (popType)
        {
            case MULobbyPrePopType.READY:
                MUCommonReadyPop.ShowPop();
                break;
            case MULobbyPrePopType.EPISODE_MISSION:
                MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
                break;
            case MULobbyPrePopType.RANKING_SCORE:
                MURankingPop.ShowPop(MURankingTabType.SCORE, STD_FOV);
                break;
            case MULobbyPrePopType.RANKING_INVITE:
                MURankingPop.ShowPop(MURankingTabType.INVITE, STD_FOV);
                break;
            case MULobbyPrePopType.RANKING_TROPHY:
                MURankingPop.ShowPop(MURankingTabType.TROPHY, STD_FOV);
                break;
            case MULobbyPrePopType.PROFILE:
                MUMyProfilePop.ShowPop();
                break;
            case MULobbyPrePopType.UPGRADE:
                MUUpgradePop.ShowPop();
                break;
        }
        prePopType = MULobbyPrePopType.NONE;
    }

    private IEnumerator UnlockButtonsCoroutine()
    {
        // Input stays blocked while the top and bottom buttons refresh, through a one-second
        // pause, the analytics event and the beginner-mode tutorial check.
        MUCommonEventBlockPop.ShowPop();
        FindObjectOfType<MULobbyTopButtonContainer>().SetButtons();
        FindObjectOfType<MULobbyBotButtons>().SetButtons();
        yield return new WaitForSeconds(1f);
        LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO20_BEGINNER_S);
        LRTutorialManager.CheckAndShow(LRTutorialType.MENU_LOBBY_BEGINNER_MODE);
        MUCommonEventBlockPop.HidePop();
    }
}
