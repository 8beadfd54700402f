/*
 * Drives one shop slot. It picks which product type to show from the sale mode, looks up that
 * type's LRShopInfo and fills the labels. On click, RUBY slots run a paid purchase chain through
 * LineManager and LRServerAPI, and other slots are bought with ruby through the server. A
 * container calls SetEventInfo first, then InitForLineProduct, and later SetLineProductInfo with
 * store data. shopInfo and itemType, set by InitData, are what OnClick, GetBillingId and both
 * purchase paths read. The store's display price is cached in MUPreference under the item type
 * name, so InitData can show it before fresh store data arrives.
 */
using UnityEngine;
using System;
using System.Text;
using UnityEngine.UI;

public class MUCommonShopPopItem : MonoBehaviour
{

    /// <summary>
    /// RUBY slots are bought with real money through ProcessPurchase, and COIN slots show the raw
    /// server price. Slots of any other category are bought with ruby through RequestBuy.
    /// </summary>
    [SerializeField]
    private MUShopProductCateogry productCategory;
    
    [SerializeField]
    private LRShopProductType normalProductType;

    /// <summary>
    /// InitData picks one of these three types by saleType. The chosen type must match an
    /// LRShopInfo.type in the shop list, or the slot gets no data.
    /// </summary>
    [SerializeField]
    private LRShopProductType saleProductType;

    [SerializeField]
    private LRShopProductType limitedProductType;

    [SerializeField]
    private Image icon;

    /// <summary>
    /// Shown only in the SALE and LIMITED modes, to display the amount before the sale.
    /// </summary>
    [SerializeField]
    private GameObject oldAmountObject;

    [SerializeField]
    private Text oldAmount;

    [SerializeField]
    private Text amount;

    [SerializeField]
    private Text bonusText;

    [SerializeField]
    private Text price;

    [SerializeField]
    private Image bonusEventSignImage;

    /// <summary>
    /// Optional: InitData null-checks this image but not bonusEventSignImage.
    /// </summary>
    [SerializeField]
    private Image limitedEventSignImage;

    private MUShopSaleType saleType;
	/// <summary>
	/// Product type chosen by InitData. It is used for the shop lookup, as the MUPreference key and
	/// in both purchase requests.
	/// </summary>
	private LRShopProductType itemType;

	private LRShopInfo shopInfo;

    /// <summary>
    /// Store product data for this slot. It stays null until SetLineProductInfo gets a match, and
    /// ProcessPurchase does nothing while it is null.
    /// </summary>
    private LGProductInfo lineProductInfo;

