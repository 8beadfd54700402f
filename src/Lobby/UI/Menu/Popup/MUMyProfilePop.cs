/*
 * Shows the signed-in account's profile popup and keeps part of it current. ShowPop creates the
 * popup through LRUIManager and calls this class's Show, which starts the open tween and fills
 * every view from GameInfoManager.GetAccount() in SetData. Once the show tween finishes, the popup
 * subscribes to UpdateMenuGiftPoint so the gift-point gauge redraws when that event fires, for
 * example after a gift box is opened. OnDestroy removes that subscription. The badge button either
 * claims the daily badge reward through the server or opens the badge info popup, and the other
 * buttons open related popups.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이프로필 팝업
/// </summary>
public class MUMyProfilePop : UEPopup
{
    /// <summary>
    /// Points that make up one full gauge. It is a float so that giftPoint / MAX_POINT_COUNT is
    /// float division and not integer division.
    /// </summary>
    private const float MAX_POINT_COUNT = 100.0f;

    [SerializeField]
    private MUURLImage thumb;

    [SerializeField]
    private Text nameText;

    [SerializeField]
    private Text levelText;

    [SerializeField]
    private Text levelValueText;

    [SerializeField]
    private Image badgeImage;

    [SerializeField]
    private Text trophyValueText;

    [SerializeField]
    private Image themeThumbImage;

    [SerializeField]
    private Text highScoreValueText;

    [SerializeField]
    private Text distanceValueText;

    [SerializeField]
    private Text cherryValueText;

    [SerializeField]
    private Image[] useCharacterThumbImages;

    [SerializeField]
    private Text currentValueText;

    [SerializeField]
    private Image gauge;

    [SerializeField]
    private GameObject giftPointMark;

    [SerializeField]
    private GameObject badgeRewardMark;

    //SPRITE

    [SerializeField]
    private Sprite[] themeThumbSprites;

    /// <summary>
    /// 보여주기
    /// </summary>
    public static void ShowPop()
    {
        // Goes through this class's Show rather than the base one, so SetData and the tutorial
        // check run every time the popup opens.
        LRUIManager.GetInstantiateComponent<MUMyProfilePop>(UIComponents.MENU_MYPROFILE_POP).Show();
    }

    /// <summary>
    /// 보여주기 완료 처리
    /// </summary>
    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        // The gift-point listener is added only after the show tween completes and is removed in
        // OnDestroy, so no handler is left pointing at a destroyed popup.
        base.OnCompleteShow(onCompleteParms);

        // 이벤트 등록
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint, UpdateGiftPointData);
    }

    /// <summary>
    /// 파괴 처리
    /// </summary>
    void OnDestroy()
    {
        // Pairs with the registration in OnDestroy's counterpart, OnCompleteShow.
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint, UpdateGiftPointData);
    }

    /// <summary>
    /// 선물상자 팝업 버튼 클릭
    /// </summary>
    public void OnClickGiftPoint()
    {
        MUGiftPointPop.ShowPop();
    }

    /// <summary>
    /// 배지버튼 클릭
    /// </summary>
    public void OnClickBadge()
    {
        // While today's badge reward is unclaimed, the button claims it instead of opening the
        // info popup. The flag, the mark and the account refresh all change only inside the server
        // callback. The callback also raises the unread message count by one to reflect the
        // reward.
        if (GameInfoManager.BadgeRewardToday)
        {
            LRServerAPI.getBadgeReward((resp) => 
            {
                // 배지 보상 플래그 설정
                GameInfoManager.BadgeRewardToday = false;

                // Reward 마크 숨김
                badgeRewardMark.SetActive(false);

                // 완료 팝업 표시
                MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.LOBBY_MSG_BADGE_GET_REWARD), null, null);

                //계정갱신요청
                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateAccountInfo);

                // 뱃지 보상
                GameInfoManager.SetUnReadMessageCount(GameInfoManager.GetUnReadMessageCount() + 1);
            });
        }
        else
        {
            // 배지 팝업 표시
            MUBadgeInfoPop.ShowPop();
        }
    }

    /// <summary>
    /// 트로피버튼 클릭
    /// </summary>
    public void OnClickTrophy()
    {
        // Opens the ranking popup on its trophy tab.
        MURankingPop.ShowPop(MURankingTabType.TROPHY, 45.0f);
    }

    /// <summary>
    /// 정보버튼 클릭
    /// </summary>
    public void OnClickInfo()
    {
        MUMyProfileInfoPop.ShowPop();
    }

    /// <summary>
    /// 닫기버튼 클릭
    /// </summary>
    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
    }

    /// <summary>
    /// 보여주기
    /// </summary>
    public void Show()
    {
        // SetData runs right after the show tween starts, so the fields are filled while the popup
        // animates in.
        base.Show(DEFAULT_TWEEN_DURATION, true);

        //계정 정보 갱신
        SetData();

        // 배지 보상이 가능한 시점 체크
        if (GameInfoManager.BadgeRewardToday)
        {
            //튜토리얼
            LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_FRIST_BADGE_REWARD);
        }
    }

    /// <summary>
    /// 데이터 세팅
    /// </summary>
    private void SetData()
    {
        // 사진
        thumb.SetImageURL(GameInfoManager.GetAccount().imageUrl);

        // 이름
        nameText.text = StringUtil.Cutting(GameInfoManager.GetAccount().name, 10);

        // 레벨
        int level = (int)GameInfoManager.GetAccount().level;
        // A level equal to the length of the level list counts as max level and shows the max
        // label instead of exp progress.
        levelText.text = string.Format("Lv.{0}", level);
        if (GameInfoManager.GetUserLevelList().Count == level)
        {
            levelValueText.text = string.Format("({0})", LRLocalize.GetText(LRLanguage.TextType.WORD_MAX_LEVEL));
        }
        else
        {
            // Level 1 starts from 0 exp, and higher levels start from the list entry at level-1.
            // The next threshold is the entry at index level, so the level must be at least 1 and
            // below the list count. For example, level 3 with list[2].exp 300, list[3].exp 600 and
            // account exp 450 gives current 150 and max 300, shown as "(150/300)".
            int curLevelExp = level == 1 ? 0 : GameInfoManager.GetUserLevelList()[level - 1].exp;
            int myExp = (int)GameInfoManager.GetAccount().exp;
            int nextLevelExp = GameInfoManager.GetUserLevelList()[level].exp;

            int current = myExp - curLevelExp;
            int max = nextLevelExp - curLevelExp;
            // The n0 format adds group separators and drops decimals.
            levelValueText.text = string.Format("({0:n0}/{1:n0})", current, max);
        }

        // 배지
        badgeImage.sprite = MUBadgeSpriteManger.GetSprite(GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).id);
        // Resizes the image to the new sprite's pixel size, because badge sprites differ in size.
        badgeImage.SetNativeSize();

        //배지보상 표시
        badgeRewardMark.SetActive(GameInfoManager.BadgeRewardToday);

        // 트로피
        trophyValueText.text = string.Format("x{0:n0}", GameInfoManager.GetAccount().trophy);

        // 베스트 테마
        themeThumbImage.sprite = GetThemeThumb(GameInfoManager.GetAccount().bestTheme);
        themeThumbImage.SetNativeSize();

        // 베스트 스코어
        highScoreValueText.text = GameInfoManager.GetAccount().bestScore.ToString("n0");

        // 베스트 거리
        distanceValueText.text = string.Format("{0:n0}m", GameInfoManager.GetAccount().bestDistance);

        // 베스트 체리
        cherryValueText.text = GameInfoManager.GetAccount().bestCherry.ToString("n0");

        // 베스트 캐릭
        for (int i = 0; i < GameInfoManager.GetAccount().bestChaIds.Count; i++)
        {
            // One slot per best character id, so useCharacterThumbImages needs at least as many
            // entries as bestChaIds. Slots past the id count keep whatever they showed before. A
            // null sprite hides its slot.
            Sprite sprite = MUCharacterSpriteManager.GetMaskedSprite(GameInfoManager.GetAccount().bestChaIds[i]);
            useCharacterThumbImages[i].enabled = sprite != null;
            useCharacterThumbImages[i].sprite = sprite;
            useCharacterThumbImages[i].SetNativeSize();
        }

        // 기프트 포인트
        SetGiftPointData();
    }

    /// <summary>
    /// 기프트 포인트 데이터 세팅
    /// </summary>
    private void SetGiftPointData()
    {
        // 표시여부
        giftPointMark.SetActive((int)GameInfoManager.GetAccount().giftPoint >= 100);

        // 게이지
        int giftPoint = (int)GameInfoManager.GetAccount().giftPoint % 100;
        // The mark shows once at least one full box (100 points) exists, and the gauge and text
        // show only the remainder. For example, 257 points turns the mark on, and 257 % 100 = 57
        // gives a fill of 0.57 and the text "57".
        gauge.fillAmount = giftPoint / MAX_POINT_COUNT;

        // 현재 포인트
        currentValueText.text = giftPoint.ToString();
    }

    /// <summary>
    /// 기프트 포인트 데이터 갱신
    /// </summary>
    /// <param name="type"></param>
    /// <param name="pars"></param>
    private void UpdateGiftPointData(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Ignores the event type and parameters and simply redraws the gift-point views from the
        // account.
        SetGiftPointData();
    }

    /// <summary>
    /// 테마 썸네일 얻기
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private Sprite GetThemeThumb(int id)
    {
        // Maps the best theme id to a fixed index in themeThumbSprites: GARDEN 0, SPACE 1, WEST 2,
        // FOREST 3. The serialized array must be in that order. Any other id returns null, which
        // leaves the theme image with no sprite.
        switch ((LRThemeNo)id)
        {
            case LRThemeNo.GARDEN:
                return themeThumbSprites[0];
            case LRThemeNo.SPACE:
                return themeThumbSprites[1];
            case LRThemeNo.WEST:
                return themeThumbSprites[2];
            case LRThemeNo.FOREST:
                return themeThumbSprites[3];
            default:
                return null;
        }
    }
}
