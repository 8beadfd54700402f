/*
 * One entry in the chapter select list, bound to a serialized chapter id. Init fetches the chapter
 * and hides the entry when it isn't visible. Otherwise it fills a locked-theme card (icon, title,
 * trophy condition) or a normal card, which is grayed with dashes when the chapter itself is
 * locked and shows cleared/total progress when not. A tap shows a toast on a locked theme,
 * switches theme and reloads the stage scene when the theme differs, or just closes the select
 * popup when it matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUStageModeItem : MonoBehaviour
{
    [SerializeField] private LRChapterID chapterId;
    [SerializeField] private CanvasGroup normalCanvas;
    [SerializeField] private Image normalTypeIconImage;
    [SerializeField] private Text normalTitleText;
    [SerializeField] private Text curCountText;
    [SerializeField] private Text maxCountText;

    [SerializeField] private CanvasGroup lockedCanvas;
    [SerializeField] private Image lockedTypeIconImage;
    [SerializeField] private Text lockedTitleText;
    [SerializeField] private Text unlockConditionText;

    /// <summary>
    /// Indexed by character type in the order of SetData's switch; indices 0 to 3 are read from
    /// both arrays.
    /// </summary>
    [SerializeField] private Sprite[] normalTypeSprites;
    [SerializeField] private Sprite[] lockedTypeSprites;

    private LRChapter chapter;


    #region API

    public void OnClick()
    {
        // A locked theme only shows a toast; no theme change or scene load happens.
        if (GameInfoManager.GetTheme((int)this.chapter.themeNo).locked)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.THEME_IS_LOCKED), 1.5f);
            return;
        }
        else
        {
            if (GameInfoManager.ThemeNo != this.chapter.themeNo)
            {
                // The theme is stored locally and sent to the server without waiting, and the
                // stage scene loading starts at once.
                GameInfoManager.ThemeNo = this.chapter.themeNo;
                LRServerAPI.SetTheme((ResBase resp) =>
                    {
                        CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo.ToString());
                    });

                MUMenuLoading.ShowLoading(LRSceneType.STAGE);
            }
            else
            {
                // Same theme: the select popup is found by type and hidden over 0.3 s.
                FindObjectOfType<MUStageModeSelectPop>().Hide(0.3f, true);
            }
        }
    }

    public void Init()
    {
        this.chapter = GameInfoManager.GetChapter(this.chapterId);

        if (this.chapter.visible)
        {
            this.SetData();
        }
        else
        {
            // Invisible chapters are hidden and their cards are never filled.
            this.gameObject.SetActive(false);
        }
    }

    #endregion


    private void SetData()
    {
        // Theme lock takes precedence over chapter lock: only an unlocked theme shows the normal
        // card.
        bool locked = GameInfoManager.GetTheme(this.chapter.themeNo).locked;

        if (locked)
        {
            // Both cards stay active; alpha alone picks which one shows.
            this.normalCanvas.alpha = 0;
            this.lockedCanvas.alpha = 1;

            // A character type outside the four cases keeps whatever sprite the image already had.
            switch (this.chapter.characterType)
            {
            case LRCharacterType.CONY:
                this.lockedTypeIconImage.sprite = this.lockedTypeSprites[0];
                break;

            case LRCharacterType.BROWN:
                this.lockedTypeIconImage.sprite = this.lockedTypeSprites[1];
                break;

            case LRCharacterType.JESSICA:
                this.lockedTypeIconImage.sprite = this.lockedTypeSprites[2];
                break;

            case LRCharacterType.LEONARD:
                this.lockedTypeIconImage.sprite = this.lockedTypeSprites[3];
                break;
            }

            this.lockedTypeIconImage.SetNativeSize();

            this.lockedTitleText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.ST_CHAPTER_LIST_TIEM_TITLE),
                                                      StringUtil.GetCharacterTypeName(this.chapter.characterType),
                                                      this.chapter.chapterName);
            this.unlockConditionText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.ST_CHAPTER_LIST_NEED_TROPHY), this.chapter.unlockPoint);
        }
        else
        {
            this.normalCanvas.alpha = 1;
            this.lockedCanvas.alpha = 0;

            bool locked2 = GameInfoManager.IsChapterLocked(this.chapter);
            // An unlocked theme can still hold a locked chapter; it shows gray with dashes instead
            // of progress.
            if (locked2)
            {
                this.normalCanvas.GetComponent<Image>().color = Color.gray;
                this.normalTypeIconImage.color = Color.gray;

                this.curCountText.text = "-";
                this.maxCountText.text = string.Format("/-");
            }
            else
            {
                this.normalCanvas.GetComponent<Image>().color = Color.white;
                this.normalTypeIconImage.color = Color.white;

                // Done shows stageNum, else seq - 1 because seq is the next stage to play; e.g.
                // seq 4 of 10 shows 3/10.
                this.curCountText.text = (this.chapter.done ? this.chapter.stageNum : this.chapter.seq - 1).ToString();
                this.maxCountText.text = string.Format("/{0}", this.chapter.stageNum);
            }

            this.normalTitleText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.ST_CHAPTER_LIST_TIEM_TITLE),
                                                      StringUtil.GetCharacterTypeName(this.chapter.characterType),
                                                      this.chapter.chapterName);

            switch (this.chapter.characterType)
            {
            case LRCharacterType.CONY:
                this.normalTypeIconImage.sprite = this.normalTypeSprites[0];
                break;

            case LRCharacterType.BROWN:
                this.normalTypeIconImage.sprite = this.normalTypeSprites[1];
                break;

            case LRCharacterType.JESSICA:
                this.normalTypeIconImage.sprite = this.normalTypeSprites[2];
                break;

            case LRCharacterType.LEONARD:
                this.normalTypeIconImage.sprite = this.normalTypeSprites[3];
                break;
            }

            this.normalTypeIconImage.SetNativeSize();
        }
    }
}
