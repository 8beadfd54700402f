/*
 * Lists the player's friends so a heart request can be sent to each, or shows a guest panel
 * instead for guest logins. Show hides the body, fetches the friend list from the server and only
 * then starts the open tween; OnCompleteShow then builds the list through SetList. Rows call
 * ApplyRequest, which sends the request, stores the returned requestTime on the matching friend,
 * redraws every row and may then send a message to that friend.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class MUCommonHeartRequestPop : UEPopup
{
	[SerializeField]
	private UEListContainer listContainer;
	[SerializeField]
	private GameObject guestLogin;
	private List<LRGameRanking> friendList;
	public static void ShowPop(float cameraDepth = 41f)
	{
		MUCommonHeartRequestPop instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonHeartRequestPop>(UIComponents.MENU_CM_HEART_REQUEST_POP);
		instantiateComponent.SetCameraDepth(cameraDepth);
		instantiateComponent.Show();
	}
	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);
		this.SetList();
	}
	public void OnClickClose()
	{
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	public void OnClickMoveToTop()
	{
		this.listContainer.MoveToTop();
	}
	public void Show()
	{
		// The body is faded and scaled to zero first, so nothing shows while the server call is
		// pending.
		this.popBody.GetComponent<CanvasGroup>().alpha = 0f;
		this.popBody.localScale = Vector3.zero;
		// Guests skip the server call, so friendList stays null and SetList returns without
		// filling the list.
		if (GameInfoManager.IsGuestLogin)
		{
			this.guestLogin.SetActive(true);
			this.listContainer.gameObject.SetActive(false);
			base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		}
		else
		{
			this.guestLogin.SetActive(false);
			this.listContainer.gameObject.SetActive(true);
			LRServerAPI.GetFriendList(delegate(ResFriendList resp)
			{
				base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
				this.friendList = resp.friendList;
			});
		}
	}
	public void ApplyRequest(LRGameRanking friendInfo)
	{
		LRServerAPI.SendHeartRequest(friendInfo.memberNo, delegate(ResSendRequestHeart resp)
		{
			LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.ASK_HELP).FriendMid(friendInfo.mid));
			// Only the first friend with the same memberNo is updated. RefreshAll then redraws the
			// rows, so that friend's button state follows the new requestTime.
			for (int i = 0; i < this.friendList.Count; i++)
			{
				if (this.friendList[i].memberNo.Equals(friendInfo.memberNo))
				{
					this.friendList[i].requestTime = resp.requestTime;
					break;
				}
			}
			this.listContainer.RefreshAll();
			if (resp.result != 10004)
			{
				List<string> receivers = new List<string>();
				receivers.Add(friendInfo.mid);
				List<LGMessageType> messageTypes = new List<LGMessageType>();
				messageTypes.Add(LGMessageType.heart_request_1);
				messageTypes.Add(LGMessageType.heart_request_2);
				// Random.Range with int arguments excludes the upper bound, so it picks one of the
				// two message types. A nonzero send result is only logged.
				LineManager.SendLineMessage(receivers, messageTypes[UnityEngine.Random.Range(0, messageTypes.Count)], delegate(int result)
				{
					if (result != 0)
					{
						Debug.LogError(LRLocalize.GetText(LRLanguage.TextType.ERROR_REQEUST_HEART_FAIL) + "CODE: " + result);
					}
				});
			}
		});
	}
	private void SetList()
	{
		if (this.friendList == null)
		{
			return;
		}
		this.listContainer.InitListData(this.friendList.Count, delegate(int index, GameObject item)
		{
			item.GetComponent<MUCommonHeartRequestItem>().FriendInfo = this.friendList[index];
		});
	}
}
