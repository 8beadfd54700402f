/*
 * Heart shop page that sells hearts for ruby. On enable it reads the heart sale event, and
 * InitData picks the sale or normal heart product, fills the price, amount and bonus widgets and
 * sets the countdown. While an event is held, Update refreshes the countdown once per level-time
 * second; when the window ends, the event is cleared and InitData rebuilds the page with the
 * normal product. A purchase checks ruby on the client, asks for confirmation, calls the server
 * and then shows either the reward or an offer to open the ruby tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonShopHeartContent : MonoBehaviour
{
    [SerializeField]
    private Text priceText;

    [SerializeField]
    private Text amountText;

    [SerializeField]
    private Text oldAmountText;

    [SerializeField]
    private GameObject oldAmountObject;

    [SerializeField]
    private Image bonusImage;

    [SerializeField]
    private Text bonusText;

    [SerializeField]
    private GameObject saleTextObject;

    [SerializeField]
    private Text saleText;

    /// <summary>
    /// Product type chosen by InitData. RequestBuy sends this value, so it must stay in step with
    /// shopInfo.
    /// </summary>
    private LRShopProductType itemType;

    private LRShopInfo shopInfo;

    private LRGameEvent gameEvent;

    private int lastSecond;

    //----------------------------------------------------------------
    // Unity Monobehaviour
    //----------------------------------------------------------------
	private void OnEnable()
    {
        gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.HEART_SALE);
        InitData();
	}

    private void Update()
    {
        // The once-per-second refresh stops once gameEvent is cleared.
        if (gameEvent != null && (int)Time.timeSinceLevelLoad != lastSecond)
        {
            UpdateEventData();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    public void OnClickBuy()
    {
        // When the price exceeds the ruby held, no request is sent; the popup offers to switch the
        // shop to its ruby tab.
        if (shopInfo.price > GameInfoManager.GetAccount().ruby)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false); },
                delegate() { }
            );
            return;
        }
        else
        {
            // The format n0 groups digits with no decimals, e.g. 1500 shows as 1,500 in an English
            // culture.
            string price = string.Format(
                LRLocalize.GetText(LRLanguage.TextType.SHOP_WANT_TO_BUY_HEART),
                shopInfo.price.ToString("n0"));
            MUCommonPopup.ShowPop(price, shopInfo.reward, false,
                delegate ()
                {
                    RequestBuy();
                },
                delegate ()
                {
                }
            );
        }
    }

    public void OnClickRequestHeart()
    {
        // The request popup is placed one camera depth above the open shop popup so it draws on
        // top.
        float cameraDepthMax = MonoBehaviour.FindObjectOfType<MUCommonShopPop>().GetCameraDepthMax();
        MUCommonHeartRequestPop.ShowPop(cameraDepthMax + 1);
    }

    public void OnClickInviteFriend()
    {
        float cameraDepthMax = MonoBehaviour.FindObjectOfType<MUCommonShopPop>().GetCameraDepthMax();
        MURankingPop.ShowPop(MURankingTabType.INVITE, cameraDepthMax + 1);
    }

    //----------------------------------------------------------------
    // Private methods
    //----------------------------------------------------------------
    private void InitData()
    {
        // A held event outside its start-to-end window counts as no bonus.
        bool onBonus = (gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd));
        itemType = (onBonus) ? LRShopProductType.HEART_BY_RUBY_SALE : LRShopProductType.HEART_BY_RUBY;
        shopInfo = GameInfoManager.GetShopInfoByType(itemType);

        bonusImage.enabled = onBonus;
        oldAmountObject.SetActive(onBonus);
        // The old amount is always filled in but is visible only while the bonus is on.
        oldAmountText.text = shopInfo.oldAmount.ToString();
        bonusText.gameObject.SetActive(onBonus);
        bonusText.text = LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_KEY_BONUS_DOUBLE_MORE);
        amountText.text = shopInfo.reward.amount.ToString();
        priceText.text = shopInfo.price.ToString();
        saleTextObject.SetActive(onBonus);

        // Fills the countdown at once. If the event has just expired, this calls InitData again
        // with gameEvent null, and that second pass stops because UpdateEventData then does
        // nothing.
        UpdateEventData();
    }

    private void RequestBuy()
    {
        LRServerAPI.PurchaseByRuby(itemType,
        delegate(ResPurchaseByRubyBean resp)
        {
            // A result of 0 means success. Any other result is reported as not enough ruby.
            if (resp.result == 0)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_giftbox_reward));
                MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.SHOP_BUY_SUCCESS),
                    shopInfo.reward, true,
                    null,
                    null
                );
            }
            else
            {
                MUCommonPopup.ShowPop(
                    LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                    delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false); },
                    delegate() { }
                );
            }
        });
    }

    private void UpdateEventData()
    {
        if (gameEvent != null)
        {
            if (GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
            {
                saleText.text = string.Format("{0} {1}",
                    LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_HEART_BONUS),
                    StringUtil.GetLeftTimeText(gameEvent.pEnd));
            }
            else
            {
                // The event is cleared before rebuilding so InitData selects the normal product
                // and the rebuild does not loop.
                gameEvent = null;
                InitData();
            }
        }
    }
}
