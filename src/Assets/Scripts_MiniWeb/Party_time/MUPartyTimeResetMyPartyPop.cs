/*
 * Popup that confirms resetting the player's own party for rubies. It shows the normal price, or
 * during a running MY_PARTY_SALE event the sale price beside the normal one along with the time
 * left. Update calls UpdateEvent once per whole second of level time to refresh the countdown.
 * When the event window ends, the event is dropped and SetData switches back to normal pricing.
 * Okay checks rubies against priceValue, then either offers the ruby shop or calls the server and
 * hands the new party info to MUPartyTimePopMyParty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeResetMyPartyPop : UEPopup
{
	[SerializeField]
	private Text oldPriceText;

	[SerializeField]
	private Text priceText;

	[SerializeField]
	private Image saleSignImage;

	[SerializeField]
	private Text eventGuideText;

	private LRGameEvent gameEvent;

	private LRShopInfo normalShopInfo;

	private LRShopInfo saleShopInfo;

	private int priceValue;

	private int lastSecond;

	public static void ShowPop()
	{
		LRUIManager.GetInstantiateComponent<MUPartyTimeResetMyPartyPop>(UIComponents.MENU_PT_RESET_MYPARTY_POP).Show();
	}

	protected override void Update()
	{
		base.Update();
		// Comparing the truncated second means the work runs at most once per second; 12.3 s and
		// 12.9 s both give 12.
		if ((int)Time.timeSinceLevelLoad != this.lastSecond)
		{
			this.UpdateEvent();
			this.lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void OnClickOkay()
	{
		// Compares against the price chosen by the most recent SetData.
		if (GameInfoManager.GetAccount().ruby < this.priceValue)
		{
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.RUBY_IS_NOT_ENOUGH_WANT_BUY), delegate()
			{
				// Yes opens the ruby tab of the shop; the no callback does nothing.
				MUCommonShopPop.ShowShop(MUShopTabType.RUBY, 40f, false);
			}, delegate()
			{
			});
		}
		else
		{
			LRServerAPI.MyPartyReset(delegate(ResMyPartyInfo resp)
			{
				UnityEngine.Object.FindObjectOfType<MUPartyTimePopMyParty>().SetInfo(resp.me);
				this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
			});
		}
	}

	public void OnClickCancel()
	{
		this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}

	public void Show()
	{
		// The event is read only here. UpdateEvent may clear it but never reads it again, so a
		// sale that starts while the popup is open does not show up.
		this.gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.MY_PARTY_SALE);
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.SetData();
	}

	private void SetData()
	{
		this.normalShopInfo = GameInfoManager.GetShopInfoByType(LRShopProductType.MYPARTY_TICKET_RUBY);
		this.saleShopInfo = GameInfoManager.GetShopInfoByType(LRShopProductType.MYPARTY_TICKET_RUBY_SALE);
		// Sale pricing applies only when an event exists and GameInfoManager.OnTime reports the
		// current time inside pStart to pEnd.
		if (this.gameEvent != null && GameInfoManager.OnTime(this.gameEvent.pStart, this.gameEvent.pEnd))
		{
			this.priceValue = this.saleShopInfo.price;
			this.priceText.text = this.saleShopInfo.price.ToString("n0");
			this.oldPriceText.gameObject.SetActive(true);
			this.oldPriceText.text = this.normalShopInfo.price.ToString("n0");
			this.saleSignImage.enabled = true;
			this.eventGuideText.text = string.Format("{0}\n{1} {2}", LRLocalize.GetText(LRLanguage.TextType.PT_MSG_EVENT_MY_PARTY_SALE), LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME), StringUtil.GetLeftTimeText(this.gameEvent.pEnd));
		}
		else
		{
			this.priceValue = this.normalShopInfo.price;
			this.priceText.text = this.normalShopInfo.price.ToString("n0");
			this.oldPriceText.gameObject.SetActive(false);
			this.saleSignImage.enabled = false;
			this.eventGuideText.text = string.Empty;
		}
	}

	private void UpdateEvent()
	{
		if (this.gameEvent != null && GameInfoManager.OnTime(this.gameEvent.pStart, this.gameEvent.pEnd))
		{
			this.eventGuideText.text = string.Format("{0}\n{1} {2}", LRLocalize.GetText(LRLanguage.TextType.PT_MSG_EVENT_MY_PARTY_SALE), LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME), StringUtil.GetLeftTimeText(this.gameEvent.pEnd));
		}
		else
		{
			// Clearing gameEvent first makes SetData take the normal branch. Later ticks come
			// straight here too and call SetData again every second.
			this.gameEvent = null;
			this.SetData();
		}
	}
}
