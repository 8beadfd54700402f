/*
 * A single stage button. Init stores the stage info and shows the Animator state and number
 * matching LOCKED, IDLE or CLEARED. A tap on a stage that isn't locked plays a click animation,
 * then opens MUStageReadyPop if the account owns a character of the stage's type, or else offers
 * to move to the gacha scene. ShowClear and ShowUnlock play their states and return a length for
 * the container to wait on.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * @brief 스테이지 버튼 하나.
 */
public class MUStageItem : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private Text numberText;

    private LRStageInfo info;

    /// <summary>
    /// Shared no-op cancel handler, so cancelling the popup just closes it.
    /// </summary>
    private static MUCommonPopup.OnCancelDelegate emptyCancel = () =>
        {
            // do nothing.
        };



    #region API

    public void OnClickStage()
    {
        switch (this.info.state)
        {
        // Locked stages ignore taps entirely, skipping the character check.
        case LRStageState.LOCKED:
            return;

        case LRStageState.IDLE:
            animator.Play("Click_Idle");
            break;

        case LRStageState.CLEARED:
            animator.Play("Click_Cleared");
            break;
        }

        // A state outside the three cases gets no click animation but still reaches the check.
        this.CheckCharacterAndReady();
    }


    public void Init(LRStageInfo info)
    {
        this.info = info;
        this.SetData();
    }


    #region Animations

    public float ShowClear()
    {
        this.animator.Play("Clear");
        return this.animator.GetCurrentAnimatorStateInfo(0).length;
    }


    public float ShowUnlock()
    {
        this.animator.Play("Unlock");
        return this.animator.GetCurrentAnimatorStateInfo(0).length;
    }

    #endregion


    public LRStageInfo StageInfo
    {
        get { return this.info; }
    }


    #endregion


    #region private methods

    private void SetData()
    {
        switch (this.info.state)
        {
        case LRStageState.LOCKED:
            this.animator.Play("Locked");
            break;

        case LRStageState.IDLE:
            this.animator.Play("Idle");
            break;

        case LRStageState.CLEARED:
            this.animator.Play("Cleared");
            break;
        }

        // The label shows the stage's sequence within its chapter.
        this.numberText.text = this.info.stageSeq.ToString();
    }


    private void CheckCharacterAndReady()
    {
        foreach (LRCharacter character in GameInfoManager.GetAccount().characters)
        {
            // Only owned characters count, and one match of the stage's type is enough.
            if (character.having && character.characterType == this.info.characterType)
            {
                MUStageReadyPop.ShowPop(this.info);
                return;
            }
        }

        string desText = LRLocalize.GetText(LRLanguage.TextType.ST_NO_HAVE_CHA_MOVE_TO_GACHA);
        // The chapter looked up by the stage's chapterId and the character name fill the localized
        // message in that order.
        string chapterName = GameInfoManager.GetChapter(this.info.chapterId).chapterName;
        string characterName = this.GetCharacterTypeName(this.info.characterType);

        MUCommonPopup.ShowPop(
            string.Format(desText, chapterName, characterName),
            () =>
            {
                MUMenuLoading.ShowLoading(LRSceneType.GACHA);
            },
            emptyCancel);
    }


    /// <summary>
    /// Unknown character types give an empty name in the message.
    /// </summary>
    private string GetCharacterTypeName(LRCharacterType characterType)
    {
        switch (characterType)
        {
        case LRCharacterType.CONY:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_CONY);
        case LRCharacterType.BROWN:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_BROWN);
        case LRCharacterType.JESSICA:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_JESSICA);
        case LRCharacterType.LEONARD:
            return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_LEONARD);
        default:
            return string.Empty;
        }
    }

    #endregion
}
