/*
 * Drives the in-game HUD container. It switches groups of CanvasGroup panels between a normal
 * layout and a boss layout, and it reacts to game events registered in Start and removed in
 * OnDestroy. PlayStart runs the opening "start" animation and then applies the normal layout.
 * Later events such as rebirth, play-mode change and boss fades reapply or hide layouts. Three
 * flags track shared state: started gates reshowing, hiding blocks repeated hides, and pauseEnable
 * gates the pause button. Capsule catches play a fly-out animation, and when its scale tween ends
 * a CatchCapsule event is raised. Every frame the distance label is refreshed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IUHUDBasic : IUInstanceContainer
{
    [SerializeField]
    private CanvasGroup start = null;
    [SerializeField]
    private CanvasGroup combo = null;
    [SerializeField]
    private CanvasGroup boost = null;
    [SerializeField]
    private CanvasGroup skill = null;
    [SerializeField]
    private CanvasGroup bossTimer = null;
    [SerializeField]
    private CanvasGroup bossGauge = null;
    [SerializeField]
    private CanvasGroup pauseButton = null;
    [SerializeField]
    private CanvasGroup tilt = null;
    [SerializeField]
    private CanvasGroup mission = null;
    [SerializeField]
    private CanvasGroup distance = null;
    [SerializeField]
    private STweenRotate tiltTween = null;
    [SerializeField]
    private STweenPositionX speedUpText = null;
    [SerializeField]
    private STweenPositionX hurryUpText = null;
    [SerializeField]
    private GameObject capsuleReward = null;
    [SerializeField]
    private Sprite[] capsuleSprites = null;
    [SerializeField]
    private IUHUDGage gage = null;
    [SerializeField]
    private IUHUDBasicScoreCapsuleUser scoreCapsuleUser = null;
    [SerializeField]
    private CanvasGroup bonus = null;
    [SerializeField]
    private Text stageTitle = null;
    [SerializeField]
    private GameObject relayRunnerObject = null;
    [SerializeField]
    private GameObject relaySecondObject = null;
    [SerializeField]
    private GameObject relayThirdObject = null;
    [SerializeField]
    private Text distanceText = null;

    /// <summary>
    /// Set once PlayStartCoroutine runs. Until then, rebirth and play-mode events only reset the
    /// layout and don't show the HUD.
    /// </summary>
    private bool started = false;
    /// <summary>
    /// Guards Hide so it runs once. Show clears it again.
    /// </summary>
    private bool hiding = false;
    /// <summary>
    /// Updated by the GamePauseEnable event; OnClickPause does nothing while it is false.
    /// </summary>
    private bool pauseEnable = true;

    protected override void Start()
    {
        base.Start();

        started = false;

        // The capsule reward starts scaled to zero and transparent, so it stays invisible until
        // AnimateCapsuleReward runs.
        capsuleReward.transform.localScale = Vector3.zero;
        capsuleReward.GetComponent<CanvasGroup>().alpha = 0.0f;

        // Every listener registered here has a matching unregister in OnDestroy. Keep the two
        // lists in step when adding events.
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossFadeOutFinished, BossFadeOutFinished);
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossShowInfo, BossShowInfo);
        EventManager.RegisterListener(EventManager.EVENTTYPE.ChangeCharacterMoveDataFinished, ShowMoveText);
        // ShowMoveText serves two events and tells them apart by the type argument.
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossHurryUp, ShowMoveText);
        EventManager.RegisterListener(EventManager.EVENTTYPE.ChangePlayMode, ChangePlayMode);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GamePauseEnable, GamePauseEnable);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GamePause, GamePause);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResume, GameResume);
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerTilt, PlayerTilt);
        EventManager.RegisterListener(EventManager.EVENTTYPE.CatchCapsuleIngame, CatchCapsuleIngame);
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossDieAniFinish, BossDieAniFinish);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, GameOver);
        EventManager.RegisterListener(EventManager.EVENTTYPE.BossHpGaugeHide, BossHpGaugeHide);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, GameRebirth);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossSkill, SetBossModeActiveSkill);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirthCountRequest, GameRelay);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameCounting, SkillEnable);
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossFadeOutFinished, BossFadeOutFinished);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossShowInfo, BossShowInfo);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.ChangeCharacterMoveDataFinished, ShowMoveText);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossHurryUp, ShowMoveText);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.ChangePlayMode, ChangePlayMode);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GamePauseEnable, GamePauseEnable);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GamePause, GamePause);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResume, GameResume);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.PlayerTilt, PlayerTilt);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.CatchCapsuleIngame, CatchCapsuleIngame);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossDieAniFinish, BossDieAniFinish);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameOver, GameOver);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.BossHpGaugeHide, BossHpGaugeHide);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirth, GameRebirth);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossSkill, SetBossModeActiveSkill);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirthCountRequest, GameRelay);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameCounting, SkillEnable);
    }

    /// <summary>
    /// Clears hiding so a later Hide can run again. It also shows the gauge and broadcasts ShowHUD
    /// true so other listeners can follow the HUD's visibility.
    /// </summary>
    public override void Show(float duration, OnHideComplete onHideComplete)
    {
        hiding = false;
        base.Show(duration, onHideComplete);
        gage.Show();
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ShowHUD, new EventParam(true));
    }

    /// <summary>
    /// Repeated calls are ignored until the next Show. Otherwise the gauge hide and the ShowHUD
    /// false broadcast would be sent again.
    /// </summary>
    public override void Hide(float duration)
    {
        if (hiding == true)
            return;

        hiding = true;
        base.Hide(duration);
        gage.Hide();
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ShowHUD, new EventParam(false));
    }

    protected override void Update()
    {
        base.Update();

        UpdateDistance();
    }

    public void PlayStart()
    {
        StartCoroutine(PlayStartCoroutine());
    }

    /// <summary>
    /// Opens the pause only while pauseEnable is true.
    /// </summary>
    public void OnClickPause()
    {
        if (pauseEnable)
        {
            InGameManager.GamePause(true);
        }
    }

    /// <summary>
    /// Makes the skill panel visible even after SetBossMode has hidden it. SkillEnable below does
    /// the same for the GameCounting event.
    /// </summary>
    public void SetBossModeActiveSkill(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        skill.alpha = 1f;
    }

    void SkillEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        skill.alpha = 1f;
    }

    /// <summary>
    /// Switches to the boss layout but hides the whole HUD through its own CanvasGroup, without
    /// going through Hide. The hiding flag is left unchanged, and the HUD also stops taking input.
    /// </summary>
    void BossFadeOutFinished(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        SetBossMode();

        GetComponent<CanvasGroup>().alpha = 0.0f;
        GetComponent<CanvasGroup>().interactable = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;

        gage.Hide();
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ShowHUD, new EventParam(false));
    }

    void BossShowInfo(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[0] true shows the HUD over 0.3 s and, when the boss-tutorial flag is set, runs
        // ShowBossTutorial. False hides the HUD over 0.2 s.
        if (pars[0].bval == true)
        {
            Show(0.3f, null);

            if (InGameParameters.IsBossTutorial == true)
            {
                StartCoroutine(ShowBossTutorial());
            }
        }
        else
        {
            Hide(0.2f);
        }
    }

    void BossHpGaugeHide(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        bossGauge.alpha = 0f;
    }

    /// <summary>
    /// Boss-normal stage missions use the boss layout. Every other mode or mission category uses
    /// the normal layout.
    /// </summary>
    void ResetHUD()
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION &&
            InGameParameters.StageInfo.missionCategory == LRStageMissionCategory.BOSS_NORMAL)
        {
            SetBossMode();
        }
        else
        {
            SetNormalMode();
        }
    }

    /// <summary>
    /// Reapplies the layout after a rebirth. The HUD is shown again only if the start sequence has
    /// already run.
    /// </summary>
    void GameRebirth(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        ResetHUD();

        if (started == true)
        {
            Show(0.3f, null);
        }
    }

    /// <summary>
    /// pars[0] marks a runner change. The runner banner always appears; runner index 1 adds the
    /// "second" object and index 2 the "third" object, while any other index shows the banner
    /// alone.
    /// </summary>
    void GameRelay(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        bool isRunner = pars[0].bval;

        if (isRunner == true)
        {
            int currentRelayCount = InGameParameters.CurrentRunnerIndex;

            relayRunnerObject.SetActive(true);

            if (currentRelayCount == 1)
            {
                relaySecondObject.SetActive(true);
            }
            else if (currentRelayCount == 2)
            {
                relayThirdObject.SetActive(true);
            }

            // When the banner's horizontal tween finishes, OnCompleteAnimtaionRelay hides all
            // three relay objects.
            relayRunnerObject.GetComponent<STweenPositionX>().OnComplete = OnCompleteAnimtaionRelay;
        }
    }

    void OnCompleteAnimtaionRelay(params object[] objects)
    {
        relayRunnerObject.SetActive(false);
        relaySecondObject.SetActive(false);
        relayThirdObject.SetActive(false);
    }

    void ChangePlayMode(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Only play mode 0 resets the layout and reshows the HUD. Other values are ignored here.
        int playMode = pars[0].ival;
        if (playMode == 0)
        {
            ResetHUD();

            if (started == true)
            {
                Show(0.3f, null);
            }
        }
    }

    void ShowMoveText(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (type == EventManager.EVENTTYPE.ChangeCharacterMoveDataFinished)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_speedup));
            speedUpText.Begin();
        }
        else if (type == EventManager.EVENTTYPE.BossHurryUp)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_boss_hurryup));
            hurryUpText.Begin();
        }
    }

    void GamePauseEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        pauseEnable = pars[0].bval;
    }

    void GamePause(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // The tilt rotation is paused only while it plays, and GameResume resumes it only while it
        // is paused. So a pause doesn't disturb a rotation that is already stopped.
        if (tiltTween.IsPlaying() == true)
        {
            tiltTween.Pause();
        }
    }

    void GameResume(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (tiltTween.isPause() == true)
        {
            tiltTween.Resume();
        }
    }

    void PlayerTilt(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[1] holds the trigger's enter or exit kind. Other kinds fall through the switch and
        // change nothing.
        TiltRoadTrigger.EventType eventType = (TiltRoadTrigger.EventType)pars[1].ival;

        switch (eventType)
        {
            case TiltRoadTrigger.EventType.Enter:
                {
                    tilt.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
                    // On entry, a rotation that is still playing is resumed rather than restarted,
                    // which keeps its current angle.
                    if (tiltTween.IsPlaying() == true)
                    {
                        tiltTween.Resume();
                    }
                    else
                    {
                        tiltTween.Begin();
                    }
                }
                break;
            case TiltRoadTrigger.EventType.Exit:
                {
                    // On exit, the indicator fades out and the rotation pauses in place, so the
                    // next entry can continue from there.
                    tilt.GetComponent<STweenAlpha>().Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
                    tiltTween.Pause();
                }
                break;
        }
    }

    void BossDieAniFinish(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Stage missions get no capsule reward animation when the boss dies.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            return;
        }

        // pars[0] is the capsule count and pars[1] the CapsuleType as an int.
        int capsuleCount = pars[0].ival;
        CapsuleType capsuleType = (CapsuleType)pars[1].ival;

        AnimateCapsuleReward(capsuleCount, capsuleType);
    }

    void CatchCapsuleIngame(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        int capsuleCount = pars[0].ival;
        CapsuleType capsuleType = (CapsuleType)pars[1].ival;

        AnimateCapsuleReward(capsuleCount, capsuleType);
    }

    void GameOver(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        gage.Hide();
        GetComponent<CanvasGroup>().alpha = 0f;
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ShowHUD, new EventParam(false));
    }

    void AnimateCapsuleReward(int catchCount, CapsuleType capsuleType)
    {
        // capsuleSprites is indexed by the CapsuleType's integer value, so its order must match
        // the enum.
        capsuleReward.GetComponent<Image>().sprite = capsuleSprites[(int)capsuleType];
        capsuleReward.GetComponent<Image>().SetNativeSize();

        // Scale, alpha and position are reset to zero before the tweens start. A new catch
        // therefore restarts from the origin even if the previous animation is still running.
        capsuleReward.transform.localScale = Vector3.zero;
        capsuleReward.GetComponent<CanvasGroup>().alpha = 0f;
        capsuleReward.transform.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        // The X and Y tweens both start from 0 and move the capsule to the offsets -117 and 402.
        capsuleReward.GetComponent<STweenPositionX>().Begin(0f, -117f, SimpleTweener.EasingType.LinearEasing);
        capsuleReward.GetComponent<STweenPositionY>().Begin(0f, 402f, SimpleTweener.EasingType.LinearEasing);

        // The completion callback is set before the scale tween begins, so the finished animation
        // reports the right type. A type not listed keeps whichever callback was set last.
        switch (capsuleType)
        {
            case CapsuleType.Normal:
                capsuleReward.GetComponent<STweenScale>().OnComplete = OnCompleteAnimateCapsuleNormalReward;
                break;
            case CapsuleType.Rainbow:
                capsuleReward.GetComponent<STweenScale>().OnComplete = OnCompleteAnimateCapsuleRainbowReward;
                break;
            case CapsuleType.Gold:
                capsuleReward.GetComponent<STweenScale>().OnComplete = OnCompleteAnimateCapsuleGoldReward;
                break;
        }

        capsuleReward.GetComponent<STweenScale>().Begin();
        capsuleReward.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_boss_capsule));
    }

    /// <summary>
    /// Each of these three handlers raises CatchCapsule with count 1 and its own type once the
    /// scale animation finishes.
    /// </summary>
    private void OnCompleteAnimateCapsuleNormalReward(params object[] onCompleteParms)
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCapsule, 1, (int)CapsuleType.Normal);
    }

    private void OnCompleteAnimateCapsuleRainbowReward(params object[] onCompleteParms)
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCapsule, 1, (int)CapsuleType.Rainbow);
    }

    private void OnCompleteAnimateCapsuleGoldReward(params object[] onCompleteParms)
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCapsule, 1, (int)CapsuleType.Gold);
    }

    /// <summary>
    /// Shows combo, boost, mission and the pause button, and hides the start, tilt and boss panels.
    /// The pause button is also re-enabled for input. The remaining panels depend on the game mode.
    /// </summary>
    private void SetNormalMode()
    {
        start.alpha = 0f;
        tilt.alpha = 0f;
        tiltTween.Pause();
        combo.alpha = 1f;
        boost.alpha = 1f;
        bossGauge.alpha = 0f;
        bossTimer.alpha = 0f;
        pauseButton.alpha = 1f;
        mission.alpha = 1f;
        
        pauseButton.GetComponent<UEButton>().enabled = true;
        pauseButton.interactable = true;
        pauseButton.blocksRaycasts = true;

        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL ||
            InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER)
        {
            bonus.alpha = 1f;
            distance.alpha = 0f;
            stageTitle.gameObject.SetActive(false);
            skill.alpha = 1f;
            distanceText.gameObject.SetActive(true);
        }
        else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            // Stage missions show the distance panel and a stage title built from the localized
            // format and stageSeq, and they hide the bonus panel, the skill panel and the live
            // distance label.
            bonus.alpha = 0f;
            distance.alpha = 1f;
            stageTitle.gameObject.SetActive(true);
            stageTitle.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_TITLE), InGameParameters.StageInfo.stageSeq);
            skill.alpha = 0f;
            distanceText.gameObject.SetActive(false);
        }
        else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL)
        {
            // In tutorials the bonus panel appears only when the tutorial number is 2 or higher.
            bonus.alpha = (InGameParameters.TutorialNumber > 1) ? 1f : 0f;
            distance.alpha = 0f;
            stageTitle.gameObject.SetActive(false);
            skill.alpha = 1f;
            distanceText.gameObject.SetActive(true);
        }
        else
        {
            // Any other mode hides bonus, distance and skill but keeps the live distance label.
            bonus.alpha = 0f;
            distance.alpha = 0f;
            stageTitle.gameObject.SetActive(false);
            skill.alpha = 0f;
            distanceText.gameObject.SetActive(true);
        }

        gage.SetNormalMode();
    }

    /// <summary>
    /// Hides combo, boost, skill, mission, distance and bonus, and shows the boss gauge, boss timer
    /// and pause button. The gauge is switched to its boss mode too.
    /// </summary>
    private void SetBossMode()
    {
        start.alpha = 0f;
        tilt.alpha = 0f;
        tiltTween.Pause();
        combo.alpha = 0f;
        boost.alpha = 0f;
        skill.alpha = 0f;
        bossGauge.alpha = 1f;
        bossTimer.alpha = 1f;
        mission.alpha = 0f;
        pauseButton.alpha = 1f;
        pauseButton.GetComponent<UEButton>().enabled = true;
        pauseButton.interactable = true;
        pauseButton.blocksRaycasts = true;
        distance.alpha = 0f;
        bonus.alpha = 0f;

        gage.SetBossMode();

        distanceText.gameObject.SetActive(false);
    }

    private IEnumerator PlayStartCoroutine()
    {
        // Time scale and play state are set before the HUD appears, so play runs at normal speed
        // while the intro plays.
        InGameManager.SetTimeScale(1.0f);
        InGameManager.SetPlayStatePlaying();

        started = true;

        gage.Show();
        // Calls the base Show directly, so the hiding flag is not cleared and no ShowHUD event is
        // sent. The gauge is shown by the line above instead.
        base.Show(0.3f, null);
        yield return new WaitForSeconds(0.3f);

        // Timeline: the container fades in over 0.3 s, then the start graphic fades in over 0.3 s,
        // then it zooms from 1× to 5× while fading out.
        start.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
        yield return new WaitForSeconds(0.3f);

        start.GetComponent<STweenScale>().Begin(Vector3.one, new Vector3(5f, 5f, 5f), SimpleTweener.EasingType.LinearEasing);
        start.GetComponent<STweenAlpha>().Begin(1.0f, 0.0f, SimpleTweener.EasingType.LinearEasing);

        // The normal layout is applied in the same frame the zoom-out begins.
        SetNormalMode();
    }

    private IEnumerator ShowBossTutorial()
    {
        // Clears the flag so later BossShowInfo events don't run this again until it is set once
        // more. The coroutine then restores normal speed and play state and ends at once.
        InGameParameters.IsBossTutorial = false;
        InGameManager.SetTimeScale(1.0f);
        InGameManager.SetPlayStatePlaying();
        
        yield break;
    }

    private void UpdateDistance()
    {
        // Runs every frame from Update. "{0:n0}" rounds to a whole number with group separators,
        // so 12345.6 shows as "12,346m" in a culture that uses commas.
        distanceText.text = string.Format("{0:n0}m", InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.distanceIGP));
    }
}
