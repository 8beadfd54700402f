/*
 * Manages the coin shop page's sale banner. On enable it looks up the coin sale event; if the
 * event is inside its time window, it marks every item as on sale and shows the banner. Update
 * rechecks once per level-time second, and when the window closes it drops the event, hides the
 * banner and resets the items to no sale.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonShopCoinContent : MonoBehaviour
{
    [SerializeField]
    private MUCommonShopPopItem[] items;

    [SerializeField]
    private GameObject saleTextObject;

    [SerializeField]
    private Text saleText;

    private LRGameEvent gameEvent;

    /// <summary>
    /// Whole second of Time.timeSinceLevelLoad at the last check, so CheckEvent runs at most once
    /// per second change.
    /// </summary>
    private int lastSecond;

    //----------------------------------------------------------------
    // Unity Monobehaviour
    //----------------------------------------------------------------
	private void OnEnable()
    {
        InitData();
	}

    private void Update()
    {
        if ((int)Time.timeSinceLevelLoad != lastSecond)
        {
            lastSecond = (int)Time.timeSinceLevelLoad;
            CheckEvent();
        }
    }

    //----------------------------------------------------------------
    // Private methods
    //----------------------------------------------------------------
    private void InitData()
    {
        MUShopSaleType shopSaleType = MUShopSaleType.NONE;
        gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.COIN_SALE);
        if (gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
        {
            shopSaleType = MUShopSaleType.SALE;
            saleTextObject.SetActive(true);
        }
        else
        {
            saleTextObject.SetActive(false);
        }

        // Runs before the items are updated so the countdown text is filled at once instead of on
        // the next second tick.
        CheckEvent();

        foreach (MUCommonShopPopItem item in items)
        {
            item.SetEventInfo(shopSaleType);
        }
    }

    private void CheckEvent()
    {
        // Once the event has ended and been cleared, no further checks run until the page is
        // enabled again.
        if (gameEvent == null)
            return;

        if (GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
        {
            saleText.text = string.Format("{0} {1}",
                LRLocalize.GetText(LRLanguage.TextType.SHOP_MSG_EVENT_COIN_BONUS),
                StringUtil.GetLeftTimeText(gameEvent.pEnd));
        }
        else
        {
            gameEvent = null;
            saleTextObject.SetActive(false);
            foreach (MUCommonShopPopItem item in items)
            {
                item.SetEventInfo(MUShopSaleType.NONE);
            }
        }
    }
}
