/*
 * Runs the pre-game ready screen for one theme. It shows the lead and two relay runners, the
 * booster items, up to three episode missions and the theme's ranking, and it starts a run. Show
 * picks the theme and Initialize fills the screen; Start subscribes to theme and character updates
 * and may load rankings, and OnCompleteShow triggers unlock tutorials. Play, when hearts allow,
 * goes through a server start call, a ranking request and a timed animation before passing
 * runners, tip and chosen boosters to the in-game loading screen.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 레지 활성 팝업
/// </summary>
public class MUCommonReadyPop : UEPopup
{
    #region constant field
    /// <summary>
    /// Reference portrait resolution and field of view, used to scale the character camera in
    /// Initialize.
    /// </summary>
    private const float STD_WIDTH = 640.0f;
    private const float STD_HEIGHT = 1136.0f;
    private const float STD_FOV = 45.0f;
    /// <summary>
    /// Upper bound on mission slots; SetEpisodeMissions fills at most this many.
    /// </summary>
    private const int MAX_THEME_EMISSION_COUNT = 3;
    #endregion

    #region Attribute
    [SerializeField]
    private MUCommonReadyPopCharacterInfo characterInfo;
    [SerializeField]
    private MUCommonReadyPopRelayInfo relay1Info;
    [SerializeField]
    private MUCommonReadyPopRelayInfo relay2Info;

    [SerializeField]
    private Text boostDescText;

    [SerializeField]
    private MUCommonReadyPopBoostItem[] items;

    [SerializeField]
    private GameObject eMissionEnableObj;
    [SerializeField]
    private GameObject eMissionDisableObj;
    [SerializeField]
    private GameObject eMissionPrefab;
    [SerializeField]
    private GameObject eMissionLockText;
    [SerializeField]
    private GameObject eMissionAllClearText;

    [SerializeField]
    private Camera characterCamera;
    [SerializeField]
    private GameObject aboveChaCanvas;
    [SerializeField]
    private GameObject gardenTitleText;
    [SerializeField]
    private GameObject spaceTitleText;
    [SerializeField]
    private GameObject westernTitleText;
    [SerializeField]
    private GameObject forestTitleText;

    [SerializeField]
    private Animator playAnimator;

    [SerializeField]
    private MUCommonReadyPopRankings rankings;

    [SerializeField]
    private GameObject arrowObject;
    [SerializeField]
    private GameObject openMissionEffect;
    private LRTheme theme;

    private string tip;

    /// <summary>
    /// Mission item views, created on first need and reused across refreshes; each index matches
    /// its display position.
    /// </summary>
    private MUCommonReadyPopEpisodeMissionItem[] eMissionItems;
    #endregion

    /// <summary>
    /// Static, so it outlives this popup, which is destroyed and re-created. PlayGame records the
    /// booster types checked for the run, GetIsAutoSet reads them to pre-select boosters next time,
    /// and Reset clears them.
    /// </summary>
    private static List<LRBoosterType> boostItemHistoryTheme = new List<LRBoosterType>( );

    #region Methods
    public static void ShowPop( int themeId = -1 )
    {
        LRUIManager.GetInstantiateComponent<MUCommonReadyPop>( UIComponents.MENU_CM_READY_POP ).Show( themeId );
    }

    public static void Reset( )
    {
        boostItemHistoryTheme.Clear( );
    }
    #endregion

    #region Override Methods
    protected override void Start( )
    {
        base.Start( );

        // These listeners are paired with the removals in OnDestroy, so the event manager stops
        // calling back once the popup is destroyed.
        UIEventManager.RegisterListener( UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState );
        UIEventManager.RegisterListener( UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState );

        //1회 모드 플레이 이상일때
        if ( LRTutorialManager.IsDoneTutorial( LRTutorialType.INGAME_TUTORIAL_RECORD ) && !GameInfoManager.IsGuestLogin )
        {
            // Start runs after ShowPop has called Show, so theme is already set here. Rankings
            // load only once the record tutorial is done and the player is not a guest.
            rankings.LoadRankingList( GameInfoManager.ScoreRanking, theme.themeNo, false, 0 );
        }
    }

    private void OnDestroy( )
    {
        UIEventManager.UnregisterListener( UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState );
        UIEventManager.UnregisterListener( UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState );
    }

    protected override void OnCompleteShow( object[] onCompleteParms )
    {
        base.OnCompleteShow( onCompleteParms );

        // Unlock tutorials wait until the show tween has finished.
        CheckUnlockBooster( );
    }
    #endregion

    #region Interface Methods
    public void OnClickClose( )
    {
        // Clicks during the show tween are ignored.
        if ( !CompleteShow )
        {
            return;
        }

        characterInfo.HideCharacter( );
        relay1Info.HideCharacter( );
        relay2Info.HideCharacter( );

        Hide( );
    }
    #endregion

    #region public Methodws
    public void Show( int themeId )
    {
        Show( DEFAULT_TWEEN_DURATION, true );

        // A negative id, which is the default, selects the current theme; otherwise the theme with
        // that id is used.
        if ( themeId < 0 )
        {
            theme = GameInfoManager.GetCurrentTheme( );
        }
        else
        {
            theme = GameInfoManager.GetTheme( themeId );
        }

        Initialize( );
    }


    public void Hide( )
    {
        Hide( DEFAULT_TWEEN_DURATION, true );
        // Also releases the event-blocking popup that PlayGame and the tutorial start leave up
        // while the run is prepared.
        MUCommonEventBlockPop.HidePop( );
    }



    public void ClearSelect( )
    {
        foreach ( MUCommonReadyPopBoostItem item in items )
        {
            item.ClearSelect( );
        }
    }

    public void OnClickPlay( )
    {
        if ( !CompleteShow )
        {
            return;
        }

        // Play is allowed with at least one heart, or while the unlimited-heart cool time is still
        // running (date above 0); otherwise the player is offered the heart shop.
        if ( GameInfoManager.GetAccount( ).heart > 0 || GameInfoManager.GetCoolTime( LRCoolTimeItemType.UNLIMITED_HEART ).date > 0 )
        {
            if ( arrowObject != null )
            {
                arrowObject.SetActive( false );
            }

            // Until the item tutorial is done, play goes to a fixed tutorial run instead of a
            // normal game.
            if ( !LRTutorialManager.IsDoneTutorial( LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY ) )
            {
                //튜토리얼 조각
                FindObjectOfType<MUCommonReadyPop>( ).PlayTutorial( LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY );
            }
            else
            {
                PlayGame( );
            }
        }
        else
        {
            //정수가 없는 경우
            MUCommonPopup.ShowPop( LRLocalize.GetText( LRLanguage.TextType.HEART_IS_NOT_ENOUGH_WANT_BUY ), ( ) =>
            {
                MUCommonShopPop.ShowShop( MUShopTabType.HEART, 40.0f );
            }, ( ) =>
            {
            } );
        }
    }

    public void OnClickEpisodeMission( )
    {
        MUEpisodeMissionPop.ShowPop( ( LRThemeNo )this.theme.themeNo );
    }

    public void PlayTutorial( LRTutorialType type )
    {
        MUCommonEventBlockPop.ShowPop( );
        StartCoroutine( ShowTutorialIngameLoading( type ) );
    }

    public void OnClickeMission( )
    {
        MUEpisodeMissionPop.ShowPop( ( LRThemeNo )this.theme.themeNo );
        this.OnClickClose( );
    }

    public void ShowArrow( )
    {
        if ( arrowObject != null )
        {
            arrowObject.SetActive( true );
        }
    }
    #endregion

    #region Private Method
    private void UpdateThemeState( UIEventManager.EVENTTYPE type, params EventParam[] pars )
    {
        // The theme is re-read by number so that the missions reflect the updated state.
        theme = GameInfoManager.GetTheme( this.theme.themeNo );

        SetEpisodeMissions( );
    }    

    private void SetEpisodeMissions( )
    {
        if ( eMissionItems == null )
        {
            eMissionItems = new MUCommonReadyPopEpisodeMissionItem[MAX_THEME_EMISSION_COUNT];
        }

        int enableCount = 0;
        // Null entries are skipped without using a slot. Example: missions [null, A, B, C, D] fill
        // slots 0 to 2 with A, B and C and then stop. Missions [A] fill slot 0 and hide slots 1
        // and 2 if they were ever created.
        if ( theme.missions != null )
        {
            for ( int i = 0; i < theme.missions.Count; i++ )
            {
                if ( theme.missions[i] == null )
                    continue;

                // Slot objects are instantiated only the first time they are needed, under the
                // enabled container.
                if ( eMissionItems[enableCount] == null )
                {
                    GameObject obj = Instantiate( eMissionPrefab ) as GameObject;
                    obj.transform.SetParent( this.eMissionEnableObj.transform, false );
                    eMissionItems[enableCount] = obj.GetComponent<MUCommonReadyPopEpisodeMissionItem>( );
                }

                if ( !eMissionItems[enableCount].gameObject.activeSelf )
                {
                    eMissionItems[enableCount].gameObject.SetActive( true );
                }

                // enableCount advances after SetInfo, so the next mission goes to the next slot.
                eMissionItems[enableCount++].SetInfo( theme.missions[i], MUMissionSpriteManager.GetSprite( theme.missions[i].category ) );

                if ( enableCount >= MAX_THEME_EMISSION_COUNT )
                    break;
            }

            if ( enableCount < MAX_THEME_EMISSION_COUNT )
            {
                for ( int i = enableCount; i < MAX_THEME_EMISSION_COUNT; i++ )
                {
                    if ( eMissionItems[i] != null )
                    {
                        eMissionItems[i].gameObject.SetActive( false );
                    }
                }
            }
        }

        // When no mission can be shown, including when the list is null, the disabled area shows
        // the all-clear text instead of the lock text.
        if ( enableCount == 0 )
        {
            this.eMissionEnableObj.SetActive( false );
            this.eMissionDisableObj.SetActive( true );
            this.eMissionLockText.SetActive( false );
            this.eMissionAllClearText.SetActive( true );
        }
    }

    private void UpdateCharacterState( UIEventManager.EVENTTYPE type, params EventParam[] pars )
    {
        characterInfo.Character = GameInfoManager.GetCharacter( GameInfoManager.Runner );
        relay1Info.Character = GameInfoManager.GetCharacter( GameInfoManager.SecondRunner );
        relay2Info.Character = GameInfoManager.GetCharacter( GameInfoManager.ThirdRunner );
    }

    private void Initialize( )
    {
        // Exactly one title shows for themes 0 to 3; any other number shows none.
        gardenTitleText.SetActive( theme.themeNo == 0 );
        spaceTitleText.SetActive( theme.themeNo == 1 );
        westernTitleText.SetActive( theme.themeNo == 2 );
        forestTitleText.SetActive( theme.themeNo == 3 );

        characterInfo.Character = GameInfoManager.GetCharacter( GameInfoManager.Runner );
        relay1Info.Character = GameInfoManager.GetCharacter( GameInfoManager.SecondRunner );
        relay2Info.Character = GameInfoManager.GetCharacter( GameInfoManager.ThirdRunner );

        for ( int i = 0; i < items.Length; i++ )
        {
            // Each booster item gets the shared description text and a flag saying whether to
            // pre-select it from the last run's history.
            items[i].Init( boostDescText, GetIsAutoSet( items[i].BoosterType ) );
        }

        // The mission area opens if its unlock tutorial is done or currently due. When it is due,
        // PlayUnlockMission later replays the unlock on the same area.
        if ( LRTutorialManager.IsDoneTutorial( LRTutorialType.MENU_READY_UNLOCK_EP_MISSION ) ||
            LRTutorialManager.CheckTutorial( LRTutorialType.MENU_READY_UNLOCK_EP_MISSION ) )
        {
            this.eMissionEnableObj.SetActive( true );
            this.eMissionDisableObj.SetActive( false );
            SetEpisodeMissions( );
        }
        else
        {
            this.eMissionEnableObj.SetActive( false );
            this.eMissionDisableObj.SetActive( true );
            this.eMissionLockText.SetActive( true );
            this.eMissionAllClearText.SetActive( false );
        }



        // Scales 45 degrees by the screen's height-to-width ratio against 640x1136. Example:
        // 1080x1920 gives about 45.1, and a taller 1080x2340 gives about 54.9.
        characterCamera.fieldOfView = ( STD_WIDTH / Screen.width * Screen.height / STD_HEIGHT ) * STD_FOV;
    }

    private void PlayGame( )
    {
        // The block popup covers the screen through both server calls and the play animation; Hide
        // releases it after the loading screen opens.
        MUCommonEventBlockPop.ShowPop( );

        // The history is rebuilt from this run's checked boosters only.
        boostItemHistoryTheme.Clear( );

        List<LRBoostItem> checkedItems = new List<LRBoostItem>( );
        List<int> boosterItemIds = new List<int>( );
        foreach ( MUCommonReadyPopBoostItem item in items )
        {
            if ( item.Checked )
            {
                checkedItems.Add( item.BoostItem );
                boosterItemIds.Add( item.BoostItem.itemId );
                boostItemHistoryTheme.Add( item.BoostItem.boosterType );

                item.Restore( );
            }
        }

        // Only item ids go to the server; the full checked items are kept for the loading screen.
        LRServerAPI.StartGame( theme.themeNo, boosterItemIds, Resp =>
        {
            // The tip from the start response is stored so that ShowIngameLoading can pass it on.
            tip = Resp.gameTips;

            RequestRanking( checkedItems );
        } );
    }

    private void RequestRanking( List<LRBoostItem> checkedItems )
    {
        LRServerAPI.GetRankList( theme.themeNo, false, ( ResGameRanking resp ) =>
        {
            // Rankings are stored for the game before loading begins, so the loading screen starts
            // only after both server replies have arrived.
            InGameParameters.SetRankingInfo( resp.rankingList );
            StartCoroutine( ShowIngameLoading( checkedItems ) );
        } );

    }

    private IEnumerator ShowIngameLoading( List<LRBoostItem> checkedItems )
    {
        playAnimator.Play( "Play" );
        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_heart_use ) );

        // The wait lets the Play animation and sound run before the screen changes.
        yield return new WaitForSeconds( 1.25f );

        // Runners are listed with the lead first, then the second and third relay slots.
        List<LRCharacter> runnerList = new List<LRCharacter>( );
        runnerList.Add( GameInfoManager.GetCharacter( GameInfoManager.Runner ) );
        runnerList.Add( GameInfoManager.GetCharacter( GameInfoManager.SecondRunner ) );
        runnerList.Add( GameInfoManager.GetCharacter( GameInfoManager.ThirdRunner ) );

        MUInGameLoading.ShowLoading( theme, runnerList, tip, checkedItems, null );
        Hide( );
    }

    private IEnumerator ShowTutorialIngameLoading( LRTutorialType type )
    {
        playAnimator.Play( "Play" );
        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_heart_use ) );

        yield return new WaitForSeconds( 1.25f );

        // Tutorial runs start theme 0 with no boosters.
        LRServerAPI.TutorialStartGame( 0, new List<int>( ), ( ResGameStart resp ) =>
         {
             MUInGameLoading.ShowLoading( type, resp.gameTips );
             Hide( );
         } );
    }

    private bool GetIsAutoSet( LRBoosterType type )
    {
        // With no history, or with a type not picked last run, the result is false. Otherwise, any
        // history booster that costs nothing makes it true; if none is free, it is true only when
        // the summed coin prices fit the balance. Example: history A=100 and B=200 with 250 coins
        // gives 300 > 250, so false; if A is owned, its price of 0 returns true at once.
        if ( boostItemHistoryTheme.Count == 0 )
        {
            return false;
        }

        if ( !boostItemHistoryTheme.Contains( type ) )
        {
            return false;
        }

        //이전 테마에서 선택했다면 무조건 선택
        int sum = 0;
        foreach ( LRBoosterType historyType in boostItemHistoryTheme )
        {
            int price = GetPrice( historyType );

            if ( price == 0 )
            {
                return true;
            }

            sum += price;
        }

        return sum <= GameInfoManager.GetAccount( ).coin;
    }

    private int GetPrice( LRBoosterType type )
    {
        // Owned stock (amount above 0) counts as free, and a type missing from the account's
        // booster list also costs 0.
        foreach ( LRBoostItem item in GameInfoManager.GetAccount( ).boostItems )
        {
            if ( type == item.boosterType )
            {
                if ( item.amount > 0 )
                {
                    return 0;
                }

                return item.price;
            }
        }

        return 0;
    }

    private void CheckUnlockBooster( )
    {
        // The initial ready tutorial and the mission unlock exclude each other here; the
        // start-dash and all-boosters checks run independently of them.
        if ( LRTutorialManager.CheckAndShow( LRTutorialType.MENU_LOBBY_INITIAL_READY ) )
        {
            LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO4_READY_S);
        }
        else if ( LRTutorialManager.CheckTutorial( LRTutorialType.MENU_READY_UNLOCK_EP_MISSION ) )
        {
            StartCoroutine( PlayUnlockMission( ) );
        }

        //스타트 대쉬 튜토리얼
        if ( LRTutorialManager.CheckTutorial( LRTutorialType.MENU_COND_READY_OPEN_START_DASH ) )
        {
            StartCoroutine( ShowUnlockBoosterStartDash( ) );
        }

        //모든 부스터 해금
        if ( LRTutorialManager.CheckTutorial( LRTutorialType.MENU_COND_OPEN_BOOSTERS ) )
        {
            LRTutorialManager.ShowTutorialPop( LRTutorialType.MENU_COND_OPEN_BOOSTERS );
            GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_tuto_open ) );
        }
    }

    private IEnumerator ShowUnlockBoosterStartDash( )
    {
        MUCommonEventBlockPop.ShowPop( );
        MUCommonReadyPopBoostItem[] boostItems = GetComponentsInChildren<MUCommonReadyPopBoostItem>( );
        foreach ( MUCommonReadyPopBoostItem boostItem in boostItems )
        {
            if ( boostItem.BoosterType == LRBoosterType.START_RUSH )
            {
                // Each START_RUSH item's unlock animation finishes before the next one starts and
                // before the tutorial popup shows.
                yield return StartCoroutine( boostItem.ShowUnlock( ) );
            }
        }

        LRTutorialManager.ShowTutorialPop( LRTutorialType.MENU_COND_READY_OPEN_START_DASH );
        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundUI.ui_tuto_open ) );

        MUCommonEventBlockPop.HidePop( );
    }

    private IEnumerator PlayUnlockMission( )
    {
        MUCommonEventBlockPop.ShowPop( );

        // Waits until the show tween is complete before playing the effect.
        while ( !CompleteShow )
        {
            yield return null;
        }

        this.openMissionEffect.SetActive( true );

        // The 0.15 s delay lets the open effect start before the mission area appears, and the
        // later 0.45 s delay lets it play before the tutorial is marked done.
        yield return new WaitForSeconds( 0.15f );

        this.eMissionEnableObj.SetActive( true );
        this.eMissionDisableObj.SetActive( false );
        SetEpisodeMissions( );

        yield return new WaitForSeconds( 0.45f );

        // The tutorial is marked done locally before the server update; the effect and the block
        // popup stay up until the server replies.
        LRTutorialManager.DoneTutorial( LRTutorialType.MENU_READY_UNLOCK_EP_MISSION );
        LRServerAPI.UpdateTutorialState( ( ResUpdateTutorialState resp ) =>
          {
              this.openMissionEffect.SetActive( false );
              MUCommonEventBlockPop.HidePop( );
          } );
    }
    #endregion
}
