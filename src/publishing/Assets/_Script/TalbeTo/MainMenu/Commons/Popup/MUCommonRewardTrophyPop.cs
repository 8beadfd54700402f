/*
 * Shows a trophy reward popup with a gauge that tracks progress toward the next theme or chapter
 * unlocked by trophies. Show starts the popup, then SetData picks the first unlock entry whose
 * (min, max] range holds the account's trophy count and whose content is visible. SetGageInfo then
 * fills the texts and starts the GageUp coroutine. When the gauge finishes, CheckOpenContents
 * opens a theme or stage open popup if the count has just reached an entry's max; otherwise it
 * shows the okay button. After the hide tween completes, CheckNewBadge compares the badges for the
 * current and previous trophy counts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MUCommonRewardTrophyPop : UEPopup
{
    [SerializeField]
    private GameObject goalGameObject;

    [SerializeField]
    private Text nextGoalText;

    [SerializeField]
    private Text trophyCountText;

    [SerializeField]
    private Text trophyLeftText;

    [SerializeField]
    private Text trophyMinValueText;

    [SerializeField]
    private Text trophyMaxValueText;

    [SerializeField]
    private Image gageImage;

    [SerializeField]
    private Image goalImage;

    [SerializeField]
    private GameObject okayButton;

    [SerializeField]
    private RectTransform gageEffectTransform;

    [SerializeField]
    private Image gageEffectNormal;

    [SerializeField]
    private Image gageEffectMoving;

    [SerializeField]
    private Sprite[] themeSprites;

    [SerializeField]
    private Sprite[] stageSprites;

    /// <summary>
    /// Horizontal range for the gauge effect's anchored x. UpdateGageEffect interpolates between
    /// these bounds by the fill fraction, so a fill of 0.5 puts the effect at x 125.
    /// </summary>
    private const float MIN_GAGE_FX_POS_X = 0f;

    private const float MAX_GAGE_FX_POS_X = 250f;

    /// <summary>
    /// Entry chosen by SetData. If no range matches, it stays null and SetGageInfo uses the no-goal
    /// layout.
    /// </summary>
    private LRTrophyUnlockInfo unlockInfo;

    public static UEPopup ShowPop()
    {
        MUCommonRewardTrophyPop pop = LRUIManager.GetInstantiateComponent<MUCommonRewardTrophyPop>(UIComponents.MENU_CM_REWARD_TROPHY_POP);
        pop.Show();

        return (UEPopup)pop;
    }

    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(null);
        // The theme sound plays only once the show has completed.
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_common));
    }

    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        base.OnCompleteHide(null);
        // The badge check runs after the hide completes, so any grade-up popup appears once this
        // one is gone.
        CheckNewBadge();
    }

    public void OnClickOkay()
    {
        // Taps are ignored until the show has completed.
        if (!CompleteShow)
            return;

        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void Show()
    {
        base.Show(DEFAULT_TWEEN_DURATION, true);
        // SetData runs right after Show is started, so the gauge coroutine begins while the popup
        // is still appearing.
        SetData();
        LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_TROPHY_REWARD_POP);
    }

    private void SetData()
    {
        // The button stays hidden until the gauge animation ends, or until SetGageInfo finds no
        // goal, so the popup cannot be closed mid-animation.
        okayButton.SetActive(false);

        int myTrophies = (int)GameInfoManager.GetAccount().trophy;
        LRTrophyUnlockInfo[] infoArray = GameInfoManager.GetTrophyUnlockInfos().ToArray();
        foreach (LRTrophyUnlockInfo info in infoArray)
        {
            // The range excludes min and includes max. With min 10 and max 20, counts 11 to 20
            // match, so a count of exactly 20 still shows this goal and lets CheckOpenContents
            // open it.
            if (myTrophies > info.min && myTrophies <= info.max)
            {
                if (info.category == LRTrophyUnlockCategory.THEME)
                {
                    LRTheme theme = GameInfoManager.GetTheme(info.contentId);
                    if (theme != null && theme.visible)
                    {
                        unlockInfo = info;
                        // The first matching entry with visible content wins. Entries for hidden
                        // content are skipped, so a later range can still match.
                        break;
                    }
                }
                else if (info.category == LRTrophyUnlockCategory.STAGE)
                {
                    LRChapter stage = GameInfoManager.GetChapter(info.contentId);
                    if (stage != null && stage.visible)
                    {
                        unlockInfo = info;
                        break;
                    }
                }
            }
        }

        SetGageInfo();
    }

    private void SetGageInfo()
    {
        if (unlockInfo != null)
        {
            goalGameObject.SetActive(true);
            okayButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -390f);

            int myTrophies = (int)GameInfoManager.GetAccount().trophy;
            nextGoalText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TP_REWARD_NEXT_GOAL),
                GetTargetName(unlockInfo));
            // Shows the current count over the goal, e.g. 15/20, with the count colored.
            trophyCountText.text = string.Format("{0}/{1}",
                UETool.ConvertToColorRichText("ffee22", myTrophies.ToString()),
                unlockInfo.max);
            // Remaining is max minus current, so 20 − 15 gives 5, and reaching the max shows 0.
            trophyLeftText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TP_REWARD_TROPHY_LEFT),
                UETool.ConvertToColorRichText("#f14c13", (unlockInfo.max - myTrophies).ToString()));
            trophyMinValueText.text = string.Format("{0}{1}",
                unlockInfo.min.ToString(),
                LRLocalize.GetText(LRLanguage.TextType.WORD_EACH));
            trophyMaxValueText.text = string.Format("{0}{1}",
                unlockInfo.max.ToString(),
                LRLocalize.GetText(LRLanguage.TextType.WORD_EACH));

            // The bar starts one trophy behind the current count. With min 10, max 20 and 15
            // trophies this is (15−10−1)/10 = 0.4, and GageUp then animates it to 0.5.
            gageImage.fillAmount = (float)(myTrophies - unlockInfo.min -1) / (float)(unlockInfo.max - unlockInfo.min);
            if (unlockInfo.category == LRTrophyUnlockCategory.THEME)
            {
                // The content id is cast to the theme enum, and the sprite array order must follow
                // the cases below. An id not listed keeps the sprite set in the prefab.
                LRThemeNo themeNo = (LRThemeNo)unlockInfo.contentId;
                switch (themeNo)
                {
                    case LRThemeNo.GARDEN :
                        goalImage.sprite = themeSprites[0];
                    break;
                    case LRThemeNo.SPACE :
                        goalImage.sprite = themeSprites[1];
                    break;
                    case LRThemeNo.WEST :
                        goalImage.sprite = themeSprites[2];
                    break;
                    case LRThemeNo.FOREST :
                        goalImage.sprite = themeSprites[3];
                    break;
                }
            }
            else if (unlockInfo.category == LRTrophyUnlockCategory.STAGE)
            {
                // Same mapping for chapters: stageSprites indices 0 to 3 must follow the chapter
                // cases in order.
                LRChapterID chapterID = (LRChapterID)unlockInfo.contentId;
                switch (chapterID)
                {
                    case LRChapterID.GARDEN_1001 :
                        goalImage.sprite = stageSprites[0];
                    break;
                    case LRChapterID.SPACE_1002 :
                        goalImage.sprite = stageSprites[1];
                    break;
                    case LRChapterID.WEST_1003 :
                        goalImage.sprite = stageSprites[2];
                    break;
                    case LRChapterID.FOREST_1004 :
                        goalImage.sprite = stageSprites[3];
                    break;
                }
            }
            // Resizes the image to the pixel size of the chosen sprite.
            goalImage.SetNativeSize();

            // Same start value as the initial fill above; the end adds back the one trophy, so the
            // animation covers exactly one trophy's share of the range.
            float startGage = (float)(myTrophies - unlockInfo.min -1) / (float)(unlockInfo.max - unlockInfo.min);
            float currentGage = (float)(myTrophies - unlockInfo.min) / (float)(unlockInfo.max - unlockInfo.min);
            StartCoroutine(GageUp(startGage, currentGage));
        }
        else
        {
            goalGameObject.SetActive(false);
            okayButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -360f);
            okayButton.SetActive(true);
        }
    }

    /// <summary>
    /// Theme names come from GameInfoManager.GetTheme, while chapter names are searched in the
    /// account's chapter list. A chapter id absent from that list, or any other category, yields an
    /// empty string.
    /// </summary>
    private string GetTargetName(LRTrophyUnlockInfo info)
    {
        if (info.category == LRTrophyUnlockCategory.THEME)
            return GameInfoManager.GetTheme(info.contentId).name;
        else if (info.category == LRTrophyUnlockCategory.STAGE)
        {
            LRChapter[] chapters = GameInfoManager.GetAccount().chaps.ToArray();
            foreach (LRChapter chapter in chapters)
            {
                if (chapter.chapterId == info.contentId)
                    return chapter.chapterName;
            }
         }

        return string.Empty;
    }

    /// <summary>
    /// Moves the fill from start to end in 30 equal steps, one per frame, with the moving effect
    /// on; 0.4 to 0.5 steps by about 0.0033. After the last step the moving effect is turned off
    /// and CheckOpenContents decides what follows.
    /// </summary>
    private IEnumerator GageUp(float start, float end)
    {
        int ticCount = 30;
        float tic = (end - start) / ticCount;
        for (int i=0; i<ticCount; i++)
        {
            gageImage.fillAmount = start + tic * (i+1);
            UpdateGageEffect(gageImage.fillAmount, true);
            yield return null;
        }

        UpdateGageEffect(gageImage.fillAmount, false);

        CheckOpenContents();
    }

    private void CheckOpenContents()
    {
        int myTrophies = (int)GameInfoManager.GetAccount().trophy;
        int themeId = 0;
        int chapterId = 0;
        LRTrophyUnlockInfo[] infoArray = GameInfoManager.GetTrophyUnlockInfos().ToArray();
        foreach (LRTrophyUnlockInfo info in infoArray)
        {
            // Only entries whose max equals the count exactly are treated as just reached. A theme
            // counts only while still locked, and a chapter only when NeedOpen returns true. If
            // several match, the last of each kind is kept.
            if (info.max == myTrophies)
            {
                if (info.category == LRTrophyUnlockCategory.THEME)
                {
                    if (GameInfoManager.GetTheme(info.contentId).locked)
                        themeId = info.contentId;
                }
                else if (info.category == LRTrophyUnlockCategory.STAGE)
                {
                    if (GameInfoManager.GetChapter(info.contentId).NeedOpen())
                        chapterId = info.contentId;
                }
            }
        }

        // A theme open popup takes precedence over a stage open popup. The okay button appears
        // only when neither opens.
        if (themeId > 0)
            MUCommonThemeOpenPop.ShowPop(GameInfoManager.GetTheme(themeId));
        else if (chapterId > 0)
            MUStageOpenPop.ShowPop(GameInfoManager.GetChapter(chapterId));
        else
            okayButton.SetActive(true);
    }

    private void CheckNewBadge()
    {
        int myTrophies = (int)GameInfoManager.GetAccount().trophy;
        // Compares the badge for one trophy fewer with the current badge. A different seq means
        // the latest trophy crossed into a new badge.
        int oldBadgeSeq = GameInfoManager.GetBadge(myTrophies - 1).seq;
        int currentBadgeSeq = GameInfoManager.GetBadge(myTrophies).seq;
        bool newBadge = (oldBadgeSeq != currentBadgeSeq);

        if (newBadge)
            MUBadgeGradeUpPop.ShowPop();
    }

    private void UpdateGageEffect(float normalized, bool moving = false)
    {
        // The x position is lerp(0, 250, fill), so a fill of 0.4 places the effect at 100. The
        // moving image is shown only while GageUp steps.
        gageEffectTransform.anchoredPosition = new Vector2(Mathf.Lerp(MIN_GAGE_FX_POS_X, MAX_GAGE_FX_POS_X, normalized), 0f);
        gageEffectMoving.enabled = moving;
    }
}
