/*
 * A language picker popup with five choices, each shown as an image that gets a checked or
 * unchecked sprite. Show reads the stored language into currentCode and redraws, and each language
 * click only changes currentCode and redraws. The pick is saved only by Okay, so closing the popup
 * keeps the stored language. On a first setting, Okay saves the language and reloads the font
 * loaders on this object. Otherwise it saves and restarts the scene, but only if the pick differs
 * from the stored language.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSettingLanguagePop : UEPopup
{
	private const float TWEEN_DURATION = 0.4f;

    [SerializeField]
    private Image checkButtonJA;
    [SerializeField]
    private Image checkButtonEN;
    [SerializeField]
    private Image checkButtonZH;
    [SerializeField]
    private Image checkButtonTH;
    [SerializeField]
    private Image checkButtonKO;
    [SerializeField]
    private Sprite checkedSprite;
    [SerializeField]
    private Sprite unCheckedSprite;

    /// <summary>
    /// The selection that is pending until Okay; it starts as the stored language each time Show
    /// runs.
    /// </summary>
    private LRLanguageCode currentCode;
    /// <summary>
    /// Chooses how Okay applies the pick: a font reload in place, or a scene restart.
    /// </summary>
    private bool isFristSetting;
    public static UEPopup ShowPop(bool isFristSetting = false)
    {
        MUSettingLanguagePop pop = LRUIManager.GetInstantiateComponent<MUSettingLanguagePop>(UIComponents.MENU_SETTING_LANGUAGE_POP);
        pop.Show(isFristSetting);
        return pop;
    }

    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void OnClickOkay()
    {
        if (isFristSetting)
        {
            MUPreference.SetLanguage(currentCode);
            // GetComponents searches only this GameObject, so font loaders on child objects are
            // not reloaded here.
            foreach(MUFontLoader loader in GetComponents<MUFontLoader>())
            {
                loader.Reload();
            }
        }
        else
        {
            // Picking the language already in use closes the popup without saving or restarting.
            if(currentCode != MUPreference.GetLanguage())
            {
                MUPreference.SetLanguage(currentCode);
                // Restart
                LRSceneManager.Restart();
            }
        }
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void OnClickJA()
    {
        currentCode = LRLanguageCode.JA;
        SetData();
    }

    public void OnClickEN()
    {
        currentCode = LRLanguageCode.EN;
        SetData();
    }

    public void OnClickZH()
    {
        currentCode = LRLanguageCode.ZH;
        SetData();
    }

    public void OnClickTH()
    {
        currentCode = LRLanguageCode.TH;
        SetData();
    }

    public void OnClickKO()
    {
        currentCode = LRLanguageCode.KO;
        SetData();
    }

    new public void Show(bool isFristSetting = false)
    {
        base.Show(TWEEN_DURATION, true);
        this.isFristSetting = isFristSetting;
        // Taking the stored language makes the current one checked when the popup opens.
        currentCode = MUPreference.GetLanguage();
        SetData();
    }

    /// <summary>
    /// At most one image gets checkedSprite; if currentCode is none of the five codes, all five
    /// show unCheckedSprite.
    /// </summary>
    private void SetData()
    {
		checkButtonJA.overrideSprite = currentCode == LRLanguageCode.JA ? checkedSprite : unCheckedSprite;
		checkButtonEN.overrideSprite = currentCode == LRLanguageCode.EN ? checkedSprite : unCheckedSprite;
		checkButtonZH.overrideSprite = currentCode == LRLanguageCode.ZH ? checkedSprite : unCheckedSprite;
		checkButtonTH.overrideSprite = currentCode == LRLanguageCode.TH ? checkedSprite : unCheckedSprite;
		checkButtonKO.overrideSprite = currentCode == LRLanguageCode.KO ? checkedSprite : unCheckedSprite;
    }
}
