/*
 * Sells three ruby-priced unlimited-key products while the UNLIMITED_KEY game event exists.
 * SetData loads the three shop infos into infos and resets every slot to its buy button. Each
 * OnClickBuyItem handler compares the account ruby with its slot's price. When ruby is short it
 * offers the ruby shop; otherwise it asks for confirmation, calls PurchaseByRuby and, on reply,
 * calls SetPurchased with the slot index. After that, Update shows the remaining UNLIMITED_KEY
 * cool time in that slot's timer once per second. SetData has to have filled infos before any buy
 * click, since the handlers index it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSpecialKeyShopPop : UEPopup
{
    [SerializeField]
    private Text dateText;

    [SerializeField]
    private Text[] valueTexts;

    [SerializeField]
    private Text[] priceNormalTexts;

    [SerializeField]
    private Text[] priceDimedTexts;

    [SerializeField]
    private Text[] TimerTexts;

    [SerializeField]
    private GameObject[] buttonObjects;

    [SerializeField]
    private GameObject[] dimedObjects;

    [SerializeField]
    private GameObject[] timerObjects;

    // Members
    private LRGameEvent gameEvent;

    /// <summary>
    /// -1 means nothing was bought while this popup was open, and Update stays idle; SetPurchased
    /// sets it to 0, 1 or 2.
    /// </summary>
    private int purchasedIndex = -1;

    private LRShopInfo[] infos;

    /// <summary>
    /// Whole second of timeSinceLevelLoad at the last timer redraw, used to throttle Update.
    /// </summary>
    private int lastSecond;

    // Functions

    public static UEPopup ShowPop()
    {
        MUSpecialKeyShopPop popup;

        popup = LRUIManager.GetInstantiateComponent<MUSpecialKeyShopPop>(UIComponents.MENU_EVENT_SPECIAL_KEY_SHOP_POP);
        popup.Show();

        return popup;
    }

    protected override void OnCompleteHide(object[] onCompleteParms)
    {
        base.OnCompleteHide(onCompleteParms);
    }

    protected override void Update()
    {
        base.Update();

        // Redraws only when the integer second changes; going from 12.9 to 13.0 seconds triggers
        // one update, so the text changes once per second rather than every frame.
        if (this.purchasedIndex != -1 && (int)(Time.timeSinceLevelLoad) != this.lastSecond)
        {
            // The remaining time is derived from the date of the UNLIMITED_KEY cool time.
            var utcMilliSecond = GameInfoManager.GetCoolTime(LRCoolTimeItemType.UNLIMITED_KEY).date;
            

            TimerTexts[this.purchasedIndex].text = StringUtil.GetLeftTimeTextShort(utcMilliSecond);
            this.lastSecond = (int)(Time.timeSinceLevelLoad);
        }
    }

    public void OnClickClose()
    {
        Hide(DEFAULT_TWEEN_DURATION);
    }

    public void OnClickBuyItem1()
    {
        // If ruby is short, confirming opens the RUBY shop tab; the second callback is empty, so
        // cancelling just closes the prompt.
        if (GameInfoManager.GetAccount().ruby < this.infos[0].price)
        {
            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), () =>
            {
                MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false);
            }, ()=>
            {

            });
        }
        else
        {
			// The price is formatted with "n0", which adds group separators, e.g. 1500 becomes
			// "1,500" in an English culture.
			string message = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_KEY_BUY_MESSAGE), infos[0].price.ToString("n0"));

            MUCommonPopup.ShowPop(message, () =>
            {
                // The purchase is sent only after confirmation; the slot switches to its timer
                // only inside the server reply callback.
                LRServerAPI.PurchaseByRuby(LRShopProductType.KEY_UNLIMITED_BY_RUBY_1, (resp) =>
                {
                    SetPurchased(0);
                });
            },()=>
            {

            });

        }
    }

	/// <summary>
	/// Same flow as OnClickBuyItem1, but for slot 1 and KEY_UNLIMITED_BY_RUBY_2.
	/// </summary>
	public void OnClickBuyItem2()
	{
		if (GameInfoManager.GetAccount().ruby < this.infos[1].price)
		{
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), () =>
			{
                MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false);
			}, () =>
			{
				
			});
		}
		else
		{
			string message = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_KEY_BUY_MESSAGE), infos[1].price.ToString("n0"));

			MUCommonPopup.ShowPop(message, () =>
			{
				LRServerAPI.PurchaseByRuby(LRShopProductType.KEY_UNLIMITED_BY_RUBY_2, (resp) =>
				{
					SetPurchased(1);
				});
			},()=>
			{

			});
		}
	}

	/// <summary>
	/// Same flow for slot 2 and KEY_UNLIMITED_BY_RUBY_3.
	/// </summary>
	public void OnClickBuyItem3()
	{
		if (GameInfoManager.GetAccount().ruby < this.infos[2].price)
		{
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), () =>
			{
				MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false);
			}, () =>
			{
				
			});
		}
		else
		{
			string message = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_KEY_BUY_MESSAGE), infos[2].price.ToString("n0"));

			MUCommonPopup.ShowPop(message, () =>
			{
				LRServerAPI.PurchaseByRuby(LRShopProductType.KEY_UNLIMITED_BY_RUBY_3, (resp) =>
				{
					SetPurchased(2);
				});
			},()=>
			{

			});
        }
    }

    public void Show()
    {
        base.Show(DEFAULT_TWEEN_DURATION);

        SetData();
    }


    private void SetData()
    {
        this.gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.UNLIMITED_KEY);

        if (this.gameEvent != null)
        {
            string termText = LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME);

            this.dateText.text = string.Format("{0}{1}", termText, StringUtil.GetTermText(this.gameEvent.pStart, this.gameEvent.pEnd, false, true));

            // The three slots are fixed, so every serialized UI array must hold at least three
            // entries to match the loop below.
            infos = new LRShopInfo[3];

            infos[0] = GameInfoManager.GetShopInfoByType(LRShopProductType.KEY_UNLIMITED_BY_RUBY_1);
            infos[1] = GameInfoManager.GetShopInfoByType(LRShopProductType.KEY_UNLIMITED_BY_RUBY_2);
            infos[2] = GameInfoManager.GetShopInfoByType(LRShopProductType.KEY_UNLIMITED_BY_RUBY_3);

            for (int i = 0; i < 3; ++i)
            {
                // Shows the product bonus followed by the EV_SPECIAL_WORD_MIN text.
                this.valueTexts[i].text = string.Format("{0}{1}", infos[i].bonus, LRLocalize.GetText(LRLanguage.TextType.EV_SPECIAL_WORD_MIN));
                // The normal and dimmed labels get the same plain number, without the "n0"
                // grouping used in the confirm message.
                this.priceNormalTexts[i].text = string.Format("{0}", infos[i].price);
                this.priceDimedTexts[i].text = string.Format("{0}", infos[i].price);

                // Every slot is reset to its purchasable look; purchasedIndex is not touched here.
                this.buttonObjects[i].SetActive(true);
                this.dimedObjects[i].SetActive(false);
                this.timerObjects[i].SetActive(false);
            }
        }
    }

    private void SetPurchased(int index)
    {
        this.purchasedIndex = index;
        
        // After a purchase every button hides, the other slots are dimmed and only the bought slot
        // shows its timer; for index 1, slots 0 and 2 are dimmed.
        for (int i = 0; i < 3; ++i)
        {
            this.buttonObjects[i].SetActive(false);
            this.dimedObjects[i].SetActive(i != index);
            this.timerObjects[i].SetActive(i == index);
        }
    }
}
