/*
 * Chapter-clear popup. Show plays the open tween, fills the reward amount and plays a sound, with
 * a cheer once the tween completes. Okay asks the server for the chapter reward and on reply marks
 * the chapter received and hides; sharing posts a timeline entry and then runs the same Okay path,
 * while guests only get a toast. Setting received is what stops MUStageChapter from replaying its
 * finish sequence.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * @brief 스테이지 클리어 팝업.
 */
public class MUStageClearPop : UEPopup
{
    [SerializeField] private Text messageText;

    private LRChapter chapter;


    private static MUCommonPopup.OnCancelDelegate emptyCancel = () =>
        {
            // do nothing.
        };


    public static UEPopup ShowPop(LRChapter chapter)
    {
        MUStageClearPop pop = LRUIManager.GetInstantiateComponent<MUStageClearPop>(UIComponents.MENU_ST_CLEAR_POP);
        pop.Show(chapter);
        return pop;
    }


    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(null);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_common_v_cheer));
    }


    #region OnClick

    public void OnClickOkay()
    {
        // Taps are ignored until the show tween finishes, so the reward request can't be sent
        // during the opening animation.
        if (!this.CompleteShow)
        {
            return;
        }

        LRServerAPI.getChapterReward(this.chapter.chapterId, (ResGetChapterReward resp) =>
            {
                // received is set only in the reply callback, just before hiding.
                this.chapter.received = true;

                Hide(DEFAULT_TWEEN_DURATION, true);
            });
    }


    public void OnClickShare()
    {
        if (GameInfoManager.IsGuestLogin)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHARE), 1.5f);
        }
        else
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.MSG_SHARE_TO_TIMELINE),
                () =>
            {
                LRServerAPI.SendTimeLine(TimeLineCategory.CLEAR_STAGE_MODE,
                                         this.chapter.chapterName,
                                         StringUtil.GetRewardName(this.chapter.reward),
                                         (ResSendTimeLine resp) =>
                    {
                        // After posting, the reward is claimed through the same path as Okay,
                        // including its CompleteShow check.
                        this.OnClickOkay();
                    });
            },
                emptyCancel);
        }
    }

    #endregion


    public void Show(LRChapter chapter)
    {
        Show(DEFAULT_TWEEN_DURATION, true);

        // chapter is assigned after the show tween starts but before SetData reads it.
        this.chapter = chapter;
        this.SetData();

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_stage_open));
    }


    private void SetData()
    {
        this.messageText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.ST_CHAPTER_CLEAR_MSG), this.chapter.reward.amount);
    }
}
