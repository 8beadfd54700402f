/*
 * Runs the end-of-run result popup. It reports the run to the server, fills in the score,
 * distance, coin, level and experience displays, then plays a chain of count-ups, best-score
 * effects, rank-up and level-up popups and capsule openings before it reveals the exit buttons.
 * Show runs Init, sends the result request for the current mode, and calls base.Show only inside
 * the server callback, so the popup appears after the response is stored in serverResp and the
 * reward list is built. OnCompleteShow starts the chain at SCORE_ANIMATION. Each later step is
 * entered through CheckAnimationIndex, called from a tween completion delegate, the end of a
 * coroutine or a child popup's hide callback, while Update moves the tweens forward and copies
 * their values into the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class IUResultPop : UEPopup {
    /// <summary>
    /// Steps of the result sequence, in the order CheckAnimationIndex walks them; the numbers in
    /// the delegate comments below refer to these values, and a step that does not apply jumps
    /// ahead by calling CheckAnimationIndex again directly.
    /// </summary>
    public enum AnimIndex {
        NONE = 0,
        SCORE_ANIMATION,
        BESTSCORE_ANIMATION,
        RANKUP_POPUP,
        EXP_ANIMATION,
        LEVELUP_POPUP,
        EXP_ANIMATION_AFTER,
        CAPSULE_OPEN_ANIMATION,
        BUTTON_SHOW,
        TUTORIAL,
        INDEX_COUNT
    }

    /// <summary>
    /// Seconds for the popup show and the button fade-in; the value count-ups use the shorter
    /// VALUE_TWEEN_DURATION.
    /// </summary>
    private const float TWEEN_DURATION = 0.4f;
    private const float VALUE_TWEEN_DURATION = 0.3f;

    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text levelBonusValueText;
    [SerializeField]
    private Text bestScoreText;
    [SerializeField]
    private Text distanceValueText;

    [SerializeField]
    private Text coinValueText;
    [SerializeField]
    private Text coinBonusValueText;
    [SerializeField]
    private GameObject coinEventIconImage;
    [SerializeField]
    private Text levelText;
    [SerializeField]
    private Text expPercentText;
    [SerializeField]
    private Text expMaxText;
    [SerializeField]
    private Text expBonusValueText;
    [SerializeField]
    private Image expProgressImage;
    // level up, exp up effect
    [SerializeField]
    private STweenScale levelupTweenScale;
    [SerializeField]
    private GameObject levelupEffect;
    [SerializeField]
    private GameObject expUpEffect;
    [SerializeField]
    private STweenAlpha expUpPlusEffect;

    [SerializeField]
    private GameObject rewardObejct;
    [SerializeField]
    private Transform listContainer;
    [SerializeField]
    private GameObject listItemPrefab;
    [SerializeField]
    private GameObject rewardText;
    [SerializeField]
    private CanvasGroup closeButton;
    [SerializeField]
    private CanvasGroup shareButton;

    // best score effect
    [SerializeField]
    private GameObject themeBestScoreObject;       //테마 최고기록용
    [SerializeField]
    private GameObject themeBestScoreEffect;
    [SerializeField]
    private GameObject bestScoreObject;            //개인 최고기록용
    [SerializeField]
    private GameObject bestScoreEffect;
    [SerializeField]
    private Camera characterCamera;
    [SerializeField]
    private STweenAlpha scoreBgTweenAlpha;
    [SerializeField]
    private MUCharacterRenderTarget characterRenderTarget;
    [SerializeField]
    private MUCharacterControlView characterControlView;
    [SerializeField]
    private GameObject shineObject;

    [SerializeField]
    private GameObject freePlayMsgObejct;

    [SerializeField]
    private MUCommonReadyPopRankings rankings;

    [SerializeField]
    private float bestScoreAnimOffset = 0.3f;

    /// <summary>
    /// Update advances each tweener only while it is not Completed; the matching TweenLerp field
    /// below holds the value it produces and is replaced each time the tweener is Reset.
    /// </summary>
    private SimpleTweener scoreValueTween = new SimpleTweener();
    private SimpleTweener expValueTween = new SimpleTweener();
    private SimpleTweener coinValueTween = new SimpleTweener();
    private SimpleTweener btnAlphaTween = new SimpleTweener();
    /// <summary>
    /// Gold amount computed with the last CalcTotalGoldAmount flag false; the coin count-up shows
    /// the event icon once the displayed value reaches it.
    /// </summary>
    private float coinValue;
    /// <summary>
    /// Gold amount with all three flags true; the coin text counts from 0 up to this value.
    /// </summary>
    private float totalCoinValue;
    /// <summary>
    /// Raw account experience before this run; originExp holds the same value as a 0 to 1 share of
    /// the current level span, and changeExpValue holds the experience gained from the server
    /// response.
    /// </summary>
    private float originExpValue;
    private float changeExpValue;
    /// <summary>
    /// Experience thresholds of the current level and the next one, read from the user level list;
    /// every fill fraction uses them as its span.
    /// </summary>
    private float lastLevelExp;
    private float nextLevelExp;
    private float originExp;

    private TweenLerp<float> scoreTweenValue;
    private TweenLerp<float> expTweenValue;
    private TweenLerp<float> coinTweenValue;
    private TweenLerp<float> btnAlphaTweenValue;

    /// <summary>
    /// Stays null in free-character mode, which makes the rank-up and level-up steps fall through.
    /// </summary>
    private ResGameDataUpdate serverResp;
    private AudioObject scoreSound;
    /// <summary>
    /// Total score with the flag true, read once in Init and used as the target of the score
    /// count-up.
    /// </summary>
    private float totalScore;

    /// <summary>
    /// Set in Init when the level list has no entry for the next level; the bar then stays empty
    /// and the experience steps skip their tweens.
    /// </summary>
    private bool isMaxLevelState = false;

    public IUResultPop()
    {

    }

    /// <summary>
    /// Gets the result popup component through LRUIManager and starts the server-backed Show below.
    /// </summary>
    public static void ShowPop()
    {
        LRUIManager.GetInstantiateComponent<IUResultPop>(UIComponents.INGAME_RESULT).Show();
    }
    /// <summary>
    /// Reports false, so the popup is not closeable through the base popup; leaving goes through
    /// OnClickClose.
    /// </summary>
    public override bool Closeable {
        get {
            return false;
        }
    }

    protected override void Start() {
        base.Start();
        // Loads the result sound group so the score, gauge and best-score sounds used later can be
        // played.
        GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.INGAME_UI_RESULT);
    }

    /// <summary>
    /// Tweens advance on unscaled delta time, so they keep running even when Time.timeScale is
    /// zero.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        if(!scoreValueTween.Completed)
        {
            scoreValueTween.Update(Time.unscaledDeltaTime);
            // n0 formatting adds group separators and drops the decimals, so 12345.6 shows as
            // 12,346.
            scoreText.text = scoreTweenValue.Value.ToString("n0");
        }
        
        if(!expValueTween.Completed)
        {
            expValueTween.Update(Time.unscaledDeltaTime);

            float fillValue = expTweenValue.Value;
            // Flooring stops the percent from reaching 100 early; a fill of 0.956 shows 95%.
            expPercentText.text = string.Format("{0:0}%" , Mathf.FloorToInt(fillValue * 100f));
            expProgressImage.fillAmount = fillValue;

            // Plays the gauge sound on every frame this tween is running.
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_gage));
            
            // Moves the effect along the bar to the edge of the fill; with a bar 400 units wide
            // and a fill of 0.5 it sits at x 200.
            expUpEffect.GetComponent<RectTransform>().anchoredPosition =  Vector2.right * expProgressImage.rectTransform.rect.width * fillValue;
        }

        if(!coinValueTween.Completed)
        {
            coinValueTween.Update(Time.unscaledDeltaTime);

            float value = coinTweenValue.Value;
            // The tween runs from 0 to 1, so the text shows that share of totalCoinValue; with
            // totalCoinValue 1500 it reads 750 halfway.
            coinValueText.text = (totalCoinValue * value).ToString("n0");
            // With coinValue 1000 and totalCoinValue 1500 the icon turns on once the tween passes
            // about 0.67. It does so only for the NONE or COIN_50 event, and only once because of
            // the activeSelf check.
            if(totalCoinValue * value >= coinValue && coinEventIconImage.activeSelf == false)
            {
                if(InGameParameters.GameEvent == GameEventCategory.NONE || InGameParameters.GameEvent == GameEventCategory.COIN_50)
                {
                    coinEventIconImage.SetActive(true);
                }
            }
        }
        
        if(!btnAlphaTween.Completed)
        {
            btnAlphaTween.Update(Time.unscaledDeltaTime);
            // Both buttons fade in together from the same tween value.
            closeButton.alpha = btnAlphaTweenValue.Value;
            shareButton.alpha = btnAlphaTweenValue.Value;
        }
    }

    protected override void OnCompleteShow(object[] onCompleteParms)    //팝업이 show 가 완료 되었을때 불려진다.
    {
        // Starts the result BGM, then the first step of the sequence.
        base.OnCompleteShow(null);
        GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui_result));

        CheckAnimationIndex(AnimIndex.SCORE_ANIMATION);
    }

    public void Show() {
        // Init runs before the request, so the static texts and the starting bar are in place when
        // the popup appears later.
        Init();
        if(InGameParameters.IsTutorial) {
            // Tutorial runs mark their tutorial done locally before the request; the item tutorial
            // also sets capsuleIGP to 1 before the request is sent.
            LRTutorialType type = (LRTutorialType)InGameParameters.TutorialNumber;
            LRTutorialManager.DoneTutorial(type);
            if(type == LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY) {
                InGameParameters.capsuleIGP = 1;
            }
            // The reward list and the gained experience come from the response; base.Show is
            // called last, so the popup appears only once that data is in place.
            LRServerAPI.TutorialGameResult(InGameParameters.ThemeId, GameInfoManager.GetTutorials(), GameResultDataUtil.GetBoosterIds(), InGameParameters.GetEndCondition(), InGameParameters.RebirthCondition.GetEndCondition(false), null, (resp) => {
                serverResp = resp;
                SetRewardList();
                changeExpValue = resp.exp;
                SendGrowthyPlayEnd((ResGameDataUpdate)resp);
                SendGrowthyEpisodeMission();
                base.Show(TWEEN_DURATION, true);
                if(type == LRTutorialType.INGAME_TUTORIAL_INITIAL) {
                    LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO2_01_PLAY_E);
                } else if(type == LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY) {
                    LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO7_02_PLAY_E);
                }
            });
        } else if(InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER) {
            // Free-character runs gain no experience and leave serverResp null, so no reward list
            // is built and the rank-up and level-up steps are skipped.
            LRServerAPI.updateFreeGame(InGameParameters.ThemeId, InGameParameters.FreeEventId, InGameParameters.Runner.itemId, InGameParameters.GetEndCondition()[0], (resp) => {
                changeExpValue = 0f;
                SendGrowthyPlayEnd(resp);
                SendGrowthyEpisodeMission();
                base.Show(TWEEN_DURATION, true);
            });
        } else {
            // RefreshCompetitionCount is called before the request is sent.
            InGameParameters.RefreshCompetitionCount();
            LRServerAPI.GameResult(InGameParameters.ThemeId, GameResultDataUtil.GetBoosterIds(), InGameParameters.GetEndCondition(), InGameParameters.RebirthCondition.GetEndCondition(false), InGameParameters.EpisodeMissions, InGameParameters.EventItem, (resp) => {
                serverResp = resp;
                SetRewardList();
                changeExpValue = resp.exp;
                LoadRanking();

                SendGrowthyPlayEnd(resp);
                SendGrowthyEpisodeMission();

                // OPEN_PARTY becomes true only after a random number of openParty responses. The
                // stored count is compared with a random integer from Random.Range, whose upper
                // bound is exclusive. When the count reaches it, the count resets and the flag is
                // set; otherwise the count grows by one and the flag is cleared.
                if (resp.openParty)
                {
                    int count = MUPreference.GetInt(LRPreferType.OPEN_PARTY_COUNT, 0);
                    int rand = Random.Range((int)MUPreference.OPEN_PARTY_COUNT_MIN, (int)MUPreference.OPEN_PARTY_COUNT_MAX);

                    if(count >= rand)
                    {
                        MUPreference.SetInt(LRPreferType.OPEN_PARTY_COUNT, 0);
                        MUPreference.SetBool(LRPreferType.OPEN_PARTY, true);
                    }
                    else
                    {
                        MUPreference.SetInt(LRPreferType.OPEN_PARTY_COUNT, count + 1);
                        MUPreference.SetBool(LRPreferType.OPEN_PARTY, false);
                    }
                }

                if(InGameParameters.IsRecordTutorial)
                {
                    // 튜토리얼 종료
                    LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_RECORD);
                }

                // When a tutorial state needs saving, the popup waits for UpdateTutorialState to
                // answer before it shows.
                if(InGameParameters.IsRecordTutorial || GameObjectSingleton<IUTutorialManager>.GetInstance().IS_DONE || GameInfoManager.TutorialUpdate) 
                {
                    LRServerAPI.UpdateTutorialState((res)=> {
                        base.Show(TWEEN_DURATION, true);
                    });
                } 
                else 
                {
                    base.Show(TWEEN_DURATION, true);
                }
            });
        }
    }

    /// <summary>
    /// Stops the score sound if the count-up is still playing, then returns to the lobby.
    /// </summary>
    public void OnClickClose() {
        if(scoreSound != null)
        {
            scoreSound.Stop();
            scoreSound = null;
        }

        InGameManager.GoToLobby();
    }

    public void OnClickShare() {
        // Guests get only a 1.5 second toast; other users are asked to confirm first.
        if (GameInfoManager.IsGuestLogin)
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHARE), 1.5f);
        else
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_SHARE_TO_TIMELINE), () => {
                // A personal best is shared ahead of a theme best, and either request closes the
                // popup when it answers. SetBottomButtonEnable shows the share button only when
                // one of these flags is set.
                if (InGameParameters.bestScoreToastFlag) {
                    LRServerAPI.SendTimeLine(TimeLineCategory.NEW_BEST_SCORE, InGameParameters.CalcTotalScoreAmount(true).ToString("n0"), null, (resp) => {
                        OnClickClose();
                    });
                } else if (InGameParameters.themeBestScoreToastFlag) {
                    LRServerAPI.SendTimeLine(TimeLineCategory.TOP_SCORE_EPISODE, StringUtil.GetThemeName((LRThemeNo)InGameParameters.ThemeId), InGameParameters.CalcTotalScoreAmount(true).ToString("n0"), (resp) => {
                        OnClickClose();
                    });
                }
            }, () => {});
    }

    private void Init() {
        // initialized is the inherited flag; once it is true, Init returns and leaves the current
        // texts untouched.
        if (initialized)
            return;
        int levelBonus = 0;
        
        int currentLevel = 1;
        
        // The TestPlayGame scene uses fixed values: 487 exp between 200 and 500 starts the bar at
        // 95%.
        if(Application.loadedLevelName.Equals("TestPlayGame"))
        {
            originExpValue = 487f;
            lastLevelExp = 200f;
            nextLevelExp = 500f;
        }
        else
        {
            
            currentLevel = (int)GameInfoManager.GetAccount().level;
            originExpValue = (int)GameInfoManager.GetAccount().exp;
            List<LRUserLevel> userExpList = GameInfoManager.GetUserLevelList();

            // Index i of the list holds the threshold of level i+1, so a level equal to the count
            // has no next threshold and counts as max level; with 50 entries, level 50 is max.
            if(userExpList.Count <= currentLevel) 
            {
                isMaxLevelState = true;
                expPercentText.gameObject.SetActive(false);
                expMaxText.text = string.Format("{0}",LRLocalize.GetText(LRLanguage.TextType.WORD_MAX_LEVEL));
            } 
            else 
            {
                isMaxLevelState = false;
                lastLevelExp = userExpList[currentLevel - 1].exp;
                nextLevelExp = userExpList[currentLevel].exp;
                expMaxText.gameObject.SetActive(false);
            }
        }
        
        // One percent per level above 1, so level 5 shows 4%.
        float levelTreasure = (currentLevel - 1) * 1f;
        
        levelBonus = (int)levelTreasure;

        levelBonusValueText.text = string.Format("{0}%", levelBonus);
        
        totalScore = InGameParameters.CalcTotalScoreAmount(true);
        // Shows the higher of the stored theme best and this run's score.
        bestScoreText.text = Mathf.Max((float)InGameParameters.ThemeBestScore, totalScore).ToString("n0");
        // The format keeps at least two digits and adds group separators: 5 shows as 05 M and
        // 12345 as 12,345 M.
        distanceValueText.text = string.Format("{0:#,##00} M", InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP));
        

        levelText.text = string.Format("LV.{0}" , currentLevel);
        scoreText.text = 0.ToString();
        coinValueText.text = 0.ToString();

        if(!isMaxLevelState) 
        {
            // Share of the current level span already filled; for example, (487 - 200) / (500 -
            // 200) is about 0.957.
            originExp = (originExpValue - lastLevelExp) / (nextLevelExp - lastLevelExp);
            expPercentText.text = string.Format("{0:0}%" , Mathf.FloorToInt(originExp * 100f));
            expProgressImage.fillAmount = originExp;
            expUpEffect.GetComponent<RectTransform>().anchoredPosition = Vector2.right * expProgressImage.rectTransform.rect.width * originExp;
        } 
        else 
        {
            expProgressImage.fillAmount = 0f;
            expUpEffect.SetActive(false);
        }

        // Free-character runs hide the reward area and show the free play message instead.
        if(InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER) 
        {
            rewardObejct.SetActive(false);
            freePlayMsgObejct.SetActive(true);
        } 
        else 
        {
            rewardObejct.SetActive(true);
            freePlayMsgObejct.SetActive(false);
        }

        // Hides both buttons until the BUTTON_SHOW step.
        SetBottomButtonEnable(false);
    }

    /// <summary>
    /// Builds one list item per reward, in normal, gold, rainbow order, and shows rewardText only
    /// when all three lists are empty.
    /// </summary>
    private void SetRewardList() {
        var list = new List<IUResultReward>();
        foreach(var value in serverResp.nCRewards) {
            var reward = new IUResultReward();
            reward.type = CapsuleType.Normal;
            reward.reward = value;
            list.Add(reward);
        }
        foreach(var value in serverResp.gCRewards) {
            var reward = new IUResultReward();
            reward.type = CapsuleType.Gold;
            reward.reward = value;
            list.Add(reward);
        }
        foreach(var value in serverResp.rCRewards) {
            var reward = new IUResultReward();
            reward.type = CapsuleType.Rainbow;
            reward.reward = value;
            list.Add(reward);
        }

        rewardText.SetActive(list.Count == 0);

        for (int i = 0; i < list.Count; ++i)
        {
            GameObject itemObject = (GameObject)Instantiate(listItemPrefab);
            RectTransform itemRectTransform = itemObject.GetComponent<RectTransform>();
            // Scale is reset after parenting, and zero offsets make the item fill its anchors
            // inside the container.
            itemRectTransform.SetParent(listContainer);
            itemRectTransform.localPosition = Vector3.zero;
            itemRectTransform.localScale = Vector3.one;
            itemRectTransform.offsetMax = Vector2.zero;
            itemRectTransform.offsetMin = Vector2.zero;
            
            itemObject.GetComponent<IUResultRewardItem>().ResultReward = list[i];
        }
    }

    /// <summary>
    /// Each case either starts work whose completion calls this method with the next step, or calls
    /// it at once when the step does not apply.
    /// </summary>
    private void CheckAnimationIndex(AnimIndex index)
    {
        switch(index)
        {
            case AnimIndex.SCORE_ANIMATION:       //score text count animation
                
                // The score counts from 0 to totalScore in 0.3 seconds, then OnCompleteScoreTween
                // moves to the best-score step.
                scoreValueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, OnCompleteScoreTween);
                scoreTweenValue = scoreValueTween.CreateTween(0f, totalScore);

                scoreSound = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_score));

                // The coin amounts are captured here for the coin count-up, which runs later in
                // EXP_ANIMATION_AFTER.
                coinValue = InGameParameters.CalcTotalGoldAmount(true, true, false);
                totalCoinValue = InGameParameters.CalcTotalGoldAmount(true, true, true);

                break;

            case AnimIndex.BESTSCORE_ANIMATION:      //최고 기록 갱신 여부 체크 및 애니메이션

                StartCoroutine(ShowBestScoreEffect());

                break;
            
            case AnimIndex.RANKUP_POPUP:

                // A postRanking lower than preRanking means the rank improved. The rank-up popup
                // is shown only then, and only when both user entries are present; its hide
                // callback continues to EXP_ANIMATION.
                if(serverResp != null && serverResp.postRanking < serverResp.preRanking && serverResp.me != null && serverResp.target != null) {
                    IUResultRankUpPop.ShowPop(serverResp, OnHideRankingUpPopup);
                    break;
                } else {
                    CheckAnimationIndex(AnimIndex.EXP_ANIMATION);
                    break;
                }

            case AnimIndex.EXP_ANIMATION:

                if(!isMaxLevelState)
                {
                    // The first tween stops at the next threshold: 487 plus 30 gives 517, clamped
                    // to 500, so the bar fills from about 0.957 to 1.0.
                    float changeExp = originExpValue + changeExpValue;
                    if(changeExp > nextLevelExp) {     
                        changeExp = nextLevelExp;
                    }
                    
                    expBonusValueText.text = string.Format("+{0}" , changeExpValue);
                    expBonusValueText.GetComponent<STweenAlpha>().Begin();
                    expBonusValueText.GetComponent<STweenPositionY>().Begin();

                    expUpPlusEffect.Begin(0f , 1f);

                    expValueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, OnCompleteExpValueTween);
                    expTweenValue = expValueTween.CreateTween((originExpValue - lastLevelExp) / (nextLevelExp - lastLevelExp) , (changeExp - lastLevelExp) / (nextLevelExp - lastLevelExp));
                }
                else
                {
                    // At max level both the bar tween and the level-up popup step are skipped.
                    CheckAnimationIndex(AnimIndex.EXP_ANIMATION_AFTER);
                }

                break;

            case AnimIndex.LEVELUP_POPUP:

                if(serverResp != null && serverResp.levelUped) {
                    IUResultLevelUpPop.ShowPop(serverResp, OnHideLevelUpPopup);
                    break;
                } else {
                    CheckAnimationIndex(AnimIndex.EXP_ANIMATION_AFTER);
                    break;
                }

            case AnimIndex.EXP_ANIMATION_AFTER:
                
                // Crossing the threshold means the level changed, so the label and the bar switch
                // to the new level read from the account. Outside the test scene the bar restarts
                // at 0 and fills to the leftover share: 517 with a 500 to 800 span gives 17 / 300,
                // about 0.057.
                if(!isMaxLevelState && originExpValue + changeExpValue >= nextLevelExp)     //레벨업 했으므로 변경된 레벨기준으로 표시
                {

                    if(Application.loadedLevelName.Equals("TestPlayGame")) 
                    {
                        levelText.text = string.Format("LV.{0:0}" , 2);
                        lastLevelExp = 500f;
                        nextLevelExp = 800f;
                        levelupTweenScale.Begin();
                        levelupEffect.SetActive(true);
                    }
                    else
                    {
                        int level = (int)GameInfoManager.GetAccount().level;
                        levelText.text = string.Format("LV.{0:0}" , level);
                        levelupTweenScale.Begin(); 
                        levelupEffect.SetActive(true);
                        if(GameInfoManager.GetUserLevelList().Count > level)
                        {
                            lastLevelExp  = GameInfoManager.GetUserLevelList()[level-1].exp;
                            nextLevelExp = GameInfoManager.GetUserLevelList()[level].exp;

                            expUpPlusEffect.Begin(0f , 1f);

                            expValueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, null);
                            expTweenValue = expValueTween.CreateTween(0f , (originExpValue + changeExpValue - lastLevelExp) / (nextLevelExp - lastLevelExp));
                        }
                        else
                        {
                            // At the top level the bar tween runs from 0 to 0 with no callback,
                            // which leaves the bar empty.
                            expValueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, null);

                            expTweenValue = expValueTween.CreateTween(0f , 0f);
                        }
                    }
                    
                }

                // The coin count-up runs alongside any bar refill above, and its completion, not
                // the bar's, moves the sequence on.
                coinValueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, OnCompleteExpAfterValueTween);
                coinTweenValue = coinValueTween.CreateTween(0f, 1f);

                break;
            
            case AnimIndex.CAPSULE_OPEN_ANIMATION:        //rewardlist가 있다면 opencapsule 실행

                StartCoroutine(StartCapsuleOpen());

                break;

            case AnimIndex.BUTTON_SHOW:
                // The buttons appear and fade in before any tutorial popup is offered.
                SetBottomButtonEnable(true);


                CheckAnimationIndex(AnimIndex.TUTORIAL);
                break;
            
            case AnimIndex.TUTORIAL:
                // A follow-up tutorial popup is shown only when CheckTutorial allows it for the
                // tutorial that was just played.
                if( InGameParameters.IsTutorial ) {
                    switch((LRTutorialType)InGameParameters.TutorialNumber) {
                        case LRTutorialType.INGAME_TUTORIAL_INITIAL:
                            if(LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_MENU_AFTER_INITIAL)) {
                                LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_MENU_AFTER_INITIAL);
                            }
                            break;
                        case LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY:
                            if(LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_MENU_AFTER_ITEM_SALLY)) {
                                LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_MENU_AFTER_ITEM_SALLY);
                            }
                            break;
                    }
                } else if(InGameParameters.IsRecordTutorial) {
                    if(LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_MENU_AFTER_RECORD)) {
                        LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_MENU_AFTER_RECORD);
                    }
                }

                break;
        }
    }

    #region Animation Delegate

    /// <summary>
    /// End of step 1: stops the score sound and starts the best-score check.
    /// </summary>
    private void OnCompleteScoreTween(object[] onCompleteParams) // 1
    {
        if(scoreSound != null)
        {
            scoreSound.Stop();
            scoreSound = null;
        }

        CheckAnimationIndex(AnimIndex.BESTSCORE_ANIMATION);
    }
  
    private IEnumerator ShowBestScoreEffect() // 2
    {
        // A personal best takes precedence over a theme best and chooses both the banner object
        // and the sound.
        GameObject socreObject = null;
        eSoundUI playSound = eSoundUI.ui_ingame_result_best_score;

        if(InGameParameters.bestScoreToastFlag) {     // 개인 최고기록
            socreObject = bestScoreObject;
            playSound = eSoundUI.ui_ingame_result_best_score;
        } else if(InGameParameters.themeBestScoreToastFlag) {     //테마 최고기록
            socreObject = themeBestScoreObject;
            playSound = eSoundUI.ui_ingame_result_high_score;
        }

        // Without either flag the coroutine goes straight on to RANKUP_POPUP.
        if(InGameParameters.bestScoreToastFlag ||           //테마 베스트 스코어 또는 개인별 베스트 스코어인 경우
           InGameParameters.themeBestScoreToastFlag) 
        {
            scoreText.GetComponent<STweenScale>().Begin();

            yield return new WaitForSeconds(bestScoreAnimOffset);

            scoreBgTweenAlpha.Begin();
            
            characterCamera.gameObject.SetActive(true);
            characterRenderTarget.gameObject.SetActive(true);
            // Renders the first runner on the result layer behind the best-score banner.
            characterRenderTarget.SetCharacter(InGameParameters.RunnerList[0].itemId, LRPopCharacterLayer.POP_CHA_RESULT_LAYER);
            characterControlView.ShopUpgradeCharacterShow();

            socreObject.SetActive(true);
            // Both effect objects and the shine are turned on whichever best was set. After 3
            // seconds they, the background and the character are turned off, while the chosen
            // banner stays visible.
            themeBestScoreEffect.SetActive(true);
            bestScoreEffect.SetActive(true);
            shineObject.SetActive(true);
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(playSound));

            yield return new WaitForSeconds(3.0f);
            scoreBgTweenAlpha.Begin(1f , 0f);
            characterRenderTarget.gameObject.SetActive(false);
            characterCamera.gameObject.SetActive(false);
            themeBestScoreEffect.SetActive(false);
            bestScoreEffect.SetActive(false);
            shineObject.SetActive(false);
            yield return new WaitForSeconds(0.3f);
        }

        // Reached with or without a best score, so the sequence moves on in both cases.
        CheckAnimationIndex(AnimIndex.RANKUP_POPUP);
    }

    private void OnHideRankingUpPopup(ResGameDataUpdate resp) //  3 -> 4  
    {
        CheckAnimationIndex(AnimIndex.EXP_ANIMATION);
    }

    /// <summary>
    /// Fades the plus effect out only when it is fully visible, then checks for a level-up popup.
    /// </summary>
    private void OnCompleteExpValueTween(object[] onCompleteParams) // 4 ->  5
    {
        if(expUpPlusEffect.GetComponent<CanvasGroup>().alpha == 1f)
        {
            expUpPlusEffect.Begin(1f , 0f);
        }

        CheckAnimationIndex(AnimIndex.LEVELUP_POPUP);
    }

    private void OnCompleteExpAfterValueTween(object[] onCompleteParams) //  6 ->  7
    {
        if(expUpPlusEffect.GetComponent<CanvasGroup>().alpha == 1f)
        {
            expUpPlusEffect.Begin(1f , 0f);
        }

        // The bonus sound plays once if either bonus rate is above zero.
        if(InGameParameters.goldTreasureRateIGP > 0f || InGameParameters.expTreasureRateIGP > 0f) {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_sub_score));
        }

        if(InGameParameters.goldTreasureRateIGP > 0f)
        {
            // The 00 format pads to two digits, so a rate of 5 shows as +05.
            coinBonusValueText.text = string.Format("+{0:00}" , InGameParameters.goldTreasureRateIGP);
            coinBonusValueText.GetComponent<STweenAlpha>().Begin();
            coinBonusValueText.GetComponent<STweenScale>().Begin();
        }

        if(InGameParameters.expTreasureRateIGP > 0f)
        {
            expBonusValueText.text = string.Format("+{0:00}" , InGameParameters.expTreasureRateIGP);
            expBonusValueText.GetComponent<STweenAlpha>().Begin();
            expBonusValueText.GetComponent<STweenScale>().Begin();
        }

        CheckAnimationIndex(AnimIndex.CAPSULE_OPEN_ANIMATION);
    }

    private void OnHideLevelUpPopup(ResGameDataUpdate resp) //  5 ->  6
    {
        CheckAnimationIndex(AnimIndex.EXP_ANIMATION_AFTER);
    }

    /// <summary>
    /// Waits 0.2 seconds, then opens each child that has an IUResultRewardItem, 0.1 seconds apart;
    /// children without one are skipped with no wait, and an empty container goes straight to
    /// BUTTON_SHOW.
    /// </summary>
    private IEnumerator StartCapsuleOpen()   //  7 -> 8
    {
        if(listContainer.childCount > 0)
        {
            yield return new WaitForSeconds(0.2f);
            int pos = 0;
            while(pos < listContainer.childCount)
            {
                Transform child = listContainer.GetChild(pos);
                if(child != null)
                {
                    IUResultRewardItem item = child.GetComponent<IUResultRewardItem>();
                    if(item != null)
                    {
                        item.OpenCapsule(0f);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
                ++pos;
            }
        }

        CheckAnimationIndex(AnimIndex.BUTTON_SHOW);
    }

    private void SetBottomButtonEnable(bool isEnable) {
        // Share is offered only at the end of the sequence, outside tutorials, and only for a
        // personal or theme best.
        bool showShareButton = isEnable && !InGameParameters.IsTutorial && (InGameParameters.themeBestScoreToastFlag || InGameParameters.bestScoreToastFlag);
        closeButton.gameObject.SetActive(isEnable);
        shareButton.gameObject.SetActive(showShareButton);

        if(isEnable) {
            btnAlphaTween.Reset(TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, null);
            btnAlphaTweenValue = btnAlphaTween.CreateTween(0f,1f);
        }
    }

    /// <summary>
    /// Logs a success entry for each non-null mission that is complete or whose current progress
    /// has reached maxPoint; a null or empty mission list logs nothing.
    /// </summary>
    void SendGrowthyEpisodeMission() {
        int missionCount = (InGameParameters.EpisodeMissions != null)? InGameParameters.EpisodeMissions.Count:0;

        if(missionCount == 0) {
            return;
        }

        foreach(LREpisodeMission mission in InGameParameters.EpisodeMissions) {
            if(mission == null) {
                continue;
            }

            int maxPoint = mission.maxPoint;
            // Completed missions use their stored point; the others use this run's progress.
            int point = (mission.complete)? mission.point:InGameParameters.GetEpisodeMissionState(mission);
            
            if(mission.complete == true || point >= maxPoint) {
                string strLogTag = GameInfoDB.GetMissionEnglishName(mission.missionId);
                LRGrowthyManager.SendLog(new LRAchievementLogData(LRG_ACHIEVEMENT_TAG.EP_MISSION, strLogTag, LRG_ACHIEVEMENT_ARLT.SUCCESS));
            }
        }
    }

    /// <summary>
    /// Guests get no ranking list.
    /// </summary>
    private void LoadRanking() {
        if(GameInfoManager.IsGuestLogin) {
            return;
        }

        // Stays 0 when the user is not found in RankUsers.
        int myRank = 0;

        if(InGameParameters.RankUsers != null) {
            for(int i=0; i<InGameParameters.RankUsers.Count; i++) {
                if(InGameParameters.RankUsers[i]!=null && InGameParameters.RankUsers[i].mid != null && InGameParameters.RankUsers[i].mid.Equals(MUPreference.GetUserMid())) {
                    myRank = InGameParameters.RankUsers[i].rank;
                    break;
                }
            }
        }

        // 랭킹 팝업 이후 플레이에 대한 랭킹 리스트를 띄우지 않기 때문에 따로 계산...
        rankings.LoadRankingList(null, InGameParameters.ThemeId, true, myRank);
    }

    #endregion

    #region Growthy

    /// <summary>
    /// Play-end log for free-character runs: always episode mode with experience 0.
    /// </summary>
    private void SendGrowthyPlayEnd(ResFreeEventGameUpdate resp) {
        LRPlayEndLogData logData = new LRPlayEndLogData(LRG_PLAYEND_TAG.PLAYEND, LRG_PLAYEND_GMOD.EPISODE, LRG_PLAYEND_PWIN.WIN
            , string.Format("{0}", InGameParameters.ThemeId)
            , System.Convert.ToInt64(InGameParameters.CalcTotalScoreAmount(true))
            , System.Convert.ToInt64(InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.pTimeIGP))
        ).Coin((int)InGameParameters.CalcTotalGoldAmount(true, true, true))
        .Exp(0).Characters(InGameParameters.RunnerList)
        .Items(InGameParameters.BoostItemList)
        .ModeDetail(GetGrowthyThemeTag());

        // A positive distanceIGP in RebirthCondition marks the run as revived.
        if(InGameParameters.RebirthCondition.distanceIGP > 0f) {
            logData.Revive();
        }
        
        logData.UserLevel((int)GameInfoManager.GetAccount().level);
        LRGrowthyManager.SendLog(logData);
    }

    private void SendGrowthyPlayEnd(ResGameDataUpdate resp) {
        // Runs played before the episode mission unlock tutorial is done are logged in tutorial
        // mode.
        bool discoveryPlay = !(LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION));

        LRPlayEndLogData logData = new LRPlayEndLogData(LRG_PLAYEND_TAG.PLAYEND, (discoveryPlay)?LRG_PLAYEND_GMOD.TUTORIAL:LRG_PLAYEND_GMOD.EPISODE, LRG_PLAYEND_PWIN.WIN
            , string.Format("{0}", InGameParameters.ThemeId)
            , System.Convert.ToInt64(InGameParameters.CalcTotalScoreAmount(true))
            , System.Convert.ToInt64(InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.pTimeIGP))
        ).Coin((int)InGameParameters.CalcTotalGoldAmount(true, true, true))
        .Exp(resp.exp).Characters(InGameParameters.RunnerList)
        .Items(InGameParameters.BoostItemList)
        .ModeDetail(GetGrowthyThemeTag());

        if(InGameParameters.RebirthCondition.distanceIGP > 0f) {
            logData.Revive();
        }

        if(resp.openParty)
        {
            logData.PartyTimeOpen();
        }

        // Tutorial number 1 marks the log as the initial play.
        if(InGameParameters.TutorialNumber == 1)
        {
            logData.InitialPlay();
        }
        
        // After a level-up the response level is already the new one, so one is subtracted to log
        // the level the run was played at.
        logData.UserLevel((resp.levelUped)? resp.level - 1:resp.level);
        LRGrowthyManager.SendLog(logData);
    }


    /// <summary>
    /// Maps the theme id to its log tag; unknown themes fall back to GARDEN.
    /// </summary>
    private LRG_PLAYEND_STR1 GetGrowthyThemeTag() {
        LRThemeNo themeNo = (LRThemeNo)InGameParameters.ThemeId;

        switch(themeNo) {
            case LRThemeNo.GARDEN:
                return LRG_PLAYEND_STR1.GARDEN;
            case LRThemeNo.SPACE:
                return LRG_PLAYEND_STR1.SPACE;
            case LRThemeNo.WEST:
                return LRG_PLAYEND_STR1.WESTERN;
            case LRThemeNo.FOREST:
                return LRG_PLAYEND_STR1.FOREST;
            default:
                return LRG_PLAYEND_STR1.GARDEN;
        }
    }

    #endregion
}
