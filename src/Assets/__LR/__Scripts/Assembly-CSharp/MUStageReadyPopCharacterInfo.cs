/*
 * Shows, in a stage ready popup, the character used for the stage's chapter. Assigning StageInfo
 * looks that character up, and SetData draws its model, level, stars and grade icon, or hides them
 * all when none is set. Choosing another character goes through the select popup, whose callback
 * SetCharacter redraws, plays the select effect and sound, saves the choice for the chapter and
 * raises UpdateCharacterState. StageInfo has to be assigned before OnClickChange or a selection,
 * since both read stageInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUStageReadyPopCharacterInfo : MonoBehaviour
{
    [SerializeField]
    private Text lvValueText;
    [SerializeField]
    private GridLayoutGroup stars;
    [SerializeField]
    private Animator selectAnimator;
    [SerializeField]
    private ParticleSystem selectEffect;
    [SerializeField]
    private GameObject onEffectObject;
    [SerializeField]
    private GameObject starPrefab;
    [SerializeField]
    private GameObject starEmptyPrefab;
    [SerializeField]
    private MUCharacterRenderTarget characterRenderTarget;
    [SerializeField]
    protected Image gradeIconImage;
    [SerializeField]
    protected GameObject changeButton;

    [SerializeField]
    protected Sprite [] gradeIcons;

    private LRStageInfo stageInfo;
    private LRCharacter character;

    public LRCharacter GetCharacter()
    {
        return character;
    }

    public LRStageInfo StageInfo
    {
        set
        {
            this.stageInfo = value;
            this.character = GameInfoManager.GetChapterUsedCharacter((LRChapterID)stageInfo.chapterId, stageInfo.characterType);
            SetData();
        }
    }

    public void OnClickChange()
    {
        // Passes 0 as the current item id when no character is set.
        MUCommonCharacterSelectPop.ShowPop(this.character != null ? this.character.itemId : 0, this.stageInfo, delegate(LRCharacter character) {
            SetCharacter(character);
        }, false);
    }

    public void OnClickSelect()
    {
        // With nothing selected, tapping the slot opens the selection popup; otherwise it shows
        // the character's details.
        if (this.character == null)
            OnClickChange();
        else
            MUCharacterPop.ShowPop(this.character, false, false);
    }

    public void HideCharacter()
    {
        characterRenderTarget.gameObject.SetActive(false);
    }

    public void UpdateCharacter()
    {
        // Reloads the character by its item id to pick up changed stats; a character must already
        // be set, because its itemId is read first.
        this.character = GameInfoManager.GetCharacter(this.character.itemId);
        SetData();
    }

    private void SetCharacter(LRCharacter cha)
    {
        this.character = cha;
        SetData();
        
        selectEffect.Play(true);
        selectAnimator.Play("Select");

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_character_equip));
        
        // 선택된 캐릭터를 저장한다.
        SaveUsedCharacter((LRChapterID)stageInfo.chapterId, character.itemId);
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
    }

    private void SetData()
    {
        if (character == null)
        {
            characterRenderTarget.gameObject.SetActive(false);
            ClearStar();
            lvValueText.text = string.Empty;
            gradeIconImage.gameObject.SetActive(false);
            changeButton.SetActive(false);
        }
        else
        {
            characterRenderTarget.gameObject.SetActive(true);
            characterRenderTarget.SetCharacter(character.itemId, LRPopCharacterLayer.POP_CHA_READY_LAYER);
            SetStar(character.skillLevel);
            lvValueText.text = string.Format("LV. {0}", character.level);
            gradeIconImage.gameObject.SetActive(true);
            // Grades start at 1, so grade 1 uses gradeIcons[0] and grade 3 uses gradeIcons[2].
            gradeIconImage.sprite = gradeIcons[character.grade - 1];
            gradeIconImage.SetNativeSize();
            changeButton.SetActive(true);
        }
    }

    private void ClearStar()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount stays the same while
        // the loop runs.
        for (int i = 0; i < stars.transform.childCount; i++)
            Destroy(stars.transform.GetChild(i).gameObject);
    }

    private void SetStar(int count)
    {
        for (int i = 0; i < stars.transform.childCount; i++)
            Destroy(stars.transform.GetChild(i).gameObject);

        // Builds MAX_STAR_COUNT stars in total, filled for the first count of them and empty for
        // the rest; a count of 2 gives two filled stars followed by empty ones.
        for (int i = 0; i < LRCharacter.MAX_STAR_COUNT; i++)
        {
            GameObject starObj = Instantiate(i < count ? starPrefab : starEmptyPrefab) as GameObject;
            starObj.GetComponent<RectTransform>().SetParent(stars.transform);
            // SetParent keeps the world transform by default, so scale and position are reset here
            // for the grid layout to arrange each star.
            starObj.GetComponent<RectTransform>().localScale = Vector3.one;
            starObj.GetComponent<RectTransform>().localPosition = Vector3.zero;
        }
    }

    private void SaveUsedCharacter(LRChapterID chapterId, int characterId)
    {
        // A chapter without a case here leaves the saved preferences unchanged.
        switch (chapterId)
        {
            case LRChapterID.GARDEN_1001: MUPreference.SetInt(LRPreferType.USED_CHA_CHAPTER_GARDEN_1001, characterId); break;
            case LRChapterID.SPACE_1002: MUPreference.SetInt(LRPreferType.USED_CHA_CHAPTER_SPACE_1002, characterId); break;
            case LRChapterID.WEST_1003: MUPreference.SetInt(LRPreferType.USED_CHA_CHAPTER_WEST_1003, characterId); break;
            case LRChapterID.FOREST_1004: MUPreference.SetInt(LRPreferType.USED_CHA_CHAPTER_FOREST_1004, characterId); break;
        }
    }
}
