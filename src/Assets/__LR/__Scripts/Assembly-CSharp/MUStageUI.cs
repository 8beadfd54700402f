using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MUStageUI : MonoBehaviour
{
    [SerializeField]
    private Image conditionImage;
    [SerializeField]
    private Text conditionText;
    [SerializeField]
    private MUStageChapter[] chapters;
    [SerializeField]
    private Sprite[] conditionTypeSprites;

    public static MUStagePrePopType prePopType = MUStagePrePopType.NONE;

#if UNITY_IOS
    void OnApplicationPause(bool isPaused)
    {
        if (isPaused == false)
        {
            UpdateData(UIEventManager.EVENTTYPE.UpdateChapter);
        }
        else
        {
            if (prePopType != MUStagePrePopType.NONE)
                ShowPrePop(prePopType);
        }
    }
#endif

    void Start()
    {
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateSelectedTheme, UpdateData);
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateChapter, UpdateData);
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.OnCompleteHideLoading, OnCompleteLoading);

        SetData();
        StartCoroutine(PlaySound());

        if (prePopType != MUStagePrePopType.NONE)
            ShowPrePop(prePopType);
    }

    void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateSelectedTheme, UpdateData);
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateChapter, UpdateData);
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.OnCompleteHideLoading, OnCompleteLoading);
    }

    public void OnClickBack()
    {
        MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
    }

    public void OnClickList()
    {
        MUStageModeSelectPop.ShowPop();
    }

    private void SetData()
    {
        // 현재 위치하고 있는 챕터만 보여줍니다.
        foreach (MUStageChapter chapter in chapters)
        {
            LRChapter chapterInfo = GameInfoManager.GetChapter(chapter.ChapterId);
            if (GameInfoManager.IsCurrentChapter(chapterInfo))
            {
                chapter.gameObject.SetActive(true);
                chapter.Init(chapterInfo);

                SetCharacterType(chapterInfo.characterType);

                chapterInfo.retryStageSeq = chapterInfo.nextStageSeq = 0;
            }
            else
            {
                chapter.gameObject.SetActive(false);
            }
        }
    }

    private void SetCharacterType(LRCharacterType characterType)
    {
        switch (characterType)
        {
            case LRCharacterType.CONY:
                conditionImage.sprite = conditionTypeSprites[0];
                break;
            case LRCharacterType.BROWN:
                conditionImage.sprite = conditionTypeSprites[1];
                break;
            case LRCharacterType.JESSICA:
                conditionImage.sprite = conditionTypeSprites[2];
                break;
            case LRCharacterType.LEONARD:
                conditionImage.sprite = conditionTypeSprites[3];
                break;
        }
        conditionImage.SetNativeSize();
		string text = LRLocalize.GetText( LRLanguage.TextType.ST_ONLY_CAN_USE );
		conditionText.text = string.Format( text, GetCharacterTypeName( characterType ) );
    }

    private void OnCompleteLoading(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        foreach (MUStageChapter chapter in chapters)
            chapter.SetPlayable();
    }

    private void UpdateData(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        SetData();
    }

    private string GetCharacterTypeName(LRCharacterType characterType)
    {
        switch (characterType)
        {
            case LRCharacterType.BROWN: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_BROWN);
            case LRCharacterType.CONY: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_CONY);
            case LRCharacterType.JESSICA: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_JESSICA);
            case LRCharacterType.LEONARD: return LRLocalize.GetText(LRLanguage.TextType.WORD_NAME_LEONARD);
            default: return string.Empty;
        }
    }

    private IEnumerator PlaySound()
    {
        string sound = ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui);
        if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null || !GameObjectSingleton<SoundManager>.Instance.CurrentBGM.name.Equals(sound))
        {
            do
            {
                yield return null;
                GameObjectSingleton<SoundManager>.Instance.PlayBGM(sound);
            }
            while (GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null);
        }
    }

    private void ShowPrePop(MUStagePrePopType popType)
    {
        switch (popType)
        {
            case MUStagePrePopType.LIST:
                MUStageModeSelectPop.ShowPop();
                break;
        }

        prePopType = MUStagePrePopType.NONE;
    }
}
