/*
 * Popup that lists party friends by ranking and collects up to five of them to send gift mail to.
 * ShowPop instantiates it and stores the list. When the show tween finishes, the list is sorted
 * and bound to the container, and the counter is drawn. Each row's send button calls AddSendList,
 * which records the member number, marks the friend sent and refreshes the rows. On close, all
 * collected numbers go to the server in one request before the hide tween starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MUPartyTimeHelperListPop : UEPopup
{
    private const int MAX_SEND_COUNT = 5;

    [SerializeField]
    private UEListContainer listContainer;
    [SerializeField]
    private Text countText;

    private string partyKey;
    private List<LRPartyFriend> partyList;
	/// <summary>
	/// Member numbers chosen while this popup is open; its count drives the counter and the
	/// five-entry limit.
	/// </summary>
	private List<string> sendMemberNoList = new List<string>();

    public static void ShowPop(List<LRPartyFriend> partyList)
    {
        LRUIManager.GetInstantiateComponent<MUPartyTimeHelperListPop>(UIComponents.MENU_PT_HELPERLIST_POP).Show(partyList);
    }

    protected override void OnCompleteShow(object[] onCompleteParms)
    {
        base.OnCompleteShow(onCompleteParms);
        SetList();
        UpdateState();
    }

    public void OnClickClose()
    {
        Hide();
    }

    public void OnClickMoveToTop()
    {
        listContainer.MoveToTop();
    }

    public void Show(List<LRPartyFriend> partyList)
    {
        this.partyList = partyList;
        popBody.GetComponent<CanvasGroup>().alpha = 0;
        popBody.localScale = Vector3.zero;

        Show(DEFAULT_TWEEN_DURATION);
    }

    public void Hide()
    {
        // With pending selections the hide tween starts only in the server callback, so the popup
        // stays open until SendPartyGiftMail answers.
        if (sendMemberNoList.Count > 0)
        {
            LRServerAPI.SendPartyGiftMail(sendMemberNoList, (ResPartyGiftMessage resp) => 
            {
                Hide(DEFAULT_TWEEN_DURATION);
            });
        }
        else
        {        
            Hide(DEFAULT_TWEEN_DURATION);
        }
    }

    public void AddSendList(LRPartyFriend friendInfo)
	{
        // Once five numbers are held, further sends only show a toast and nothing is added.
        if (sendMemberNoList.Count >= MAX_SEND_COUNT)
        {
            MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.PT_MSG_CAN_SEND_5_THANK_MSG));
        }
        else
        {
            this.sendMemberNoList.Add(friendInfo.memberNo);
            UpdateState();

            // Every list entry with the same member number is flagged sent before the rows redraw.
            for (int i = 0; i < this.partyList.Count; i++)
            {
                if (this.partyList[i].memberNo.Equals(friendInfo.memberNo))
                {
                    this.partyList[i].sent = true;
                    this.listContainer.RefreshAll();
                }

            }
        }
    }

    private void UpdateState()
    {
        // Reads e.g. 2/5 after two sends.
        countText.text = string.Format("{0}/{1}", sendMemberNoList.Count, MAX_SEND_COUNT);
    }

    private void SetList()
    {
        partyList.Sort(RankingCompare);
        // One slot more than there are friends: the last index gets a null friend and renders
        // blank, so with 3 friends indices 0 to 2 show them and 3 is empty.
        listContainer.InitListData(partyList.Count + 1, (int index, GameObject item) =>
            {
                if (index == partyList.Count)
                {
                    item.GetComponent<MUPartyTimeHelperListItem>().PartyFriend = null;
                }
                else
                {
                    item.GetComponent<MUPartyTimeHelperListItem>().PartyFriend = partyList[index];
                }
            });
    }

    /// <summary>
    /// Ascending by ranking, so rankings 3, 1, 2 are listed as 1, 2, 3.
    /// </summary>
    private static int RankingCompare(LRPartyFriend a, LRPartyFriend b)
    {
        return a.ranking.CompareTo(b.ranking);
    }
}
