/*
 * Fetches the challenge quest list from the server and opens the popup only once that response
 * arrives. After the show tween completes, the list is sorted and bound to the list container,
 * with one MUChallengePopItem per quest. When a row's reward is claimed, it calls SetReceived,
 * which flags that quest and redraws the visible rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUChallengePop : UEPopup
{
	[SerializeField]
	private UEListContainer listContainer;

	private List<LRQuest> questList;

	public static void ShowPop()
	{
		MUChallengePop component = LRUIManager.GetInstantiateComponent<MUChallengePop>(UIComponents.MENU_CHALLENGE_POP);

		component.Show();
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow( onCompleteParms );

		SetList();
	}

	public void Show()
	{
		// The popup stays hidden until the request returns, so questList is always set before
		// OnCompleteShow calls SetList.
		LRServerAPI.GetChallengeQuestList((ResGetQuestList resp) =>
		{
			questList = resp.questList;
			base.Show(DEFAULT_TWEEN_DURATION, true);
		});
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void SetReceived(int questId)
	{
		for (int i = 0; i < questList.Count; i++)
		{
			if (questList[i].questId == questId)
			{
				questList[i].receive = true;
				break;
			}
		}
		// The received flag is changed in place and the list is not re-sorted, so the claimed
		// quest keeps its position and only its row visuals change.
		listContainer.RefreshAll();
	}

	private void SetList()
	{
		questList.Sort(QuestCompare);
		listContainer.InitListData(questList.Count, (int index, GameObject item) =>
		{
			item.GetComponent<MUChallengePopItem>().Quest = questList[index];
		});
	}

	/// <summary>
	/// Unreceived quests sort before received ones, then higher GetPercent first. For example, an
	/// unreceived quest at 80% comes before an unreceived one at 20%, and both come before any
	/// received quest.
	/// </summary>
	private static int QuestCompare(LRQuest a, LRQuest b)
	{
		if (b.receive && !a.receive)
		{
			return -1;
		}

		if (!b.receive && a.receive)
		{
			return 1;
		}

		return b.GetPercent().CompareTo(a.GetPercent());
	}
}
