/*
 * Announces a newly opened chapter with its theme icon and character type sprite. Go, or a
 * successful share, only hides the popup; OnCompleteHide does the transition once the hide tween
 * ends. It switches the stored theme when it differs, without awaiting the server, then calls
 * InGameManager.GoToStage(0, 0) when the loaded level index is 7, or else loads the stage scene.
 * Guests get only a toast from Share.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * @brief 스테이지 개막 팝업.
 */
public class MUStageOpenPop : UEPopup
{
    [SerializeField] private Image themeIconImage;
    [SerializeField] private Image characterTypeImage;

    /// <summary>
    /// Read in GetThemeIconSprite's theme order; indices 0 to 3 are used.
    /// </summary>
    [SerializeField] private Sprite[] themeIconSprites;
    [SerializeField] private Sprite[] characterTypeSprites;

    private LRChapter chapter;


    private static MUCommonPopup.OnCancelDelegate emptyCancel = () =>
        {
            // do nothing.
        };


    public static void ShowPop(LRChapter chapter)
    {
        LRUIManager.GetInstantiateComponent<MUStageOpenPop>(UIComponents.MENU_ST_OPEN_POP).Show(chapter);
    }


    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(null);

        // The theme sound plays only after the show tween completes.
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_common));
    }


    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        base.OnCompleteHide(null);

        // The theme is switched before either transition starts.
        if (GameInfoManager.ThemeNo != this.chapter.themeNo)
        {
            GameInfoManager.ThemeNo = this.chapter.themeNo;
            LRServerAPI.SetTheme((ResBase resp) =>
                {
                    CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo.ToString());
                });
        }

        if (Application.loadedLevel == 7)
        {
            InGameManager.GoToStage(0, 0);
        }
        else
        {
            MUMenuLoading.ShowLoading(LRSceneType.STAGE);
        }
    }


    #region OnClick

    public void OnClickGo()
    {
        // Taps are ignored until the show tween finishes.
        if (!this.CompleteShow)
        {
            return;
        }

        this.Hide(DEFAULT_TWEEN_DURATION, true);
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
                LRServerAPI.SendTimeLine(TimeLineCategory.OPEN_STAGE_MODE,
                                         this.chapter.chapterName,
                                         null,
                                         (ResSendTimeLine resp) =>
                    {
                        this.Hide(DEFAULT_TWEEN_DURATION, true);
                    });
            },
                emptyCancel);
        }
    }

    #endregion


    public void Show(LRChapter chapter)
    {
        // chapter is set before Show, so it is in place before any tween callback reads it.
        this.chapter = chapter;
        Show(DEFAULT_TWEEN_DURATION, true);

        this.SetData();
    }


    private void SetData()
    {
        this.themeIconImage.sprite = this.GetThemeIconSprite(this.chapter.themeNo);
        this.themeIconImage.SetNativeSize();

        this.characterTypeImage.sprite = this.GetCharacterTypeSprite(this.chapter.characterType);
        this.characterTypeImage.SetNativeSize();
    }


    /// <summary>
    /// Themes outside the four cases fall back to the first sprite.
    /// </summary>
    private Sprite GetThemeIconSprite(LRThemeNo themeNo)
    {
        switch (themeNo)
        {
        case LRThemeNo.GARDEN:
            return this.themeIconSprites[0];
        case LRThemeNo.SPACE:
            return this.themeIconSprites[1];
        case LRThemeNo.WEST:
            return this.themeIconSprites[2];
        case LRThemeNo.FOREST:
            return this.themeIconSprites[3];
        default:
            return this.themeIconSprites[0];
        }
    }


    /// <summary>
    /// Unknown character types fall back to the first sprite.
    /// </summary>
    private Sprite GetCharacterTypeSprite(LRCharacterType type)
    {
        switch (type)
        {
        case LRCharacterType.CONY:
            return this.characterTypeSprites[0];
        case LRCharacterType.BROWN:
            return this.characterTypeSprites[1];
        case LRCharacterType.JESSICA:
            return this.characterTypeSprites[2];
        case LRCharacterType.LEONARD:
            return this.characterTypeSprites[3];
        default:
            return this.characterTypeSprites[0];
        }
    }
}
