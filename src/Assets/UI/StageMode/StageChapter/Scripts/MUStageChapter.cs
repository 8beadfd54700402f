/*
 * Drives one chapter's stage path screen. Init picks one of three modes (locked, finished or in
 * progress) from the LRChapter it is given and pushes each stage's info into the matching
 * MUStageContainer. The in-progress mode either asks the server to open the chapter and plays the
 * opening animation, or replays the latest clear and unlock step and may open the ready flow for a
 * retried stage. The finished mode replays the chapter-end sequence until the reward is received.
 * PlayNext, PlayFinish and ShowReady hold an input-blocking popup until SetPlayable sets canPlay.
 * The shared chapter object is mutated here: done, seq and stage states are written back into it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/**
 * @brief 폴더 한개에 대한 UI
 */
public class MUStageChapter : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector and only read back through ChapterId; all displayed data comes from the
    /// LRChapter passed to Init.
    /// </summary>
    [SerializeField] private LRChapterID chapterId;
    /// <summary>
    /// Theme this chapter belongs to; OnClickGetTrophy switches the current theme to it before
    /// loading the lobby.
    /// </summary>
    [SerializeField] private LRThemeNo themeNo;

    /// <summary>
    /// One container per stage, in the same order as chapter.stageInfos; the setup loops index 0 to
    /// stageNum - 1, so the array must hold at least stageNum entries.
    /// </summary>
    [SerializeField] private MUStageContainer[] containers;
    [SerializeField] private GameObject startObj;
    /// <summary>
    /// Chapter-end marker; its Spots children each need an Effect child with an Image, lit in
    /// PlayFinish, and its Animator plays Cleared or Enable.
    /// </summary>
    [SerializeField] private GameObject endObj;
    /// <summary>
    /// Shows the account's trophy total while locked, otherwise this chapter's cleared/total trophy
    /// count.
    /// </summary>
    [SerializeField] private Text trophyCountText;

    [SerializeField] private GameObject locked;
    [SerializeField] private Text unlockConditionText;

    private LRChapter chapter;

    /// <summary>
    /// Gate for the waiting coroutines; starts false, becomes true only in SetPlayable and is never
    /// reset here.
    /// </summary>
    private bool canPlay = false;

    public void Init(LRChapter chapter)
    {
        this.chapter = chapter;

        // seq is read as the next stage to play, so a value past stageNum means every stage was
        // played; e.g. stageNum 10 and seq 11 marks the chapter done even if the flag arrived
        // false.
        if (this.chapter.seq > this.chapter.stageNum)
        {
            this.chapter.done = true;
        }

        // The lock check comes first, so a locked chapter shows its unlock condition whatever its
        // progress.
        if (GameInfoManager.IsChapterLocked(this.chapter))
        {
            this.locked.SetActive(true);
            this.SetLockedData();
        }
        else if (this.chapter.done)
        {
            this.locked.SetActive(false);
            this.SetDoneData();
        }
        else
        {
            this.locked.SetActive(false);
            this.SetData();
        }
    }


    public LRChapterID ChapterId
    {
        get { return this.chapterId; }
    }


    #region OnClick

    /// <summary>
    /// Shows a confirm popup naming this chapter's theme; on confirm it switches the stored theme
    /// only when it differs, then loads the lobby, and cancel does nothing.
    /// </summary>
    public void OnClickGetTrophy()
    {
        LRTheme theme = GameInfoManager.GetTheme((int)this.themeNo);
        MUCommonPopup.ShowPop(
                string.Format(LRLocalize.GetText(LRLanguage.TextType.GET_MSG_MOVE_TO_EPISODE), theme.name),
                () =>
        {
            if (GameInfoManager.ThemeNo != this.themeNo)
            {
                GameInfoManager.ThemeNo = this.themeNo;
                // The server call is not awaited: the lobby loading starts right away, before this
                // callback logs.
                LRServerAPI.SetTheme((ResBase resp) =>
                    {
                        CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo.ToString());
                    });
            }

            MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
        },
        () =>
        {
            // do nothing.
        });
    }


    /// <summary>
    /// Tapping the end marker previews the chapter reward only while the chapter is unfinished.
    /// </summary>
    public void OnClickEnd()
    {
        if (this.chapter.done)
        {
            return;
        }

        MUStageClearRewardPop.ShowPop(this.chapter);
    }

    #endregion


    /// <summary>
    /// Releases every coroutine polling canPlay; they check it each frame, so calling this before
    /// or after they start both work.
    /// </summary>
    public void SetPlayable()
    {
        CommonDebugLog.Log("SetPlayable");
        this.canPlay = true;
    }


    private void SetLockedData()
    {
        this.unlockConditionText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.ST_CHAPTER_LIST_NEED_TROPHY), this.chapter.unlockPoint);

        // Stages are still initialized while locked so the path shows their saved states.
        for (int i = 0; i < this.chapter.stageNum; ++i)
        {
            this.containers[i].Init(this.chapter.stageInfos[i]);
        }

        string trophyCount = UETool.ConvertToColorRichText("#ffee22", GameInfoManager.GetAccount().trophy.ToString());
        this.trophyCountText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TP_HAVING), trophyCount);
    }


    private void SetDoneData()
    {
        // Spot lights stay off until the reward is received; otherwise PlayFinish lights them one
        // by one.
        Transform spots = this.endObj.transform.FindChild("Spots");
        int count = spots.childCount;
        for (int i = 0; i < count; ++i)
        {
            spots.GetChild(i).FindChild("Effect").GetComponent<Image>().enabled = this.chapter.received;
        }

        for (int i = 0; i < this.chapter.stageNum; ++i)
        {
            // NOTE: 챕터 완료시, 보상 받기 전에 마지막 스테이지가 LOCKED 상태로 넘어올 수 있다.
            // 이 경우, 스프라이트가 없어서 fallback이 되므로 여기서 IDLE로 바꿔준다.
            if (!this.chapter.received &&
                this.chapter.stageInfos[i].stageSeq == this.chapter.stageNum)
            {
                this.chapter.stageInfos[i].state = LRStageState.IDLE;
            }

            this.containers[i].Init(this.chapter.stageInfos[i]);
        }

        this.startObj.GetComponent<Animator>().Play("Idle");

        
        // Until getChapterReward succeeds, received stays false, so the finish sequence and
        // MUStageClearPop appear each time this view is set up.
        if (this.chapter.received)
        {
            this.endObj.GetComponent<Animator>().Play("Cleared");
        }
        else
        {
            this.StartCoroutine(this.PlayFinish());
        }

        this.SetTrophyCountData();
    }


    /// <summary>
    /// Blocks input until canPlay, then opens the stage's ready flow as if the player had tapped
    /// it.
    /// </summary>
    private IEnumerator ShowReady(MUStageContainer container)
    {
        CommonDebugLog.Log("ShowReady");

        MUCommonEventBlockPop.ShowPop();
        while (!this.canPlay)
        {
            yield return null;
        }

        container.ShowReady();

        MUCommonEventBlockPop.HidePop();

        yield break;
    }


    private void SetData()
    {
        for (int i = 0; i < this.chapter.stageNum; ++i)
        {
            // The next stage is forced back to LOCKED and the one before it to IDLE so PlayNext
            // can animate from the earlier look; e.g. nextStageSeq 4 shows stage 3 idle and stage
            // 4 locked, then PlayNext clears 3 and unlocks 4.
            if (this.chapter.stageInfos[i].stageSeq == this.chapter.nextStageSeq)
            {
                this.chapter.stageInfos[i].state = LRStageState.LOCKED;
            }

            if (this.chapter.stageInfos[i].stageSeq == this.chapter.nextStageSeq - 1)
            {
                this.chapter.stageInfos[i].state = LRStageState.IDLE;
            }

            this.containers[i].Init(this.chapter.stageInfos[i]);
        }

        if (this.chapter.NeedOpen())
        {
            // On reply the server's seq is stored and the opening animation runs; the retry and
            // next-stage steps below are skipped in this case.
            LRServerAPI.openNewChapter(this.chapter.chapterId, (ResOpenChapter resp) =>
                {
                    this.chapter.seq = resp.chap.seq;

                    this.StartCoroutine(this.PlayOpen());
                });
        }
        else
        {
            this.startObj.GetComponent<Animator>().Play("Idle");

            // A positive retryStageSeq opens the ready flow on that stage; each container whose
            // seq matches starts its own coroutine.
            if (this.chapter.retryStageSeq > 0)
            {
                foreach (MUStageContainer container in this.containers)
                {
                    if (container.StageInfo.stageSeq == this.chapter.retryStageSeq)
                    {
                        this.StartCoroutine(this.ShowReady(container));
                    }
                }
            }

            // When a retry stage is pending, the ready flow for the newly unlocked stage is
            // suppressed, so the two don't both open.
            if (this.chapter.nextStageSeq > 0)
            {
                this.StartCoroutine(this.PlayNext(
                    this.chapter.nextStageSeq,
                    this.chapter.retryStageSeq == 0));
            }
        }

        // Counted now from the forced states, and again at the end of PlayNext once the previous
        // stage becomes CLEARED.
        this.SetTrophyCountData();
    }


    /// <summary>
    /// Sums the amounts of first-clear rewards with CURRENCY category and item id 112000 over all
    /// stages as the total, and over CLEARED stages as current; e.g. three stages giving 2 each
    /// with one cleared shows 2/6, and no such rewards shows 0/0.
    /// </summary>
    private void SetTrophyCountData()
    {
        int current = 0;
        int total = 0;
        // Loops over stageInfos.Count rather than stageNum, so every stage info counts, including
        // any without a container.
        for (int i = 0; i < this.chapter.stageInfos.Count; ++i)
        {
            foreach (LRReward reward in this.chapter.stageInfos[i].fristRewards)
            {
                if (reward.category == ItemCategory.CURRENCY && reward.itemId == 112000)
                {
                    total += reward.amount;
                    if (this.chapter.stageInfos[i].state == LRStageState.CLEARED)
                    {
                        current += reward.amount;
                    }
                }
            }
        }

        this.trophyCountText.text = string.Format("{0} {1}/{2}",
                                                  LRLocalize.GetText(LRLanguage.TextType.ST_CAN_OBTAIN_TROPHY),
                                                  UETool.ConvertToColorRichText("#ffee22", current.ToString()),
                                                  total);
    }


    /// <summary>
    /// Maps the chapter id to its open-chapter tutorial type, falling back to the 1001 tutorial for
    /// any other id.
    /// </summary>
    private LRTutorialType GetTutorialTypeForChapter()
    {
        switch ((LRChapterID)this.chapter.chapterId)
        {
        case LRChapterID.GARDEN_1001:
            return LRTutorialType.CONTENT_OPEN_CHAPTER_1001;
        case LRChapterID.SPACE_1002:
            return LRTutorialType.CONTENT_OPEN_CHAPTER_1002;
        case LRChapterID.WEST_1003:
            return LRTutorialType.CONTENT_OPEN_CHAPTER_1003;
        case LRChapterID.FOREST_1004:
            return LRTutorialType.CONTENT_OPEN_CHAPTER_1004;
        default:
            return LRTutorialType.CONTENT_OPEN_CHAPTER_1001;
        }
    }


    /// <summary>
    /// Waits one second, plays the start marker's Enable for its length, unlocks only the stage
    /// with seq 1, then runs the stage-open tutorial check; unlike the other sequences it does not
    /// wait for canPlay.
    /// </summary>
    private IEnumerator PlayOpen()
    {
        CommonDebugLog.Log("PlayOpen");
        MUCommonEventBlockPop.ShowPop();

        yield return new WaitForSeconds(1.0f);

        Animator startAnim = this.startObj.GetComponent<Animator>();
        startAnim.Play("Enable");
        yield return new WaitForSeconds(startAnim.GetCurrentAnimatorStateInfo(0).length);

        foreach (MUStageContainer stage in this.containers)
        {
            if (stage.StageInfo.stageSeq == 1)
            {
                yield return this.StartCoroutine(stage.ShowUnlock());
                break;
            }
        }

        LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_STAGE_OPEN);

        MUCommonEventBlockPop.HidePop();
        yield break;
    }


    /// <summary>
    /// Finds the containers for nextSeq - 1 and nextSeq, starts the clear without waiting so the
    /// unlock overlaps it after 0.2 s, pauses 0.5 s and may open ready; afterwards seq advances and
    /// the count refreshes with the just-cleared stage included.
    /// </summary>
    private IEnumerator PlayNext(int nextSeq, bool showReady)
    {
        CommonDebugLog.Log("PlayNext");

        MUCommonEventBlockPop.ShowPop();
        while (!this.canPlay)
        {
            yield return null;
        }

        MUStageContainer curStage = null;
        MUStageContainer nextStage = null;
        foreach (MUStageContainer stage in this.containers)
        {
            if (stage.StageInfo.stageSeq == nextSeq - 1)
            {
                curStage = stage;
            }

            if (stage.StageInfo.stageSeq == nextSeq)
            {
                nextStage = stage;
            }
        }

        this.StartCoroutine(curStage.ShowClear());
        yield return new WaitForSeconds(0.2f);
        yield return this.StartCoroutine(nextStage.ShowUnlock());
        yield return new WaitForSeconds(0.5f);

        if (showReady)
        {
            nextStage.ShowReady();
        }

        this.chapter.seq = nextSeq;
        this.SetTrophyCountData();

        MUCommonEventBlockPop.HidePop();
        yield break;
    }


    /// <summary>
    /// Clears the last stage, lights each end spot with a dot sound 0.2 s apart, plays the capsule
    /// sound and the end marker's Enable, waits its length plus 0.5 s, then opens MUStageClearPop,
    /// which claims the reward.
    /// </summary>
    private IEnumerator PlayFinish()
    {
        CommonDebugLog.Log("PlayFinish");

        MUCommonEventBlockPop.ShowPop();
        while (!this.canPlay)
        {
            yield return null;
        }

        Transform spots = this.endObj.transform.FindChild("Spots");
        foreach (MUStageContainer stage in this.containers)
        {
            if (stage.StageInfo.stageSeq == this.chapter.stageNum)
            {
                yield return this.StartCoroutine(stage.ShowClear());
                break;
            }
        }

        int count = spots.childCount;
        for (int i = 0; i < count; ++i)
        {
            spots.GetChild(i).FindChild("Effect").GetComponent<Image>().enabled = true;
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_dot));

            yield return new WaitForSeconds(0.2f);
        }

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_capsule_open));

        Animator animator = this.endObj.GetComponent<Animator>();
        animator.Play("Enable");
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length);

        yield return new WaitForSeconds(0.5f);

        MUStageClearPop.ShowPop(this.chapter);
        MUCommonEventBlockPop.HidePop();
        yield break;
    }


    /// <summary>
    /// Localized theme name, or an empty string for any theme outside the four cases.
    /// </summary>
    private string GetThemeName(LRThemeNo themeNo)
    {
        switch (themeNo)
        {
        case LRThemeNo.GARDEN:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_THEME_GARDEN);
        case LRThemeNo.SPACE:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_THEME_SPACE);
        case LRThemeNo.WEST:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_THEME_WESTERN);
        case LRThemeNo.FOREST:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_THEME_FOREST);
        default:
            return string.Empty;
        }
    }
}
