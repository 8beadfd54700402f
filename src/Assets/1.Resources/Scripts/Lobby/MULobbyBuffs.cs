/*
 * Shows the lobby's buff indicators (beginner, episode coin boost, party coin boost and revive
 * sale), each with a remaining-time label. SetData fetches the four game events from
 * GameInfoManager into fields, and it runs again whenever the UpdateBuffs UI event fires.
 * UpdateBuff then runs from SetData and once per whole second from Update. An event whose end time
 * has passed is set to null and is not checked again until SetData fetches anew. The click
 * handlers build a localized toast from whichever event fields are still set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyBuffs : MonoBehaviour
{
	[SerializeField]
	private GameObject buffBeginner;

	[SerializeField]
	private GameObject buffBeginnerFx;

	[SerializeField]
	private GameObject buffCoinUp;

	[SerializeField]
	private GameObject buffPartyTimeUp;

	[SerializeField]
	private GameObject buffReviveSale;

	private LRGameEvent coinUp30Event;

	private LRGameEvent coinUp50Event;

	private LRGameEvent partyTimeUpEvent;

	private LRGameEvent reviveSaleEvent;

	/// <summary>
	/// Whole-second timestamp that limits UpdateBuff to one call per second of level time.
	/// </summary>
	private int lastSecond;

	private void Start()
	{
		// The beginner effect shows only while the beginner-mode tutorial is unfinished.
		// buffBeginner starts hidden and SetData sets it right after.
		buffBeginnerFx.SetActive(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE));
		buffBeginner.SetActive(value: false);
		buffCoinUp.SetActive(value: false);
		buffReviveSale.SetActive(value: false);
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateBuffs, UpdateBuffs);
		SetData();
	}

	private void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateBuffs, UpdateBuffs);
	}

	private void Update()
	{
		if ((int)Time.timeSinceLevelLoad != lastSecond)
		{
			UpdateBuff();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void OnClickBeginner()
	{
		MUBeginnerInfoPop.ShowPop();
	}

	public void OnClickCoinBuff()
	{
		// The 50 event takes precedence over the 30 event in the toast. The theme comes from
		// casting the event's value to LRThemeNo. The percent is the rate times 100, truncated, so
		// a rate of 0.5 would read 50.
		if (coinUp50Event != null)
		{
			string text = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_BUFF_MSG_EPISODE_COIN_UP), StringUtil.GetThemeName((LRThemeNo)coinUp50Event.value), (int)(LRGameEvent.EVENT_COIN_50_RATE * 100f));
			MUCommonToast.ShowToast(text);
		}
		else if (coinUp30Event != null)
		{
			string text2 = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_BUFF_MSG_EPISODE_COIN_UP), StringUtil.GetThemeName((LRThemeNo)coinUp30Event.value), (int)(LRGameEvent.EVENT_COIN_30_RATE * 100f));
			MUCommonToast.ShowToast(text2);
		}
	}

	public void OnClickPartyTimeBuff()
	{
		if (partyTimeUpEvent != null)
		{
			string text = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_BUFF_MSG_PARTY_COIN_UP), (int)(LRGameEvent.PARTY_COIN_RATE * 100f));
			MUCommonToast.ShowToast(text);
		}
	}

	public void OnClickReviveBuff()
	{
		if (reviveSaleEvent != null)
		{
			string text = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_BUFF_MSG_REVIVE_SALE), (int)(LRGameEvent.REVIVE_ITEM_SALE_RATE * 100f));
			MUCommonToast.ShowToast(text);
		}
	}

	private void SetData()
	{
		buffBeginner.SetActive(GameInfoManager.IsBeginner);
		coinUp30Event = GameInfoManager.GetGameEvent(GameEventCategory.COIN_30);
		coinUp50Event = GameInfoManager.GetGameEvent(GameEventCategory.COIN_50);
		partyTimeUpEvent = GameInfoManager.GetGameEvent(GameEventCategory.PARTY_GAME_COIN);
		reviveSaleEvent = GameInfoManager.GetGameEvent(GameEventCategory.REVIVE_SALE);
		UpdateBuff();
	}

	private void UpdateBuff()
	{
		// Before the beginner-mode tutorial is done, this returns early and the indicators keep
		// whatever state Start gave them.
		if (!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE))
		{
			return;
		}
		if (coinUp50Event != null)
		{
			if (GameInfoManager.OnTime(coinUp50Event.pStart, coinUp50Event.pEnd))
			{
				buffCoinUp.SetActive(value: true);
				buffCoinUp.GetComponentInChildren<Text>().text = StringUtil.GetLeftTimeText(coinUp50Event.pEnd);
			}
			else
			{
				buffCoinUp.SetActive(value: false);
				// An event outside its window whose end is not yet past is kept and rechecked
				// every second. Only one whose end is earlier than the current millis is
				// discarded.
				if (coinUp50Event.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					coinUp50Event = null;
				}
			}
		}
		// Both coin events share one indicator. The 30 event drives it only when no 50 event
		// remains, so once the 50 event expires and is nulled above, the 30 event takes over in
		// the same call.
		if (coinUp50Event == null && coinUp30Event != null)
		{
			if (GameInfoManager.OnTime(coinUp30Event.pStart, coinUp30Event.pEnd))
			{
				buffCoinUp.SetActive(value: true);
				buffCoinUp.GetComponentInChildren<Text>().text = StringUtil.GetLeftTimeText(coinUp30Event.pEnd);
			}
			else
			{
				buffCoinUp.SetActive(value: false);
				if (coinUp30Event.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					coinUp30Event = null;
				}
			}
		}
		// The party and revive events follow the same show, countdown and discard steps as the
		// coin events, each on its own indicator.
		if (partyTimeUpEvent != null)
		{
			if (GameInfoManager.OnTime(partyTimeUpEvent.pStart, partyTimeUpEvent.pEnd))
			{
				buffPartyTimeUp.SetActive(value: true);
				buffPartyTimeUp.GetComponentInChildren<Text>().text = StringUtil.GetLeftTimeText(partyTimeUpEvent.pEnd);
			}
			else
			{
				buffPartyTimeUp.SetActive(value: false);
				if (partyTimeUpEvent.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					partyTimeUpEvent = null;
				}
			}
		}
		if (reviveSaleEvent != null)
		{
			if (GameInfoManager.OnTime(reviveSaleEvent.pStart, reviveSaleEvent.pEnd))
			{
				buffReviveSale.SetActive(value: true);
				buffReviveSale.GetComponentInChildren<Text>().text = StringUtil.GetLeftTimeText(reviveSaleEvent.pEnd);
			}
			else
			{
				buffReviveSale.SetActive(value: false);
				if (reviveSaleEvent.pEnd < GameInfoManager.CurrentMillis.Millis)
				{
					reviveSaleEvent = null;
				}
			}
		}
	}

	/// <summary>
	/// Refetches all events, which also restores any fields that were nulled after expiry.
	/// </summary>
	private void UpdateBuffs(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		SetData();
	}
}
