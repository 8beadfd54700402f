/*
 * Shows the friends' party list together with the remaining party-ticket count and a timed sale
 * notice. Start reads the sale event once and subscribes to currency updates, which OnDestroy
 * removes again. Refresh rewrites the ticket line, spins the refresh icon and asks the server for
 * the list. Its callback fills the list container, stops the icon, zeroes the party-time message
 * count and raises UpdatePartyTimeState. Update re-evaluates the sale notice at most once per
 * whole second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MUPartyTimePopFriendsParty : MonoBehaviour
{
	[SerializeField]
	private UEListContainer listContainer;
	[SerializeField]
	private RectTransform refreshIcon;
	[SerializeField]
	private GameObject rechargeButton;
	[SerializeField]
	private Text remainText;
	
	[SerializeField]
	private GameObject saleEventNotics;
	[SerializeField]
	private Text saleEventText;
	
	private LRGameEvent gameEvent;
	
	private List<LRPartyBaseInfo> friendList;
	
	private int lastSecond = 0;
	
	void Start () 
	{
		SetData();
		
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateCurrencyData);
	}
	
	void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCurrencyState, UpdateCurrencyData);
	}
	
	void OnEnable()
	{
		// The list is fetched only while friendList is still null, so later enables reuse the
		// previous list. If the server answers with a null friend list, the next enable fetches
		// again.
		if(friendList == null)
		{
			Refresh();
		}
		
		// 튜토리얼
		if (!GameInfoManager.IsGuestLogin) 
		{
			if (LRTutorialManager.CheckTutorial (LRTutorialType.MENU_COND_PARTYTIME_FRIEND)) 
			{
				LRTutorialManager.ShowTutorialPop (LRTutorialType.MENU_COND_PARTYTIME_FRIEND);
			}
		}
	}

	void Update () 
	{
		// Casting to int makes this run once per whole second of level time. Because lastSecond
		// starts at 0, the first pass happens when the clock reaches 1.0, and 1.2 and 1.9 both
		// count as second 1.
		if((int)Time.timeSinceLevelLoad != lastSecond)
		{
			// 할인 이벤트
			if(gameEvent != null)
			{
				UpdateEventMessage();
			}
			
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}
	
	public void OnClickRefresh()
	{
		Refresh();
	}
	
	public void OnClickRecharge()
	{
		MUPartyTimeRechargePop.ShowPop();
	}
	
	private void SetData()
	{
		gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.PARTY_TIME_SALE);
		if(gameEvent != null)
		{
			UpdateEventMessage();
		}
	}
	
	private void Refresh()
	{
		SetCountData();
		
		if(friendList != null)
		{
			// The old entries are emptied right away, but the container is not rebuilt until the
			// server responds.
			friendList.Clear();
		}

		refreshIcon.GetComponent<STweenRotate>().Begin();
			
		LRServerAPI.GetFriendPartyList(resp =>
		{
			friendList = resp.friend;
			
			SetList();
			
			refreshIcon.GetComponent<STweenRotate>().Stop();
			// The rotation is reset so the icon comes to rest upright rather than at the angle
			// where the tween stopped.
			refreshIcon.localRotation = Quaternion.Euler(Vector3.zero);
			
			GameInfoManager.PartyTimeMsgCount = 0;
			
			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdatePartyTimeState);
		});
	}
	
	private void SetList()
	{
		if(friendList == null)
			return;
		
		listContainer.InitListData(friendList.Count, (index, item) =>
		{
			item.GetComponent<MUPartyTimeFriendsPartyItem>().PartyInfo = friendList[index];
		});
	}
	
	private void SetCountData()
	{
		int remain = (int)GameInfoManager.GetAccount().partyTicket;
		int max    = GameInfoManager.PartyTicketCooltimeItem.maxAmount;
		
		string text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_TODAY_LEFT_COUNT);
		// A count of zero is shown as plain text and any other count is wrapped in a color
		// rich-text tag. The recharge button below is shown only at zero.
		string remainString = remain == 0 ?
							  remain.ToString() : UETool.ConvertToColorRichText("#ffee22", remain.ToString());
		
		remainText.text = string.Format("{0} {1}/{2}", text, remainString, max);
		rechargeButton.SetActive(remain == 0);
	}
	
	private void UpdateCurrencyData(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		SetCountData();
	}
	
	private void UpdateEventMessage()
	{
		if(GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
		{
			if(!saleEventNotics.activeSelf)
			{
				saleEventNotics.SetActive(true);
			}
			
			string text = LRLocalize.GetText(LRLanguage.TextType.PT_MSG_EVENT_FRIENDS_PARTY_SALE);
			
			saleEventText.text = string.Format("{0} {1}", text, StringUtil.GetLeftTimeText(gameEvent.pEnd));
		}
		else if(gameEvent.pEnd < GameInfoManager.CurrentMillis.Millis)
		{
			gameEvent = null;
			saleEventNotics.SetActive(false);
		}
	}
}
