/*
 * Panel content for inviting friends who do not yet play. It shows total and daily invite counts,
 * milestone markers, an optional invite-event countdown and a list of invitable friends. It does
 * nothing for guest logins. The first enable fills the counts and requests the friend list, and
 * later enables only refresh list rows. While an invite event is held, Update refreshes its
 * countdown text about once per second. SetSent marks a friend as sent and calls UpdateData, which
 * shows a milestone reward popup when the total invite count exactly equals a threshold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MURankingInviteContent : MonoBehaviour
{
	/// <summary>
	/// The member values 10, 30 and 50 are the thresholds that REWARD_COUNT uses.
	/// </summary>
	public enum RewardCount
	{
		COUNT_15 = 10,
		COUNT_30 = 30,
		COUNT_50 = 50,
	}

	[SerializeField]
	private GameObject[] invitationOns;
	[SerializeField]
	private GameObject[] invitationOffs;

	[SerializeField]
	private Text totalInviteCountText;
	[SerializeField]
	private Text todayInviteCountText;
	[SerializeField]
	private ScrollRect listScrollRect;
	[SerializeField]
	private UEListContainer listContainer;

	[SerializeField]
	private MURankingInviteRewardPop rewardPop;

	[SerializeField]
	private Text eventText;
	[SerializeField]
	private Text noFriendsText;

    private List<LRLineFriend> dataList;

	/// <summary>
	/// The marker loop indexes this array by invitationOns position, so invitationOns may have at
	/// most three entries, and invitationOffs needs at least as many as invitationOns.
	/// </summary>
	private readonly int[] REWARD_COUNT = new int[] { (int)RewardCount.COUNT_15, (int)RewardCount.COUNT_30, (int)RewardCount.COUNT_50 };

	private LRGameEvent gameEvent;

	/// <summary>
	/// Holds the whole second of the last countdown refresh, which throttles UpdateEventData to one
	/// call per second.
	/// </summary>
	private int lastSecond;
	private bool needUpdate = true;

	private void OnEnable()
	{
		if (GameInfoManager.IsGuestLogin)
		{
			return;
		}

        if (dataList != null)
        {
            listContainer.RefreshAll();
        }
        else
        {
			// Counts and the event line are filled at once, while the friend list arrives later in
			// the request callback.
			SetData();

			LRServerAPI.GetInviteFriendList(resp =>
			{
                dataList = resp.notGameFriendList;

				SetList();
			});
        }
	}

	private void Update()
	{
		// For example, timeSinceLevelLoad 12.4 truncates to 12, so if lastSecond is 11 the text
		// refreshes once and lastSecond becomes 12.
		if (gameEvent != null && (int)Time.timeSinceLevelLoad != lastSecond)
		{
			UpdateEventData();

			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void UpdateData()
	{
		int totalInvite = GameInfoManager.GetAccount().totalInvite;
		for(int i = 0; i < REWARD_COUNT.Length; ++i)
		{
			// Only exact equality triggers the popup: a total of 30 shows it, but 31 does not.
			if(totalInvite == REWARD_COUNT[i])
			{
				rewardPop.Show(REWARD_COUNT[i]);

				break;
			}
		}

		SetData();
		listContainer.RefreshAll();
	}

	public void SetSent(string mid)
	{
		// If no friend has that mid, the list is left unchanged, but the counts and rows are still
		// refreshed.
		var item = dataList.Find(data => { return data.mid.Equals(mid); });
		if(item != null)
		{
			item.sendPossible = false;
		}

		UpdateData();
	}

	private void SetData()
	{
		int totalInvite = GameInfoManager.GetAccount().totalInvite;
		int todayInvite = GameInfoManager.GetAccount().todayInvite;

		totalInviteCountText.text = totalInvite.ToString();
		todayInviteCountText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.FR_MSG_TODAY_INVITE_COUNT), todayInvite, GameInfoManager.MAX_COUNT_INVITE_A_DAY);

		for (int i = 0; i < invitationOns.Length; ++i)
		{
			// For example, a total of 30 turns on the first two markers and leaves the third off.
			invitationOns[i].SetActive(totalInvite >= REWARD_COUNT[i]);
			invitationOffs[i].SetActive(totalInvite < REWARD_COUNT[i]);
		}

		gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.INVITE_EVENT);
		if (gameEvent != null)
		{
			eventText.gameObject.SetActive(true);

			UpdateEventData();
		}
		else
		{	
			eventText.gameObject.SetActive(false);
		}
	}

	private void SetList()
	{
		if (dataList == null || dataList.Count == 0)
		{
			noFriendsText.gameObject.SetActive(true);
			noFriendsText.text = LRLocalize.GetText(LRLanguage.TextType.FR_MSG_INVITE_NO_FRIENDS);
		}
		else
		{
			noFriendsText.gameObject.SetActive(false);

			listContainer.InitListData(dataList.Count, (int index, GameObject item) =>
			{
				item.GetComponent<MURankingInviteItem>().LineFriend = dataList[index];
			});
		}
    }

	private void UpdateEventData()
	{
		// Once the event window has ended, the text is hidden and gameEvent is cleared, which
		// stops the per-second updates. The list rows are then refreshed.
		if(gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
		{
			var descriptionText = LRLocalize.GetText(LRLanguage.TextType.FR_MSG_HEART_DOUBLE_EVENT);
			eventText.text = string.Format("{0}\n{1} {2}", descriptionText, LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME), StringUtil.GetLeftTimeText(gameEvent.pEnd));
		}
		else
		{
			eventText.gameObject.SetActive(false);
			gameEvent = null;

			listContainer.RefreshAll();
		}
	}
}
