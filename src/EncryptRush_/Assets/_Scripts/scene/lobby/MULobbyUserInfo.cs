/*
 * Shows the player's lobby profile summary: avatar, badge chosen by trophy count, gift point mark,
 * level number and an experience gauge. Start fills everything from GameInfoManager, then refills
 * it whenever gift point, currency or account info events fire. Clicking opens the profile popup
 * and hides the guide arrow.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyUserInfo : MonoBehaviour
{

    [SerializeField]
    private Image gauge;
    [SerializeField]
    private Text level;
    [SerializeField]
    private MUURLImage thumb;
    [SerializeField]
    private Image badgeIcon;
    [SerializeField]
    private GameObject levelImage;
    [SerializeField]
    private ParticleSystem effect;
    [SerializeField]
    private GameObject badgeEffect;
    [SerializeField]
    private GameObject mark;
    [SerializeField]
    private GameObject arrowObject;

    // Use this for initialization
    private void Start()
    {
        SetData();
        // Listeners are added after the first fill and removed in OnDestroy.
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint, UpdateData);
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateData);
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateAccountInfo, UpdateData);
    }

    private void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint, UpdateData);
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateData);
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateAccountInfo, UpdateData);
    }

    public void OnClick()
    {        
        MUMyProfilePop.ShowPop();

        if(arrowObject.activeSelf)
        {
            arrowObject.SetActive(false);
        }
    }

    void SetData()
    {
        thumb.SetImageURL(GameInfoManager.GetAccount().imageUrl);

        badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).id);
        badgeIcon.SetNativeSize();
        // The mark appears once gift points reach 100.
        mark.SetActive(GameInfoManager.GetAccount().giftPoint >= 100);
        
        int currentLevel = (int)GameInfoManager.GetAccount().level;
        // When the level equals the level list count, the gauge is left empty.
        if(GameInfoManager.GetUserLevelList().Count == currentLevel)
        {
            gauge.fillAmount = 0.0f;
        }
        else
        {
        int exp = (int)GameInfoManager.GetAccount().exp;
        if(exp == GameInfoManager.GetUserLevelList().Count)
        {
            gauge.fillAmount = 1.0f;
        }
        else
        {
            // Fill is progress between the previous level's threshold and this level's entry, with
            // level 1 starting from 0; e.g. thresholds 100 and 250 with 175 exp give
            // (175-100)/(250-100) = 0.5.
            int maxexp = GameInfoManager.GetUserLevelList()[currentLevel].exp;
            int minexp = currentLevel == 1 ? 0 : GameInfoManager.GetUserLevelList()[currentLevel - 1].exp;

            int expLevel = exp - minexp;
            int expMax = maxexp - minexp;

            gauge.fillAmount = (float)expLevel / (float)expMax;
        }
        }

        thumb.SetImageURL(GameInfoManager.GetAccount().imageUrl);
        level.text = currentLevel.ToString();

        badgeEffect.SetActive(GameInfoManager.BadgeRewardToday);

        // The guide arrow appears only while today's badge reward is pending and the
        // first-badge-reward tutorial is still due; OnClick hides it.
        if (GameInfoManager.BadgeRewardToday && LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_FRIST_BADGE_REWARD))
        {
            arrowObject.SetActive(true);
        }
    }

    void UpdateData(UIEventManager.EVENTTYPE type, params EventParam[] pars )
    {
        SetData();
    }
}
