/*
 * Holds the ruby shop's slots and chooses one sale mode for all of them. An unfinished
 * first-cash-purchase action event gives LIMITED; otherwise a ruby sale game event inside its time
 * window gives SALE; otherwise the mode is NONE. InitData runs on enable and whenever the
 * UpdateActionEvents UI event fires. It pushes the mode to each item, collects their billing ids
 * and asks LineManager for store product info to hand back to each item. While a sale event is
 * held, Update refreshes the countdown text once per whole second and rebuilds everything when the
 * event ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUCommonShopRubyContent : MonoBehaviour
{

    [SerializeField]
    private MUCommonShopPopItem[] items;

    [SerializeField]
    private GameObject saleTextObject;

    [SerializeField]
    private Text saleText;

    List<string> billingIds;
    private LRActionEvent actionEvent;
    private LRGameEvent gameEvent;
    /// <summary>
    /// Whole seconds since level load at the last refresh. Comparing the cast values limits
    /// UpdateEventData to once per second; 4.2 and 4.9 both give 4.
    /// </summary>
    private int lastSecond;

    private void Start()
    {
        // Registered in Start and removed in OnDestroy, so event updates still reach this object
        // while it is disabled.
        UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents);
    }

    private void Update()
    {
        if (gameEvent != null && (int)Time.timeSinceLevelLoad != lastSecond)
        {
            UpdateEventData();
            lastSecond = (int)Time.timeSinceLevelLoad;
        }
    }

    private void OnDestroy()
    {
        UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateActionEvents, UpdateActionEvents);
    }

    private void OnEnable()
    {
        actionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.PURCHASE_FIRST_RUBY_BY_CASH);
        gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.RUBY_SALE);
        InitData();
    }

    public void OnClickEbizRules()
    {
        LineManager.ShowLineBoardWithTermId(LGBoardWithTermIds.LGAPP_ebiz_rules);
    }

    public void OnClickPaymentAct()
    {
        LineManager.ShowLineBoardWithTermId(LGBoardWithTermIds.LGRUSH_PaymentAct);
    }

    private void UpdateActionEvents(UIEventManager.EVENTTYPE type, params EventParam[] pars)
    {
        actionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.PURCHASE_FIRST_RUBY_BY_CASH);
        gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.RUBY_SALE);
        InitData();
    }

    private void InitData()
    {
        var saleType = MUShopSaleType.NONE;
        // LIMITED takes precedence over SALE when both events apply.
        if (actionEvent != null && !actionEvent.completeYn)
        {
            saleType = MUShopSaleType.LIMITED;
            saleTextObject.SetActive(true);
            saleText.text = LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_RUBY_LIMITED);
        }
        else if (gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
        {
            saleType = MUShopSaleType.SALE;
            saleTextObject.SetActive(true);
            UpdateEventData();
        }
        else
        {
            saleTextObject.SetActive(false);
        }

        // A fresh list on each call keeps ids from earlier calls from piling up.
        billingIds = new List<string>();
        
        foreach (var item in items)
        {
            // Order matters: SetEventInfo sets the item's shopInfo, which GetBillingId reads, and
            // InitForLineProduct clears earlier store data.
            item.SetEventInfo(saleType);
            item.InitForLineProduct();
            billingIds.Add(item.GetBillingId());

            CommonDebugLog.Log("BillingId "+ item.GetBillingId());
            
        }

        LineManager.GetRubyProductInfo(billingIds, (infos) =>
        {
            // With no store data, the items keep the cached or server prices set by
            // InitForLineProduct.
            if (infos == null)
            {
                CommonDebugLog.LogError("Cannot get ProductInfo from line");
                return;
                
            }

            foreach (var item in items)
            {
                 // An item with no matching productId gets null, which clears its price label.
                 item.SetLineProductInfo(infos.Find(i => i.productId.Equals(item.GetBillingId())));
            }
           

        });

    }

    private void UpdateEventData()
    {
        // The LIMITED text has no countdown, so it is only reset here.
        if (actionEvent != null && !actionEvent.completeYn)
        {
            saleText.text = LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_RUBY_LIMITED);
        }
        else if (gameEvent != null)
        {
            if (GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
            {
                saleText.text = string.Format("{0} {1}", LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_RUBY_BONUS), StringUtil.GetLeftTimeText(gameEvent.pEnd));
            }
            else
            {
                // gameEvent is cleared before InitData so that Update stops ticking and the slots
                // are redrawn without the sale.
                gameEvent = null;
                InitData();
            }
        }
    }
}
