/*
 * Shows the in-game mission HUD: a state panel with progress and limit, and a toast that slides in
 * on mission start, success or failure. Each toast runs ShowToast, then OnCompleteShowToast, which
 * sets the state panel's visibility and starts HideToast; two seconds later the toast slides back
 * out and, for a finished or expired mission, MissionRemove is raised. isShowing and
 * currentMission carry state between these steps. A successful game-money reward also spawns coin
 * rewards flying to the reward icon.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class IUHUDMission : MonoBehaviour
{
    private readonly float TOAST_SHOW_DURATION = 1.0f;
    private readonly float TOAST_HOLD_DURATION = 2.0f;

    public CanvasGroup stateCanvasGroup;
    public Image timerTypeIcon;
    public Image distanceTypeIcon;
    public Image infinityMark;
    public Image limitGage;
    public Text limitCountText;

    public Image missionIcon;
    public Text curMissionText;
    public Text maxMissionText;

    public STweenPosition missionToastTween;
    public CanvasGroup missionNotics;
    public CanvasGroup missionFailed;
    public CanvasGroup missionSuccess;

    public Image missionNoticsIcon;
    public Text missionDescText;

    public Image missionRewardSymbol;
    public Text missionRewardValueText;

    public ParticleSystem missionSuccessEfffect;
    public Sprite[] missionRewardSprites;

    /// <summary>
    /// The toast tween moves between these local positions, 170 units apart vertically.
    /// </summary>
    private readonly Vector3 HidePos = Vector3.zero;
    private readonly Vector3 ShowPos = new Vector3(0f, 170f, 0f);

    /// <summary>
    /// True from mission start until it finishes or expires; decides whether the state panel stays
    /// visible and whether MissionRemove is raised.
    /// </summary>
    private bool isShowing = false;
    /// <summary>
    /// Set on mission start and read by the reward code once the success toast completes.
    /// </summary>
    private LRMission currentMission;
    private IUHUDCoinReward coinReward;

    IEnumerator Start()
    {
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }
        
        EventManager.RegisterListener(EventManager.EVENTTYPE.MissionCountStart, MissionCountStart);
        EventManager.RegisterListener(EventManager.EVENTTYPE.MissionFinished, MissionFinished);
        EventManager.RegisterListener(EventManager.EVENTTYPE.MissionExpire, MissionExpire);
        EventManager.RegisterListener(EventManager.EVENTTYPE.MissionRunning, MissionRunning);

        Init();
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.MissionCountStart, MissionCountStart);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.MissionFinished, MissionFinished);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.MissionExpire, MissionExpire);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.MissionRunning, MissionRunning);
    }

    private void Init()
    {
        // The state panel starts hidden and only appears after the first start toast completes.
        stateCanvasGroup.alpha = 0f;
        MUMissionSpriteManager.GetSprite(LREpisodeMissionCategory.GET_BLUEBERRY);
        coinReward = FindObjectOfType<IUHUDCoinReward>();
    }

    private void MissionCountStart(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        currentMission = InGameParameters.OldLRMission;
        Sprite missionSprite = MUMissionSpriteManager.GetSprite(currentMission.cateogry);

        // missionTypeicon
        infinityMark.enabled = currentMission.limitType == MissionLimitType.LIMIT_TYPE_NONE;
        // Limited missions show their limit count and either the time or the distance icon;
        // unlimited ones show only the infinity mark.
        limitCountText.enabled = currentMission.limitType != MissionLimitType.LIMIT_TYPE_NONE;
        timerTypeIcon.enabled = currentMission.limitType == MissionLimitType.LIMIT_TYPE_TIME;
        distanceTypeIcon.enabled = currentMission.limitType == MissionLimitType.LIMIT_TYPE_DISTANCE;
        // The limit gauge starts full; MissionRunning updates it afterwards.
        limitGage.fillAmount = 1f;

        // Mission icon
        missionIcon.overrideSprite = missionSprite;
        missionIcon.SetNativeSize();

        // Mission Value. ex)5 / 1000
        curMissionText.text = Mathf.Min(currentMission.currentPoint, currentMission.point).ToString("n0");
        // The current value above is capped at the target, e.g. 1200 of 1000 shows "1,000"
        // "/1,000".
        maxMissionText.text = string.Format("/{0}", currentMission.point.ToString("n0"));
        limitCountText.text = currentMission.limitCount.ToString("n0");

        // Mission Reward icon, value
        missionRewardValueText.text = string.Format("x{0:n0}", currentMission.rewardAmount);
        // Sprite indices 0, 1 and 2 map to the three reward types; any other type keeps the
        // previous sprite.
        switch (currentMission.rewardType)
        {
        case MissionRewardType.GAMEMONEY:
            missionRewardSymbol.sprite = missionRewardSprites[0];
            missionRewardSymbol.SetNativeSize();
            break;
        case MissionRewardType.CAPSULE_NORMAL:
            missionRewardSymbol.sprite = missionRewardSprites[1];
            missionRewardSymbol.SetNativeSize();
            break;
        case MissionRewardType.CAPSULE_RARE:
            missionRewardSymbol.sprite = missionRewardSprites[2];
            missionRewardSymbol.SetNativeSize();
            break;
        }

        // Mission notics for toast message.
        missionNoticsIcon.overrideSprite = missionSprite;
        missionNoticsIcon.SetNativeSize();
        // The description is used as a format string, with the target count inserted at {0}.
        missionDescText.text = string.Format(currentMission.desc, currentMission.point.ToString("n0"));

        // Show toast
        missionNotics.alpha = 1f;
        missionFailed.alpha = 0f;
        missionSuccess.alpha = 0f;
        // Marks the mission as active so the state panel appears once this toast completes.
        this.isShowing = true;

        ShowToast();

        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_mission_toast) );
    }

    private void MissionFinished(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Success toast; isShowing false hides the state panel and lets the hide step raise
        // MissionRemove.
        this.isShowing = false;
        missionNotics.alpha = 0f;
        missionFailed.alpha = 0f;
        missionSuccess.alpha = 1f;

        ShowToast();

        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_toast_mission) );
    }

    private void MissionExpire(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Failure toast, with the same state changes as a success.
        this.isShowing = false;
        missionNotics.alpha = 0f;
        missionFailed.alpha = 1f;
        missionSuccess.alpha = 0f;

        ShowToast();

        GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_mission_failed) );
    }

    private void MissionRunning(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        LRMission mission = InGameParameters.OldLRMission;

        curMissionText.text = Mathf.Min(mission.currentPoint, mission.point).ToString("n0");
        maxMissionText.text = string.Format("/{0}", mission.point.ToString("n0")); 

        limitCountText.text = mission.limitCurrent.ToString("n0");
        // The ratio is rounded to two decimals, e.g. 0.6166 becomes 0.62.
        limitGage.fillAmount = (float)Math.Round(mission.limitCurrent / mission.limitCount, 2);
    }

    private void ShowToast()
    {
        // The same tween handles both showing and hiding, so its completion callback is reassigned
        // before each run.
        missionToastTween.OnComplete = OnCompleteShowToast;
        missionToastTween.Begin(HidePos, ShowPos, SimpleTweener.EasingType.LinearEasing);
    }

    private void OnCompleteShowToast(object[] onCompleteParams)
    {
        // The state panel is only visible after a start toast; success and failure toasts hide it.
        stateCanvasGroup.alpha = this.isShowing ? 1f : 0f;

        // Cancels any pending HideToast, and any running coin loop, so only one hide is scheduled.
        StopAllCoroutines();
        StartCoroutine(HideToast());

        // Success is recognised by the success toast's alpha, set only by MissionFinished.
        if (missionSuccess.alpha == 1f)
        {
            this.missionSuccessEfffect.Play(true);

            // Only game-money rewards spawn coins; capsule rewards do nothing here.
            switch (currentMission.rewardType)
            {
            case MissionRewardType.GAMEMONEY:
                StartCoroutine(PlayCoinReward());
                break;
            case MissionRewardType.CAPSULE_NORMAL:
                break;
            case MissionRewardType.CAPSULE_RARE:
                break;
            }
        }
    }

    private void OnCompleteHideToast(object[] onCompleteParms)
    {
        // A start toast hides without this event; only a finished or expired mission is removed.
        if (this.isShowing == false)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.MissionRemove);
        }
    }

    private IEnumerator HideToast()
    {
        // Holds the toast for two seconds of scaled game time before sliding it out.
        yield return new WaitForSeconds(2.0f);

        missionToastTween.OnComplete = OnCompleteHideToast;
        missionToastTween.Begin(ShowPos, HidePos, SimpleTweener.EasingType.LinearEasing);
    }

    private IEnumerator PlayCoinReward()
    {
        yield return new WaitForSeconds(2.0f);

        // One coin per 10 reward units by integer division: 95 gives 9 coins, below 10 gives none.
        int count = currentMission.rewardAmount / 10;
        var endTransform = missionRewardSymbol.transform;

        for(int i=0; i<count; i++)
        {
            // Coins fly toward the reward icon 0.05 seconds apart, so 9 coins take about 0.45
            // seconds.
            coinReward.ShowReward(endTransform);
            GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_coin));
            yield return new WaitForSeconds(0.05f);
        }
    }
}
