/*
 * Popup shown when a theme is unlocked. ShowPop instantiates it, and Show asks the server to open
 * the theme; only in that callback does the popup tween in and fill its title and icon. Once shown
 * it plays a sound and all particles. Pressing OK, or a finished timeline share, hides it. The
 * hide completion records the theme as open, then either calls InGameManager.GoToTheme or shows
 * the theme loading screen, depending on the loaded level. The theme field set by Show is read by
 * every later step.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonThemeOpenPop : UEPopup
{
    private const float TWEEN_DURATION = 0.6f;

    [SerializeField]
    private Transform themeIconSlot;

    [SerializeField]
    private Text guideText;

    [SerializeField]
    private ParticleSystem[] particles;

    [SerializeField]
    private GameObject[] themeNames;

    [SerializeField]
    private GameObject[] themeIconPrefabs;

    private LRTheme theme;

    public static UEPopup ShowPop(LRTheme theme)
    {
        MUCommonThemeOpenPop p = LRUIManager.GetInstantiateComponent<MUCommonThemeOpenPop>(UIComponents.MENU_CM_THEME_OPEN_POP);
        p.Show(theme);
        return p;
    }

    protected override void OnCompleteShow(params object[] onCompleteParms)
    {
        // The base handlers receive null instead of the parameters passed in.
        base.OnCompleteShow(null);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_theme_open));

        foreach(var particle in particles)
        {
            particle.Play(true);
        }
        
    }

    protected override void OnCompleteHide(params object[] onCompleteParms)
    {
        base.OnCompleteHide(null);
        MUThemeUI.SetOpenTheme((LRThemeNo)theme.themeNo);
        // Chooses between the in-game jump and loading the theme scene by the loaded level index.
        if(Application.loadedLevel == 7)
        {
            InGameManager.GoToTheme();
        }
        else
        {
            MUMenuLoading.ShowLoading(LRSceneType.THEME);
        }      
    }

    public void OnClickOkay()
    {
        // Clicks are ignored while CompleteShow is false, so a hide cannot start during the show
        // tween.
        if (!CompleteShow) return;
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    public void OnClickShare()
    {
        // Guests only get a toast, and nothing is shared.
        if (GameInfoManager.IsGuestLogin)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.LINE_GUEST_CANNOT_SHARE));
        }
        else
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_SHARE_TO_TIMELINE), () =>
            {
                // The popup hides once the server responds, whatever the response holds.
                LRServerAPI.SendTimeLine(TimeLineCategory.OPEN_EPISODE, theme.name, null, (resp) =>
                {
                    Hide(DEFAULT_TWEEN_DURATION, true);
                });
            }, () => { });
        }
    }

    public void Show(LRTheme theme)
    {
        this.theme = theme;

        // The show tween and data fill wait for the server callback; the response itself is not
        // checked.
        LRServerAPI.OpenTheme(theme.themeNo, resp => { 
            Show(TWEEN_DURATION, true);
            SetData();
        });
    }

    private void SetData()
    {
        // Destroys the first existing child and detaches any others, so the new icon becomes the
        // slot's only child.
        if (themeIconSlot.childCount > 0)
        {
            DestroyImmediate(themeIconSlot.GetChild(0).gameObject);
            themeIconSlot.DetachChildren();
        }
        SetThemeTitle();
        // Only the four listed themes map to prefabs, in array order 0 to 3; other themes get
        // null.
        var iconObjectCopy = Instantiate(GetThemeIconObject()) as GameObject;
        iconObjectCopy.GetComponent<RectTransform>().SetParent(themeIconSlot);
        // Scale is reset after SetParent because parenting keeps the world scale, which changes
        // the local scale.
        iconObjectCopy.GetComponent<RectTransform>().localScale = Vector3.one;
        iconObjectCopy.GetComponent<Animator>().Play("idle");

        guideText.text = LRLocalize.GetText(LRLanguage.TextType.TH_MSG_OPEN_THEME);
    }

    void OnCompleteOpenTheme(ResOpenTheme resp)
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    private GameObject GetThemeIconObject()
    {
        LRThemeNo themeNo = (LRThemeNo)theme.themeNo;
        switch (themeNo)
        {
            case LRThemeNo.GARDEN:
                return themeIconPrefabs[0];
            case LRThemeNo.SPACE:
                return themeIconPrefabs[1];
            case LRThemeNo.WEST:
                return themeIconPrefabs[2];
            case LRThemeNo.FOREST:
                return themeIconPrefabs[3];
        }
        return null;
    }

    private Sprite SetThemeTitle()
    {
        LRThemeNo themeNo = (LRThemeNo)theme.themeNo;
        switch (themeNo)
        {
            case LRThemeNo.GARDEN:
                // Only the matching name is activated; no name is turned off here, and the return
                // value is always null.
                themeNames[0].SetActive(true);
                return null;
            case LRThemeNo.SPACE:
                themeNames[1].SetActive(true);
                return null;
            case LRThemeNo.WEST:
                themeNames[2].SetActive(true);
                return null;
            case LRThemeNo.FOREST:
                themeNames[3].SetActive(true);
                return null;
            default:
                return null;
        }
    }
}
