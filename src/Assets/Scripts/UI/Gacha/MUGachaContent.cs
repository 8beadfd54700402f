/*
 * Shows the three gacha options (normal, premium, material) with their cost and opens the right
 * popup when one is tapped. UpdateData chooses, for each kind, between a price layout and a ticket
 * layout from the account's ticket counts. It also fills in prices and counts, sets the
 * new-character mark and runs CheckEvent. Start plays the touch guide chosen by the static
 * MUGachaUI.gachaGuideType, and Update re-runs CheckEvent about once per second so event markers
 * track the clock. Each click handler first clears a matching guide, then checks tickets and
 * currency before showing a confirm, shop or info popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUGachaContent : MonoBehaviour
{
    [SerializeField] private GameObject normalGachaPriceLayout;
    [SerializeField] private GameObject normalGachaTicketLayout;
    [SerializeField] private Text normalGachaPriceText;
    [SerializeField] private Text normalGachaPriceTicketText;

    [SerializeField] private GameObject premiumGachaPriceLayout;
    [SerializeField] private GameObject premiumGachaTicketLayout;
    [SerializeField] private Text premiumGachaPriceText;
    [SerializeField] private Text premiumGachaPriceTicketText;

    [SerializeField] private GameObject materialGachaPriceLayout;
    [SerializeField] private GameObject materialGachaTicketLayout;
    [SerializeField] private Text materialGachaPriceText;
    [SerializeField] private Text materialGachaPriceTicketText;

    [SerializeField] private GameObject newMark;

    [SerializeField] private MUTouchGuide normalGuide;
    [SerializeField] private MUTouchGuide premiumGuide;
    [SerializeField] private MUTouchGuide materialGuide;

    [SerializeField] private GameObject normalGachaEventObj;
    [SerializeField] private GameObject premiumGachaEventObj;
    [SerializeField] private GameObject materialGachaEventObj;

    /// <summary>
    /// Calls UpdateData before playing any guide, so labels are filled in first. Only a guide type
    /// of NORMAL, PREMIUM or MATERIAL plays a guide; NONE or any other value plays none.
    /// </summary>
    void Start()
    {
        this.UpdateData();

        if (MUGachaUI.gachaGuideType == MUGachaGuideType.NORMAL)
        {
            this.normalGuide.Play();
        }
        else if (MUGachaUI.gachaGuideType == MUGachaGuideType.PREMIUM)
        {
            this.premiumGuide.Play();
        }
        else if (MUGachaUI.gachaGuideType == MUGachaGuideType.MATERIAL)
        {
            this.materialGuide.Play();
        }
    }

    /// <summary>
    /// Holds the whole second of Time.timeSinceLevelLoad at which CheckEvent last ran. Update
    /// compares the truncated time against it, so a change from 3.9 to 4.0 triggers a check, while
    /// frames within the same second do not.
    /// </summary>
    int lastSecond = 0;
    void Update()
    {
        if ((int)Time.timeSinceLevelLoad != lastSecond)
        {
            this.CheckEvent();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    /// <summary>
    /// For each kind, exactly one layout is active: a ticket count above zero shows the ticket
    /// layout, and zero or less shows the price layout. For example, normalGacha 0 shows the coin
    /// price and normalGacha 2 shows the ticket layout reading 2. MUGachaMaterialPop calls this
    /// after a draw so the counts stay current.
    /// </summary>
    public void UpdateData()
    {
        this.normalGachaPriceLayout.SetActive(GameInfoManager.GetAccount().normalGacha <= 0);
        this.normalGachaTicketLayout.SetActive(GameInfoManager.GetAccount().normalGacha > 0);

        this.premiumGachaPriceLayout.SetActive(GameInfoManager.GetAccount().premiumGacha <= 0);
        this.premiumGachaTicketLayout.SetActive(GameInfoManager.GetAccount().premiumGacha > 0);

        this.materialGachaPriceLayout.SetActive(GameInfoManager.GetAccount().materialGacha <= 0);
        this.materialGachaTicketLayout.SetActive(GameInfoManager.GetAccount().materialGacha > 0);

        // The n0 format adds the current culture's group separator and drops decimals, so a price
        // of 1500 shows as 1,500 under an English culture.
        this.normalGachaPriceText.text = GameInfoManager.NormalCharacterGachaPrice.ToString("n0");
        this.normalGachaPriceTicketText.text = GameInfoManager.GetAccount().normalGacha.ToString("n0");

        this.premiumGachaPriceText.text = GameInfoManager.PremiumCharacterGachaPrice.ToString("n0");
        this.premiumGachaPriceTicketText.text = GameInfoManager.GetAccount().premiumGacha.ToString("n0");

        this.materialGachaPriceText.text = GameInfoManager.MaterialGachaPrice.ToString("n0");
        this.materialGachaPriceTicketText.text = GameInfoManager.GetAccount().materialGacha.ToString("n0");

        this.newMark.SetActive(GameInfoManager.HasNewCharacter());

        this.CheckEvent();
    }

    /// <summary>
    /// Checks three cases in order. If CanChaCoinGacha is false, an info popup with only a confirm
    /// delegate appears. If there are no tickets and too few coins, the coin shop is offered.
    /// Otherwise a confirm popup opens MUGachaCharacterPop for GachaType.NORMAL. Tickets take
    /// priority: with normalGacha above zero the coin balance is never compared.
    /// </summary>
    public void OnClickNormalGacha()
    {
        // Tapping the button the guide points at stops the guide. Setting the shared type to NONE
        // keeps Start from replaying it when this content starts again.
        if (MUGachaUI.gachaGuideType == MUGachaGuideType.NORMAL)
        {
            this.normalGuide.Stop();
            MUGachaUI.gachaGuideType = MUGachaGuideType.NONE;
        }

        if (!GameInfoManager.CanChaCoinGacha())
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.NO_MORE_CHARACTER),
                delegate() {},
                null);
        }
        else if (GameInfoManager.GetAccount().normalGacha <= 0 &&
            GameInfoManager.GetAccount().coin < GameInfoManager.NormalCharacterGachaPrice)
        {
            // Confirm opens the shop on the coin tab; cancel does nothing.
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY),
                delegate() { MUCommonShopPop.ShowShop(MUShopTabType.COIN, 40.0f, false); },
                delegate() { });
        }
        else
        {
            string message = string.Empty;
            // A ticket draw gets a plain prompt. A coin draw formats the price into the message's
            // {0}, e.g. a price of 300 becomes 300.
            if (GameInfoManager.GetAccount().normalGacha > 0)
            {
                message = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_NORMAL_GACHA);
            }
            else
            {
                message = string.Format(
                    LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_NORMAL_GACHA_BY_COIN),
                    GameInfoManager.NormalCharacterGachaPrice.ToString("n0"));
            }
            MUCommonPopup.ShowPop(
                message,
                delegate() { MUGachaCharacterPop.ShowPop(GachaType.NORMAL, null); },
                delegate() { });
        }
    }

    /// <summary>
    /// Follows the same flow as OnClickNormalGacha, with three differences: availability comes from
    /// CanChaRubyGacha, the ruby balance is compared with the premium price, and the shop opens on
    /// the ruby tab.
    /// </summary>
    public void OnClickPremiumGacha()
    {
        if (MUGachaUI.gachaGuideType == MUGachaGuideType.PREMIUM)
        {
            this.premiumGuide.Stop();
            MUGachaUI.gachaGuideType = MUGachaGuideType.NONE;
        }

        if (!GameInfoManager.CanChaRubyGacha())
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.NO_MORE_CHARACTER),
                delegate () { },
                null);
        }
        else if (GameInfoManager.GetAccount().premiumGacha <= 0 &&
            GameInfoManager.GetAccount().ruby < GameInfoManager.PremiumCharacterGachaPrice)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                delegate() { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40.0f, false); },
                delegate() { });
        }
        else
        {
            string message = string.Empty;
            if (GameInfoManager.GetAccount().premiumGacha > 0)
            {
                message = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_PREMIUM_GACHA);
            }
            else
            {
                message = string.Format(
                    LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_PREMIUM_GACHA_BY_RUBY),
                    GameInfoManager.PremiumCharacterGachaPrice.ToString("n0"));
            }
            MUCommonPopup.ShowPop(
                message,
                delegate() { MUGachaCharacterPop.ShowPop(GachaType.PREMIUM, null); },
                delegate() {} );
        }
    }

    /// <summary>
    /// Unlike the character handlers, this has no availability check; only material tickets and
    /// ruby against MaterialGachaPrice are tested. Confirming opens MUGachaMaterialPop, which
    /// performs the draw itself.
    /// </summary>
    public void OnClickMaterialGacha()
    {
        if (MUGachaUI.gachaGuideType == MUGachaGuideType.MATERIAL)
        {
            this.materialGuide.Stop();
            MUGachaUI.gachaGuideType = MUGachaGuideType.NONE;
        }

        if (GameInfoManager.GetAccount().materialGacha <= 0 &&
            GameInfoManager.GetAccount().ruby < GameInfoManager.MaterialGachaPrice)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40.0f, false); },
                delegate () { });
        }
        else
        {
            string message = string.Empty;
            if (GameInfoManager.GetAccount().materialGacha > 0)
            {
                message = LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_MATERIAL_GACHA);
            }
            else
            {
                message = string.Format(
                    LRLocalize.GetText(LRLanguage.TextType.GA_MSG_WANT_MATERIAL_GACHA_BY_RUBY),
                    GameInfoManager.MaterialGachaPrice.ToString("n0"));
            }

            MUCommonPopup.ShowPop(
                message,
                delegate() { MUGachaMaterialPop.ShowPop(); },
                delegate() { });
        }
    }

    /// <summary>
    /// A marker is shown only when GetGachaEvent returns an event for that type and OnTime accepts
    /// its pStart and pEnd; a null event hides it. Because Update repeats this check, a marker can
    /// appear or disappear while the screen stays open.
    /// </summary>
    void CheckEvent()
    {
        LRGachaEvent normalGacha = GameInfoManager.GetGachaEvent(GachaType.NORMAL);
        if (normalGacha == null)
        {
            this.normalGachaEventObj.SetActive(false);
        }
        else
        {
            this.normalGachaEventObj.SetActive(GameInfoManager.OnTime(normalGacha.pStart, normalGacha.pEnd));
        }

        LRGachaEvent premiumGacha = GameInfoManager.GetGachaEvent(GachaType.PREMIUM);
        if (premiumGacha == null)
        {
            this.premiumGachaEventObj.SetActive(false);
        }
        else
        {
            this.premiumGachaEventObj.SetActive(GameInfoManager.OnTime(premiumGacha.pStart, premiumGacha.pEnd));
        }

        LRGachaEvent materialGacha = GameInfoManager.GetGachaEvent(GachaType.MATERIAL);
        if (materialGacha == null)
        {
            this.materialGachaEventObj.SetActive(false);
        }
        else
        {
            this.materialGachaEventObj.SetActive(GameInfoManager.OnTime(materialGacha.pStart, materialGacha.pEnd));
        }
    }
}
