/*
 * Popup that lets the player ask friends for help with the party named by partyKey. Show hides the
 * body and fetches the request list; the popup is only shown inside that callback. The list itself
 * is built in OnCompleteShow, after the show tween, when requestInfos is already filled. Each
 * successful request flags that friend as sent, raises the count, refreshes the rows, shows the
 * point reward and may send a chat message through LineManager. Sending stops once the count
 * reaches 10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeRequestPop : UEPopup
{
	private const int MAX_REQUEST_COUNT = 10;

	[SerializeField]
	private UEListContainer listContainer;

	[SerializeField]
	private Text countText;

	[SerializeField]
	private GameObject guestLogin;

	private string partyKey;

	/// <summary>
	/// Requests already sent, as reported by the server and then raised locally after each success.
	/// </summary>
	private int sendCount;

	private List<LRPartyRequestInfo> requestInfos;

	public static void ShowPop(string partyKey)
	{
		LRUIManager.GetInstantiateComponent<MUPartyTimeRequestPop>(UIComponents.MENU_PT_REQUEST_POP).Show(partyKey);
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);
		this.SetList();
	}

	public void OnClickClose()
	{
		this.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickMoveToTop()
	{
		this.listContainer.MoveToTop();
	}

	public void Show(string partyKey)
	{
		this.partyKey = partyKey;
		// The body is made invisible and zero-scaled until the server answers, so nothing appears
		// before the data exists.
		this.popBody.GetComponent<CanvasGroup>().alpha = 0f;
		this.popBody.localScale = Vector3.zero;
		LRServerAPI.GetRequestList(this.partyKey, delegate(ResPartyRequestList resp)
		{
			this.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
			this.sendCount = resp.count;
			this.requestInfos = resp.friends;
			this.SetData();
		});
	}

	public void ApplyRequest(LRPartyRequestInfo requestInfo)
	{
		// The limit is checked locally against the server-reported count; at 10 or more, no
		// request goes out.
		if (this.sendCount >= 10)
		{
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.PT_MSG_REQUEST_CAN_BE_UPTO_10), null, null);
		}
		else
		{
			LRServerAPI.SendPartyRequestMail(this.partyKey, requestInfo.memberNo, delegate(ResSendRequestMail resp)
			{
				// Matches by memberNo and flags only the first match. RefreshAll then redraws the
				// rows, but the list is not re-sorted here.
				for (int i = 0; i < this.requestInfos.Count; i++)
				{
					if (this.requestInfos[i].memberNo.Equals(requestInfo.memberNo))
					{
						this.requestInfos[i].send = true;
						break;
					}
				}
				this.sendCount++;
				this.SetData();
				this.listContainer.RefreshAll();
				// The reward shown is currency item 110004, with the amount taken from the server
				// response.
				LRReward lRReward = new LRReward();
				lRReward.category = ItemCategory.CURRENCY;
				lRReward.itemId = 110004;
				lRReward.amount = resp.point;
				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.PT_MSG_DONE_REQUEST_GET_GIFT_POINT), lRReward, false, null, null);
				LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.ASK_HELP).FriendMid(requestInfo.mid));
				// A result of 10004 skips the chat message. Any other result sends one to that
				// friend's mid, using one of the two message types picked at random, since
				// Random.Range with ints excludes the upper bound.
				if (resp.result != 10004)
				{
					List<string> list = new List<string>();
					list.Add(requestInfo.mid);
					List<LGMessageType> list2 = new List<LGMessageType>();
					list2.Add(LGMessageType.partytime_request_1);
					list2.Add(LGMessageType.partytime_request_2);
					LineManager.SendLineMessage(list, list2[UnityEngine.Random.Range(0, list2.Count)], delegate(int result)
					{
						if (result != 0)
						{
							Debug.LogError(LRLocalize.GetText(LRLanguage.TextType.ERROR_REQEUST_HELP_PARTY_TIME) + "CODE: " + result);
						}
					});
				}
			});
		}
	}

	private void SetData()
	{
		string text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_AVAILABLE_REQUEST) + " : {0}/{1}";
		// For example, 3 sent requests show "<label> : 3/10".
		this.countText.text = string.Format(text, this.sendCount, 10);
		this.guestLogin.SetActive(GameInfoManager.IsGuestLogin);
	}

	private void SetList()
	{
		// Guest accounts get no list; SetData shows the guest-login object instead.
		if (GameInfoManager.IsGuestLogin)
		{
			this.listContainer.gameObject.SetActive(false);
		}
		else
		{
			this.requestInfos.Sort(new Comparison<LRPartyRequestInfo>(MUPartyTimeRequestPop.RequestCompare));
			// One extra slot past the end gets null, which the item renders as an invisible row.
			this.listContainer.InitListData(this.requestInfos.Count + 1, delegate(int index, GameObject item)
			{
				if (index == this.requestInfos.Count)
				{
					item.GetComponent<MUPartyTimeRequestItem>().RequestInfo = null;
				}
				else
				{
					item.GetComponent<MUPartyTimeRequestItem>().RequestInfo = this.requestInfos[index];
				}
			});
		}
	}

	/// <summary>
	/// Friends already sent to come first, because b.send.CompareTo(a.send) orders true above
	/// false. Ties then go by friendship points, then level, both descending, so fs 500 comes
	/// before fs 200.
	/// </summary>
	private static int RequestCompare(LRPartyRequestInfo a, LRPartyRequestInfo b)
	{
		int num = b.send.CompareTo(a.send);
		if (num == 0)
		{
			num = b.fs.CompareTo(a.fs);
			if (num == 0)
			{
				return b.level.CompareTo(a.level);
			}
			return num;
		}
		else
		{
			return num;
		}
	}
}
