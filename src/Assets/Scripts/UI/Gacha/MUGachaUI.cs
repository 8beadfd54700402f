/*
 * Runs the gacha menu screen around MUGachaContent. Start may show the gacha tutorial, shows the
 * lock overlay until the ticket tutorial is done, and shows the banner when image notices exist or
 * guide text otherwise. Back and character buttons clear the shared guide type and load another
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGachaUI : MonoBehaviour
{
    [SerializeField] private MUGachaBanner banner;

    [SerializeField] private GameObject guideTextObject;

    [SerializeField] private GameObject lockedObject;

    /// <summary>
    /// Static guide type that MUGachaContent reads in Start and clears when its own button is
    /// tapped. Both leaving actions reset it to NONE.
    /// </summary>
    public static MUGachaGuideType gachaGuideType = MUGachaGuideType.NONE;

    bool movingScene = false;

    void Start()
    {
        if (LRTutorialManager.CheckTutorial(LRTutorialType.MENU_GACHA_PLAY))
        {
            LRTutorialManager.ShowTutorialPop(LRTutorialType.MENU_GACHA_PLAY);
        }

        this.lockedObject.SetActive(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_GACHA_TICKET));

        if (GameInfoManager.ImageNotics != null &&
            GameInfoManager.ImageNotics.Count > 0)
        {
            this.banner.ShowBanner();
            this.guideTextObject.SetActive(false);
        }
        else
        {
            this.guideTextObject.SetActive(true);
        }
    }

    public void OnClickBack()
    {
        gachaGuideType = MUGachaGuideType.NONE;
        this.MoveScene(LRSceneType.LOBBY);
    }

    public void OnClickMoveToCharacter()
    {
        gachaGuideType = MUGachaGuideType.NONE;
        this.MoveScene(LRSceneType.CHARACTER);
    }

    public void OnClickList()
    {
        MUGachaListPop.ShowPop();
    }

    public void OnClickMaterial()
    {
        MUCommonInventoryPop.ShowPop();
    }
    
    /// <summary>
    /// Once movingScene is set, later calls return immediately, so repeated taps start loading only
    /// once for this component.
    /// </summary>
    void MoveScene(LRSceneType type)
    {
        if (this.movingScene)
            return;

        this.movingScene = true;
        MUMenuLoading.ShowLoading(type);
    }
}
