/*
 * Covers a scene change with a theme cut scene. The object survives the load and mutes audio while
 * the target scene loads, then shows the theme's cut scene, whites out and destroys itself.
 * LoadLevel is the one coroutine that runs every step after Show stores the scene and theme.
 */
using UnityEngine;
using System.Collections;

public class MUCutSceneLoading : MonoBehaviour
{
    [SerializeField]
    GameObject cutSceneObject;
    [SerializeField]
    GameObject theme2CutSceneObject;
    [SerializeField]
    GameObject theme3CutSceneObject;
    [SerializeField]
    GameObject theme4CutSceneObject;

    [SerializeField]
    STweenAlpha whiteOutTween;

    LRSceneType sceneType;
    LRThemeNo themeNo;

    public static void ShowLoading(LRSceneType sceneType, LRThemeNo themeNo)
    {
        LRUIManager.GetInstantiateComponent<MUCutSceneLoading>(UIComponents.MENU_LOADING_CUT_SCENE).Show(sceneType, themeNo);
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Show(LRSceneType sceneType, LRThemeNo themeNo)
    {
        this.sceneType = sceneType;
        this.themeNo = themeNo;

        StartCoroutine(LoadLevel());
    }

    public void Hide()
    {
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.OnCompleteHideLoading);
        Destroy(this.gameObject);
    }

    IEnumerator LoadLevel()
    {
        // Audio stays muted until the load has finished and a further 0.5 seconds have passed.
        AudioListener.volume = 0;
        yield return LRSceneManager.LoadLevelAsync(this.sceneType);
        yield return new WaitForSeconds(0.5f);
        AudioListener.volume = 1;
        GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundUI.ui_map_cutscene));

        // Only SPACE, WEST and FOREST enable an extra object; any other theme enables none of the
        // three.
        switch (themeNo)
        {
            case LRThemeNo.SPACE: 
                theme2CutSceneObject.SetActive(true);
                break;
            case LRThemeNo.WEST:
                theme3CutSceneObject.SetActive(true);
                break;
            case LRThemeNo.FOREST:
                theme4CutSceneObject.SetActive(true);
                break;
        }

        yield return new WaitForSeconds(2.5f);
        whiteOutTween.Begin();

        // The cut scene object is hidden at the midpoint of the white-out, for example 0.5 s into
        // a 1 s tween, so the swap happens during the white-out.
        yield return new WaitForSeconds(whiteOutTween.Duration / 2);
        cutSceneObject.SetActive(false);
        yield return new WaitForSeconds(whiteOutTween.Duration / 2);

        // Destroy is deferred to the end of the frame, so the BGM call after Hide still runs.
        Hide();
        GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui));

        yield break;
    }
}
