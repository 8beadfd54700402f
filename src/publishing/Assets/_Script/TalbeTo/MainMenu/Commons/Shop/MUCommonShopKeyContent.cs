/*
 * Key shop page built like the heart page. It picks the sale or normal key-for-ruby product
 * depending on whether the key sale event is in its window, fills the price, amount and bonus
 * widgets, and refreshes a countdown once per level-time second. When the window ends, the event
 * is dropped and the page is rebuilt with the normal product. A purchase checks ruby on the
 * client, confirms, calls the server and on success shows the reward captured at confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonShopKeyContent : MonoBehaviour
{
    [SerializeField]
    private Text rubyPriceText;

    [SerializeField]
    private Text rubyAmountText;

    [SerializeField]
    private Text rubyOldAmountText;

    [SerializeField]
    private GameObject rubyOldAmountObject;

    [SerializeField]
    private Image rubyBonusImage;

    [SerializeField]
    private Text rubyBonusText;

    /// <summary>
    /// Set by InitData and sent by RequestBuyRuby, so a rebuild between confirmation and request
    /// changes which product is bought.
    /// </summary>
    private LRShopProductType rubyItemType;

    private LRShopInfo rubyShopInfo;

    [SerializeField]
    private GameObject saleTextObject;

    [SerializeField]
    private Text saleText;

    private LRGameEvent gameEvent;

    private int lastSecond;

    //----------------------------------------------------------------
    // Unity Monobehaviour
    //----------------------------------------------------------------
	private void OnEnable()
    {
        gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.KEY_SALE);
        InitData();
	}

    private void Update()
    {
        if (gameEvent != null && (int)Time.timeSinceLevelLoad != lastSecond)
        {
            UpdateEventData();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    public void OnClickBuyUsingRuby()
    {
        // When the price is higher than the ruby held, the popup offers the ruby tab at camera
        // depth 40 instead of buying.
        if (rubyShopInfo.price > GameInfoManager.GetAccount().ruby)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f); },
                delegate() { }
            );
        }
        else
        {
            string price = string.Format(
                LRLocalize.GetText(LRLanguage.TextType.SHOP_WANT_TO_BUY_KEY),
                rubyShopInfo.price.ToString("n0"));
            MUCommonPopup.ShowPop(price, rubyShopInfo.reward, false,
                delegate ()
                {
                    // The reward is taken from the product info when the player confirms and is
                    // shown if the server reports success.
                    RequestBuyRuby(rubyShopInfo.reward);
                },
                delegate ()
                {
                }
            );            
        }
    }  

    //----------------------------------------------------------------
    // Private methods
    //----------------------------------------------------------------
    private void InitData()
    {
        // A held event outside its window is treated as no bonus, which selects the normal
        // product.
        bool onBonus = (gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd));

        rubyItemType = (onBonus) ? LRShopProductType.KEY_RUBY_SALE : LRShopProductType.KEY_RUBY;
        rubyShopInfo = GameInfoManager.GetShopInfoByType(rubyItemType);
        rubyBonusImage.enabled = onBonus;
        rubyOldAmountObject.SetActive(onBonus);
        rubyOldAmountText.text = rubyShopInfo.oldAmount.ToString();
        rubyBonusText.gameObject.SetActive(onBonus);
        rubyBonusText.text = LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_KEY_BONUS_DOUBLE_MORE);
        rubyAmountText.text = rubyShopInfo.reward.amount.ToString();
        rubyPriceText.text = rubyShopInfo.price.ToString();

        saleTextObject.SetActive(onBonus);

        // If the event has expired, this clears it and calls InitData once more; the second pass
        // ends because gameEvent is then null.
        UpdateEventData();
    }

    private void RequestBuyRuby(LRReward reward)
    {
        LRServerAPI.PurchaseByRuby(rubyItemType,
        delegate(ResPurchaseByRubyBean resp)
        {
            // A result of 0 is success; any other result is shown as not enough ruby, with the
            // same offer to open the ruby tab.
            if (resp.result == 0)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_giftbox_reward));
                MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.SHOP_BUY_SUCCESS),
                    reward, true,
                    null,
                    null
                );
            }
            else
            {
                MUCommonPopup.ShowPop(
                    LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                    delegate () { MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f); },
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
                    LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_KEY_BONUS),
                    StringUtil.GetLeftTimeText(gameEvent.pEnd));
            }
            else
            {
                // Clearing first makes the rebuild choose KEY_RUBY and stops the Update refresh.
                gameEvent = null;
                InitData();
            }
        }
    }
}