    public void OnClick()
    {
        // With no matched shop entry the click is ignored, for example when no LRShopInfo has the
        // chosen type.
        if (shopInfo == null) return;
        if (productCategory == MUShopProductCateogry.RUBY)
        {
            ProcessPurchase();
            return;
        }

        // If a ruby-priced item costs more than the account's ruby, the player is offered the ruby
        // tab instead, and nothing is sent to the server.
        if (shopInfo.price > GameInfoManager.GetAccount().ruby)
        {
            MUCommonPopup.ShowPop(
                LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                () => MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f),
                () => {}
            );
        }
        else
        {
            // RequestBuy only runs if the player confirms, and the server still decides whether
            // the purchase succeeds.
            MUCommonPopup.ShowPop(
                GetBuyMessage(),
                shopInfo.reward,
                false,
                () => RequestBuy(),
                () => {}
            );
        }
    }

	/// <summary>
	/// Must run before GetBillingId or OnClick, since it is what sets itemType and shopInfo.
	/// </summary>
	public void SetEventInfo(MUShopSaleType saleType)
	{
		this.saleType = saleType;
		InitData();
	}

    public string GetBillingId()
    {
        // Throws if InitData found no matching shop entry, because shopInfo is then null.
        return shopInfo.billing;
    }

    /// <summary>
    /// Drops any earlier store data and redraws from the shop list, so the price falls back to the
    /// cached or server value.
    /// </summary>
    public void InitForLineProduct()
    {
        lineProductInfo = null;
        InitData();
    }

    public void SetLineProductInfo(LGProductInfo info)
    {
        // No store product matched this billing id, so the slot is reset and its price label
        // cleared after InitData has filled it.
        if (info == null)
        {
            InitForLineProduct();
            this.price.text = string.Empty;
        }
        else
        {
            lineProductInfo = info;
            this.price.text = lineProductInfo.displayPrice;
            // Caches the display price keyed by itemType.ToString(); InitData reads it back for
            // non-COIN slots the next time it draws.
            MUPreference.SetString(itemType.ToString(), lineProductInfo.displayPrice);
        }
    }

	private void InitData()
	{
		// Each sale mode picks its product type and which badges show. SALE shows the bonus sign,
		// LIMITED shows the limited sign, and both show the old amount.
		switch(saleType)
		{
			case MUShopSaleType.NONE:
				itemType = normalProductType;
			  	bonusEventSignImage.enabled = false;
				if (limitedEventSignImage != null)
				{
					limitedEventSignImage.enabled = false;
				}
                oldAmountObject.SetActive(false);
				break;
			case MUShopSaleType.SALE:
				itemType = saleProductType;
				bonusEventSignImage.enabled = true;
				if (limitedEventSignImage != null)
				{
					limitedEventSignImage.enabled = false;
				}
			    oldAmountObject.SetActive(true);
				break;
			case MUShopSaleType.LIMITED:
				itemType = limitedProductType;
			  	bonusEventSignImage.enabled = false;
				if (limitedEventSignImage != null)
				{
					limitedEventSignImage.enabled = true;
				}
                oldAmountObject.SetActive(true);
				break;
		}
		// Takes the first shop entry of the chosen type. When none matches, the labels keep their
		// previous text.
		shopInfo = GameInfoManager.GetShopInfoList().Find(info => info.type == itemType);
		if (shopInfo == null) return;


		// The n0 format adds group separators and drops decimals, so 12000 becomes 12,000 in an
		// English culture.
		oldAmount.text = shopInfo.oldAmount.ToString("n0");
		amount.text = shopInfo.reward.amount.ToString("n0");
		// The bonus label is the localized word followed by the bonus as colored rich text; a
		// bonus of 500 gives the word then a colored +500.
		bonusText.text = string.Format("{0} {1}", LRLocalize.GetText(LRLanguage.TextType.WORD_BONUS), UETool.ConvertToColorRichText("#f14c13", "+" + shopInfo.bonus.ToString("n0")));
        if (productCategory == MUShopProductCateogry.COIN)
        {
            price.text = shopInfo.price.ToString();


        }
        else
        {
            // Non-COIN slots prefer the store display price cached by SetLineProductInfo. With no
            // cache yet, the server price number is shown.
            var lineProductPrice = MUPreference.GetString(itemType.ToString());
            price.text = string.IsNullOrEmpty(lineProductPrice) ? shopInfo.price.ToString() : lineProductPrice;
        }
	}

	private void RequestBuy()
	{
		// The call is asynchronous. A result of 0 counts as success; any other result is shown as
		// the not-enough-ruby popup with the option to open the ruby tab.
		LRServerAPI.PurchaseByRuby(itemType, delegate(ResPurchaseByRubyBean resp) {
            if (resp.result == 0)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_giftbox_reward));
                MUCommonPopup.ShowPop(
                    LRLocalize.GetText(LRLanguage.TextType.SHOP_BUY_SUCCESS),
                    shopInfo.reward,
                    true
                );
            }
            else
            {
                MUCommonPopup.ShowPop(
                    LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY),
                    () => MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f),
                    () => {}
                );
            }
		});
	}

	private string GetBuyMessage()
	{
		// Reads the reward's itemId as an LRCurrencyType. Coin and heart messages get the price
		// formatted with n0, and any other id gives an empty message.
		switch((LRCurrencyType)shopInfo.reward.itemId)
		{
			case LRCurrencyType.GAME_COIN:
				return string.Format(LRLocalize.GetText(LRLanguage.TextType.SHOP_WANT_TO_BUY_COIN), shopInfo.price.ToString("n0"));
			case LRCurrencyType.RUBY:
				return LRLocalize.GetText(LRLanguage.TextType.SHOP_WANT_TO_BUY_RUBY);
			case LRCurrencyType.HEART:
				return string.Format(LRLocalize.GetText(LRLanguage.TextType.SHOP_WANT_TO_BUY_HEART), shopInfo.price.ToString("n0"));
			default:
				return string.Empty;
		}
	}

    private void ProcessPurchase()
    {
        // Needs store data from SetLineProductInfo; until it arrives a click does nothing.
        if (lineProductInfo == null) return;

        // Each failure branch below hides this progress indicator before its popup, and the
        // success path hides it after crediting.
        MUCommonLoading.ShowProgress();
        // The steps run strictly in order, each inside the previous callback: notice, order
        // reservation, verification, store purchase with the reserved orderId, then fetching the
        // new currency balances.
        LineManager.ShowLineNotics(isSuccessBool =>
        {
            if (isSuccessBool)
            {
                // The price is sent as text with two decimals and any ".00" removed, so 120
                // becomes "120" while 1.5 becomes "1.50".
                LRServerAPI.PurchaseReserve(itemType, lineProductInfo.currency, lineProductInfo.price.ToString("0.00").Replace(".00", string.Empty), LineManager.VerifyToken,
                    resp => {
                        if (resp == null)
                        {
                            MUCommonLoading.HideProgress();
                            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.ERROR_PURCHASE_RESERVE_FAIL), () => {
                                
                            }, null);
                        }
                        else
                        {
                            LineManager.PostVerify(verifyResult =>
                            {
                                if (verifyResult)
                                {   //verified
                                    // The orderId from the reservation response ties the store
                                    // purchase to the server's reserved order.
                                    LineManager.DoInAppPurchase(lineProductInfo, resp.orderId, purchaseResult =>
                                    {
                                        if (purchaseResult)
                                        {
                                            // The product id is read here and passed to
                                            // SetCurrency as the detail for the shop-purchase
                                            // reason.
                                            var productid = lineProductInfo.productId;
                                            LRServerAPI.PurchaseCurrency(lineProductInfo, currencyResult =>
                                            {
                                                // A null currency response credits nothing and shows
                                                // no popup, but the progress indicator is still
                                                // hidden below.
                                                if (currencyResult != null)
                                                {
                                                    var myCurrency = GameInfoManager.GetCurrency();
                                                    var lRReward = new LRReward();
                                                    lRReward.itemId = 110001;
                                                    lRReward.category = ItemCategory.CURRENCY;

                                                    // The reward shown is the total ruby gained, taken
                                                    // before the cached balances are overwritten; paid
                                                    // 100 to 200 and free 10 to 20 gives 110.
                                                    int paidDiff = currencyResult.paidRuby - myCurrency.pRuby;
                                                    int freeDiff = currencyResult.freeRuby - myCurrency.fRuby;
                                                    lRReward.amount = paidDiff + freeDiff;

                                                    // The cached currency takes the server's four
                                                    // balances and is stored with the shop-purchase
                                                    // reason.
                                                    myCurrency.pRuby = currencyResult.paidRuby;
                                                    myCurrency.fRuby = currencyResult.freeRuby;
                                                    myCurrency.pCoin = currencyResult.paidCoin;
                                                    myCurrency.fCoin = currencyResult.freeCoin;
                                                    GameInfoManager.SetCurrency(myCurrency, LRG_MONEY_MRSN.G_BUY_AT_SHOP, LRG_MONEY_MRSN.NONE, productid);


                                                    MUCommonPopup.ShowPop(
                                                    LRLocalize.GetText(LRLanguage.TextType.SHOP_BUY_SUCCESS),
                                                       lRReward,
                                                       true
                                                   );
                                                }
                                                MUCommonLoading.HideProgress();
                                             });
                                        }
                                        else
                                        {
                                            MUCommonLoading.HideProgress();
                                            MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.ERROR_PURCHASE_LINE_SDK_FAIL), () => {
                                               
                                            }, null);
                                        }
                                    });

                                }
                                else
                                {
                                    MUCommonLoading.HideProgress();
                                    // When verification fails, the popup's action restarts the
                                    // scene through LRSceneManager.Restart; the other failure
                                    // popups do nothing.
                                    MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.ERROR_VERIFY_FAIL), () => {
                                        LRSceneManager.Restart();
                                    }, null);
                                }

                            });

                        }
                    });
                
            }
            else
            {
                MUCommonLoading.HideProgress();
                MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.ERROR_PURCHASE_LAN_FAIL), () => {

                }, null);
            }

        });

        




    }
}
