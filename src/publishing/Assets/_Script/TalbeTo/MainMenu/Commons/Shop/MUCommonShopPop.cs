/*
 * Shop popup with heart, coin, ruby and key tabs. ShowShop reuses a shop popup already in the
 * scene or creates one, setting its camera depth and putting the top bar one level above.
 * Show(type) refreshes button visibility and event badges, plays the show tween only when
 * currentType is NONE, and SetPage then turns on the matching tab and content. Badges refresh on
 * open, once per level-time second and whenever the UpdateActionEvents UI event fires. Hide
 * restores the top bar's depth and setting button and resets currentType, so the next Show
 * animates again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonShopPop : UEPopup
{
    [SerializeField]
    private MUTabButton heartTab;

    [SerializeField]
    private MUTabButton coinTab;

    [SerializeField]
    private MUTabButton rubyTab;

    [SerializeField]
    private MUTabButton keyTab;

    [SerializeField]
    private GameObject heartContent;

    [SerializeField]
    private GameObject coinContent;

    [SerializeField]
    private GameObject rubyContent;

    [SerializeField]
    private GameObject keyContent;

    [SerializeField]
    private GameObject heartEvent;

    [SerializeField]
    private GameObject keyEvent;

    [SerializeField]
    private GameObject coinEvent;

    [SerializeField]
    private GameObject rubyEvent;

    [SerializeField]
    private GameObject rubyLimitedEvent;

    [SerializeField]
    private GameObject commerceButton;

    [SerializeField]
    private GameObject paymentButton;

    /// <summary>
    /// NONE means the popup is closed. Show and the tab handlers compare against this value to skip
    /// the page already shown.
    /// </summary>
    private MUShopTabType currentType;

    private int lastSecond;

    public static void ShowShop(MUShopTabType type, float cameraDepth = 40f, bool hideSetting = false)
    {
        // If a shop popup already exists, cameraDepth and hideSetting are ignored and only the tab
        // changes.
        MUCommonShopPop pop = FindObjectOfType<MUCommonShopPop>();
        if (pop == null)
        {
            pop = LRUIManager.GetInstantiateComponent<MUCommonShopPop>(UIComponents.MENU_CM_SHOP_POP);
            pop.SetCameraDepth(cameraDepth);
            MUTopState.SetCameraDepth(cameraDepth + 1f);
            if (hideSetting)
                MUTopState.HideSettingButton();
        }
        pop.Show(type);
    }

    //----------------------------------------------------------------
    // Unity Monobehaviour
    //----------------------------------------------------------------
	void Start ()
    {
        // Paired with the unregister in OnDestroy, so the listener lives exactly as long as this
        // popup.
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents);
	}

    private void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents);
    }

    protected override void Update()
    {
        base.Update();

        if ((int)Time.timeSinceLevelLoad != lastSecond)
        {
            CheckEvent();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    //----------------------------------------------------------------
    // Public methods
    //----------------------------------------------------------------
    public void OnClickClose()
    {
        Hide();
    }

    public void Show(MUShopTabType type)
    {
        // Requesting the tab already shown does nothing, not even a data refresh.
        if (currentType == type)
            return;

        InitData();

        if (currentType == MUShopTabType.NONE)
        {
            // Resets the body to transparent and zero scale so the show tween starts from nothing.
            popBody.GetComponent<CanvasGroup>().alpha = 0f;
            popBody.localScale = Vector3.zero;
            Show(DEFAULT_TWEEN_DURATION, true);
        }
        SetPage(type);
    }

    public void Hide()
    {
        Hide(DEFAULT_TWEEN_DURATION, true);
        MUTopState.ResetCameraDepth();
        MUTopState.ShowSettingButton();

        // Without this reset, a later Show would skip the tween because currentType would still
        // hold the last tab.
        currentType = MUShopTabType.NONE;
    }

    public void OnClickHeart()
    {
        if (currentType == MUShopTabType.HEART)
            return;

        LRCooltime coolTime = GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_HEART);
        
        // 쿨타임이냐~로 하면 안됨
        if (coolTime.date > 0)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_ALREADY_USING), 1.5f);
            return;
        }

        SetPage(MUShopTabType.HEART);
    }

    public void OnClickCoin()
    {
        if (currentType == MUShopTabType.COIN)
            return;

        SetPage(MUShopTabType.COIN);
    }

    public void OnClickRuby()
    {
        if (currentType == MUShopTabType.RUBY)
            return;

        SetPage(MUShopTabType.RUBY);
    }

    public void OnClickKey()
    {
        if (currentType == MUShopTabType.KEY)
            return;

        LRCooltime coolTime = GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY);
        
        // 쿨타임이냐~로 하면 안됨
        if (coolTime.date > 0)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_ALREADY_USING), 1.5f);
            return;
        }

        SetPage(MUShopTabType.KEY);
    }

    //----------------------------------------------------------------
    // Private methods
    //----------------------------------------------------------------
    private void InitData()
    {
        // The commerce and payment buttons appear only when the preferred language is Japanese.
        if (MUPreference.GetLanguage() == LRLanguageCode.JA)
        {
            commerceButton.SetActive(true);
            paymentButton.SetActive(true);
        }
        else
        {
            commerceButton.SetActive(false);
            paymentButton.SetActive(false);
        }

        CheckEvent();
    }

    private void UpdateActionEvents(UIEventManager.EVENTTYPE type,
        params EventParam[] pars)
    {
        CheckEvent();
    }

    private void CheckEvent()
    {
        // The heart and key sale badges are exclusive: the key badge can show only when the loaded
        // scene index is 6, and the heart badge only in other scenes.
        bool isKeyGame = (Application.loadedLevel == 6);
        heartEvent.SetActive(!isKeyGame && GameInfoManager.IsGameEventOn(GameEventCategory.HEART_SALE));
        keyEvent.SetActive(isKeyGame && GameInfoManager.IsGameEventOn(GameEventCategory.KEY_SALE));
        coinEvent.SetActive(GameInfoManager.IsGameEventOn(GameEventCategory.COIN_SALE));

        LRActionEvent actionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.PURCHASE_FIRST_RUBY_BY_CASH);
        // While the first-ruby-by-cash action event exists and is not complete, its limited badge
        // replaces the normal ruby sale badge.
        if (actionEvent != null && !actionEvent.completeYn)
        {
            rubyLimitedEvent.SetActive(true);
            rubyEvent.SetActive(false);
        }
        else
        {
            rubyLimitedEvent.SetActive(false);
            rubyEvent.SetActive(GameInfoManager.IsGameEventOn(GameEventCategory.RUBY_SALE));
        }
    }

    private void SetPage(MUShopTabType type)
    {
        // Stored before toggling so the on/off checks below and later duplicate checks see the new
        // tab.
        currentType = type;

        bool isKeyGame = (Application.loadedLevel == 6);

        coinContent.SetActive(currentType == MUShopTabType.COIN);
        coinTab.OnOff(currentType == MUShopTabType.COIN);

        rubyContent.SetActive(currentType == MUShopTabType.RUBY);
        rubyTab.OnOff(currentType == MUShopTabType.RUBY);

        // In scene index 6 the key tab is shown and the heart tab and content are hidden;
        // elsewhere it is the reverse. A requested type whose tab is hidden in the current scene
        // leaves no content active.
        if (isKeyGame)
        {
            keyContent.SetActive(currentType == MUShopTabType.KEY);
            keyTab.gameObject.SetActive(true);
            keyTab.OnOff(currentType == MUShopTabType.KEY);

            heartContent.SetActive(false);
            heartTab.gameObject.SetActive(false);
        }
        else
        {
            keyContent.SetActive(false);
            keyTab.gameObject.SetActive(false);

            heartContent.SetActive(currentType == MUShopTabType.HEART);
            heartTab.gameObject.SetActive(true);
            heartTab.OnOff(currentType == MUShopTabType.HEART);
        }
    }
}
