/*
 * Drives one row of a friend-invite list. Assigning LineFriend fills the row, or fades it out when
 * null, and shows the heart reward, which is doubled while the invite event is in its time window.
 * A click checks the account's daily invite count and then its total count against their limits,
 * and asks for confirmation before sending. Outside the editor a message goes out through
 * LineManager first, and the server is told only when that send returns 0. On success the unread
 * message count rises by one, and the invite content marks the friend as sent.
 */
using System.Collections.Generic;
using System;

using UnityEngine;
using UnityEngine.UI;

public class MURankingInviteItem : UEListComponent
{
	/// <summary>
	/// Base heart reward per invite: SetData shows +1 normally and +2 (1 × 2) while the invite
	/// event runs.
	/// </summary>
	private static int DEFAULT_REWARD_HEART_COUNT = 1; 
		
	private readonly UnityEngine.Color normalValueColor = new UnityEngine.Color32(99, 60, 46, 255);
	private readonly UnityEngine.Color eventValueColor = new UnityEngine.Color32(241, 76, 19, 255);

	[SerializeField] private MUURLImage thumb;
	[SerializeField] private Text nameText;
	[SerializeField] private Text heartValueText;
	
	[SerializeField] private GameObject sendButton;
	[SerializeField] private GameObject Sent;
	
	private LRLineFriend lineFriend;
	
	/// <summary>
	/// Setting this property redraws the row, so the row is reused by assigning another friend or
	/// null.
	/// </summary>
	public LRLineFriend LineFriend{
		get { return lineFriend; }
		set{
			lineFriend = value;
			SetData();
		}
	}

	private int lastSecond;
	
	public void OnClickInvite(){
		int todayInvite = GameInfoManager.GetAccount().todayInvite;
		int totalInvite = GameInfoManager.GetAccount().totalInvite;
		
		
		// The daily limit is checked first, so when both limits are reached only the daily message
		// appears.
		if(todayInvite >= GameInfoManager.MAX_COUNT_INVITE_A_DAY){
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.FR_MSG_INVITE_ADAY_COUNT_IS_OVER), null, null);
		}else if(totalInvite >= GameInfoManager.MAX_COUNT_INVITE_TOTAL){
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.FR_MSG_INVITE_TOTAL_COUNT_IS_OVER), null, null);
		}else{
			SendInvite();			
		}
	}

	public void UpdateProfile () {
		thumb.SetImageURL (lineFriend.imageUrl);
	}

	private void SetData(){
		if (lineFriend == null) {
			this.GetComponent<CanvasGroup> ().alpha = 0;
		} else {
			this.GetComponent<CanvasGroup> ().alpha = 1;
			nameText.text = StringUtil.Cutting (lineFriend.name, 8);
			thumb.SetImageURL (lineFriend.imageUrl);
			
			// Exactly one of the send button and the sent marker is visible, chosen by
			// sendPossible.
			sendButton.SetActive(lineFriend.sendPossible);
			Sent.SetActive(!lineFriend.sendPossible);
		}
		
		// The reward label is set even for a null friend, because this runs outside the null
		// check.
		LRGameEvent gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.INVITE_EVENT);
		
		if(gameEvent != null && GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd)){
			heartValueText.text = string.Format("+{0}", (DEFAULT_REWARD_HEART_COUNT * 2));
			heartValueText.color = normalValueColor;
		}else{
			heartValueText.text = string.Format("+{0}", DEFAULT_REWARD_HEART_COUNT);
			heartValueText.color = eventValueColor;
		}
	}
	
	private void SendInvite(){
		// The id is copied into a local so the callbacks that use mid keep this friend even if
		// LineFriend is reassigned while the popup is open.
		string mid = lineFriend.mid;		
		string title = string.Format(LRLocalize.GetText (LRLanguage.TextType.FR_MSG_INVITE_FRIEND_TO_GAME), lineFriend.name);
		MUCommonPopup.ShowPop(title,
		                      ()=>{	                      	
			if (!Application.isEditor) {
				MUCommonLoading.ShowProgress();
				List<string> targetMids = new List<string>();
				targetMids.Add(mid);
											
				List<LGMessageType> list = new List<LGMessageType>();
				list.Add(LGMessageType.invite_1);
				list.Add(LGMessageType.invite_2);
				
				// One of the two invite messages is picked at random: the int form of Random.Range
				// excludes its upper bound, so the index is 0 or 1.
				LineManager.SendLineMessage(targetMids, list[UnityEngine.Random.Range(0, list.Count)], (result) =>{
					// Only result 0 leads to the server call and the log. Any other result hides
					// the loading indicator and shows an error toast for 1.5 seconds.
					if (result == 0) {
						LRServerAPI.InviteFriend(mid, (resp) =>{
							GameInfoManager.SetUnReadMessageCount(GameInfoManager.GetUnReadMessageCount() + 1);
							UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMessageState);
							MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.SUCCESS_INVITE_FRIEND), ()=>{
								// The row does not switch to Sent by itself:
								// MURankingInviteContent is found in the scene and told once the
								// success popup closes.
								UnityEngine.Object.FindObjectOfType<MURankingInviteContent>().SetSent(mid);
							}, null);
							
							GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));
						});
						
						LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.SEND_INVITE).FriendMid(lineFriend.mid));
					}else {
						MUCommonLoading.HideProgress();
						MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.ERROR_INVITE_FRIEND), 1.5f);
					}
				});
			}else{
				// The editor path calls the server only, and raises UpdateMenuGiftPoint rather
				// than UpdateMessageState.
				LRServerAPI.InviteFriend(mid, (resp) =>{
					GameInfoManager.SetUnReadMessageCount(GameInfoManager.GetUnReadMessageCount() + 1);
					MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.SUCCESS_INVITE_FRIEND), ()=>{
						UnityEngine.Object.FindObjectOfType<MURankingInviteContent>().SetSent(mid);
						UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateMenuGiftPoint);
					}, null);
					
					GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));
				});
			}
		}, () => {});
	}
}
