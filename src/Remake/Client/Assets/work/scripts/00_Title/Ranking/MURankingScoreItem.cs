/*
 * Draws one row of the score ranking and runs its heart-send countdown. Setting RankingFriend
 * fills the rank, profile, score and buttons from an LRGameRanking, and Update ticks the countdown
 * for a friend who has already been sent a heart. Timing lives on the shared ranking record, not
 * on the row: registTime marks the send, and sentShowTime is the clock time until which the
 * countdown text stays visible. Changes go through the MURankingScoreContent found in Start, which
 * edits the record and refreshes the list, so the row is repainted from data. Sending a heart
 * confirms in a popup, calls the server, shows the reward and may send a LINE message to the
 * friend.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MURankingScoreItem : UEListComponent
{	
	/// <summary>
	/// This is the time, in milliseconds, that the countdown stays visible after a send or a tap on
	/// the time: 4 seconds.
	/// </summary>
	const long SENTTIME_SHOW_INTERVAL = 4000;
	
	[SerializeField] Image me;
	[SerializeField] Image rankIcon;
	[SerializeField] Text rankText;
	[SerializeField] MUURLImage thumb;
	[SerializeField] Image characterIcon;
	[SerializeField] Image badgeIcon;
	[SerializeField] Image themeIcon;
	[SerializeField] Text levelText;
	[SerializeField] Text nameText;
	[SerializeField] Text scoreText;
	[SerializeField] Text sentTimeText;
	[SerializeField] Text noScoreText;
	[SerializeField] GameObject sendButton;
	[SerializeField] GameObject offButton;
	[SerializeField] GameObject Sent;
	[SerializeField] Sprite[] rankImages;
	[SerializeField] Sprite[] themeImages;
	
	LRGameRanking rankingFriend = null;
	MURankingScoreContent parentContent = null;
	CanvasGroup bodyCanvasGroup = null;

	protected override void Start()
	{
		parentContent = FindObjectOfType<MURankingScoreContent>();
	}
	
	protected override void Update()
	{
		// The countdown runs only for a friend with a heart already sent whose countdown is
		// showing; a sentShowTime of 0 means hidden.
		if(rankingFriend != null && rankingFriend.sendPossible && rankingFriend.registTime > 0 && rankingFriend.sentShowTime > 0)
		{
			long currentTime = GameInfoManager.CurrentMillis.Millis;
			
			// When the window passes, the local value is cleared at once so the next frame does
			// not restart the fade. The text then fades from 1 to 0, and only when the fade
			// completes is 0 written back through the content.
			if(currentTime > rankingFriend.sentShowTime)
			{
				rankingFriend.sentShowTime = 0;
				
				sentTimeText.GetComponent<STweenAlpha>().OnComplete = onCompleteParms =>
				{
					parentContent.SetSentShowTime(rankingFriend.memberNo, 0);
				};
				
				sentTimeText.GetComponent<STweenAlpha>().Begin(1, 0);
				return;
			}
			
			// Seconds left on the cooldown are registTime plus HeartCooltime (in seconds,
			// converted to ms) minus now. For example, with registTime 1,000,000, cooltime 3600
			// and now 1,600,000, this gives 3000 s, shown as 00:50:00.
			long remainTime = (rankingFriend.registTime + GameInfoManager.HeartCooltime * 1000 - currentTime) / 1000;
			
			if(remainTime < 0)
			{
				// Once the cooldown has elapsed, zeroing registTime and sentShowTime through the
				// content makes the refreshed row show the send button again.
				parentContent.UpdateData(rankingFriend.memberNo, 0, 0);
			}
			else
			{
				long second = remainTime % 60;
				long minute = (remainTime / 60) % 60;
				// Hours wrap at 24, so a remainder of a day or more shows only the hours past
				// whole days.
				long hour = (remainTime / 3600) % 24;
				sentTimeText.text = string.Format("{0}:{1}:{2}", hour.ToString("00"), minute.ToString("00"), second.ToString("00"));
			}
		}
	}
	public LRGameRanking RankingFriend
	{
		get { return this.rankingFriend; }
		// Assigning a record repaints the whole row at once; assigning null hides the row.
		set { this.rankingFriend = value; SetData(); }
	}
	public void OnClickSendHeart()
	{
		int currentSendCount = GameInfoManager.GetAccount().todaySendHeart;
		// This is a fixed cap compared with todaySendHeart; at or above it, only the limit popup
		// is shown and no request is sent.
		int maxSendCount = 50;
		// Popups are placed one depth above the ranking popup's highest camera so they draw over
		// it.
		float cameraDepth = FindObjectOfType<MURankingPop>().GetCameraDepthMax() + 1;
		
		if(currentSendCount >= maxSendCount)
		{
			MUCommonPopupSendHeart.ShowPop(currentSendCount, maxSendCount, delegate { }, cameraDepth);
		}
		else
		{
			SendHeart(currentSendCount, maxSendCount, rankingFriend, cameraDepth);
		}
	}
	public void OnClickTimeCheck()
	{
		// A tap opens a 4-second countdown window only when a cooldown is pending and not already
		// shown. The write goes through the content so that Update picks it up.
		if(rankingFriend != null && rankingFriend.sendPossible && rankingFriend.registTime > 0 && rankingFriend.sentShowTime == 0)
		{
			parentContent.SetSentShowTime(rankingFriend.memberNo, GameInfoManager.CurrentMillis.Millis + SENTTIME_SHOW_INTERVAL);
		}
	}
	public void OnClickItem()
	{
		if(rankingFriend != null)
		{
			MURankingFriendInfoPop.ShowPop(rankingFriend);
		}
	}
	
	private void SetData()
	{
		// The CanvasGroup is fetched on first use, so SetData works whenever the setter is first
		// called.
		if(bodyCanvasGroup == null)
		{
			bodyCanvasGroup = GetComponent<CanvasGroup>();
		}

		if(rankingFriend == null)
		{
			bodyCanvasGroup.alpha = 0;
		}
		else
		{
			bodyCanvasGroup.alpha = 1;
			
			try
			{
				// Ranks 1 to 3 take their icon from rankImages by rank minus one; other ranks show
				// text instead.
				if(rankingFriend.rank > 0 && rankingFriend.rank < 4)
				{
					rankIcon.GetComponent<CanvasRenderer>().SetAlpha(1);
					rankText.GetComponent<CanvasRenderer>().SetAlpha(0);
					rankIcon.overrideSprite = rankImages[rankingFriend.rank - 1];
				}
				else
				{
					rankIcon.GetComponent<CanvasRenderer>().SetAlpha(0);
					rankText.GetComponent<CanvasRenderer>().SetAlpha(1);
					
					// 누구하나 0위라 0 표시하고 누구하나 점수를 올리지 않아 0 표시하는 상황.. 비즈니스 로직이 맘에 안듦
					if(rankingFriend.rank == 0)
					{
						rankText.text = "-";
					}
					else
					{
						rankText.text = rankingFriend.rank.ToString();
					}
				}
				
				badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(rankingFriend.tc).id);
				badgeIcon.SetNativeSize();
				
				levelText.text = string.Format("LV. {0}", rankingFriend.level);
				int nameTextLength = 8;
				nameText.text = StringUtil.Cutting(rankingFriend.name, nameTextLength);
				
				characterIcon.overrideSprite = MUCharacterSpriteManager.GetSprite(rankingFriend.first);
				characterIcon.SetNativeSize();
				
				thumb.SetImageURL(rankingFriend.imageUrl);
				
				// A zero score hides the score and theme icon and shows the localized no-score
				// message in their place.
				if(rankingFriend.score == 0.0)
				{
					scoreText.text = string.Empty;
					themeIcon.enabled = false;
					noScoreText.text = LRLocalize.GetText(LRLanguage.TextType.CM_MSG_NO_SCORE);
				}
				else
				{
					noScoreText.text = string.Empty;
					scoreText.text = rankingFriend.score.ToString("n0");
					themeIcon.enabled = true;
					themeIcon.sprite = GetThemeSprite(rankingFriend.themeId);
					themeIcon.SetNativeSize();
				}
				
				// 버튼 셋팅
				if(rankingFriend.mid.Equals(MUPreference.GetUserMid()))
				{
					// The player's own row gets the highlight image and no buttons.
					sendButton.SetActive(false);
					offButton.SetActive(false);
					Sent.SetActive(false);
					me.enabled = true;
				}
				else
				{
					me.enabled = false;
					// For another player, the send button shows when sending is allowed and
					// nothing was sent, Sent shows while a registTime is set, and the off button
					// shows when sending is not allowed.
					sendButton.SetActive(rankingFriend.sendPossible && rankingFriend.registTime == 0);
					Sent.SetActive(rankingFriend.sendPossible && rankingFriend.registTime > 0);
					offButton.SetActive(!rankingFriend.sendPossible);
					
					// Clearing the callback means a fade that finishes later cannot write 0 for
					// whatever record this row now holds.
					sentTimeText.GetComponent<STweenAlpha>().OnComplete = null;
					if(rankingFriend.sentShowTime > 0)
					{
						long currentTime = GameInfoManager.CurrentMillis.Millis;
						
						if(currentTime > rankingFriend.sentShowTime)
						{
							// An expired window is cleared through the content, which refreshes
							// the list and repaints this row with the text hidden.
							parentContent.SetSentShowTime(rankingFriend.memberNo, 0);
						}
						else
						{
							sentTimeText.GetComponent<CanvasGroup>().alpha = 1;
						}
					}
					else
					{
						sentTimeText.GetComponent<CanvasGroup>().alpha = 0;
					}
				}
			}
			catch(Exception e)
			{
                // An exception while filling the row is only logged, so the row can be left partly
                // filled.
                CommonDebugLog.LogError( e.Message );
            }
		}
	}
	private void SendHeart(int currentCount, int maxCount, LRGameRanking friend, float cameraDepth)
	{
		// The server request happens only in the popup's confirm callback; the second delegate
		// does nothing.
		MUCommonPopupSendHeart.ShowPop(currentCount, maxCount, friend.name, delegate
		{	
			LRServerAPI.SendHeart(friend.memberNo, friend.mid, (ResSendHeart res) =>
			{
				LRReward reward = new LRReward();
				reward.amount = res.addPoint;
				reward.category = ItemCategory.CURRENCY;
				reward.itemId = 110004;
				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.SENT_HEART_TO_FRIEND), reward, false);
				
				// This stores the server's registTime and opens a 4-second countdown window for
				// this friend in the shared data.
				parentContent.UpdateData(friend.memberNo, res.registTime, GameInfoManager.CurrentMillis.Millis + SENTTIME_SHOW_INTERVAL);
				
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_collect_reward));
				
				/// *동료 관련 Push Message 전송*
				if(res.result != 10004)		// 일 최대량도 보내긴하지만 푸시메세지는 크게 상관없다는 판단.
				{
					List<string> mid = new List<string>();
					mid.Add(friend.mid);
					List<LGMessageType> pushList = new List<LGMessageType>();
					pushList.Add(LGMessageType.heart_send_1);
					pushList.Add(LGMessageType.heart_send_2);
					pushList.Add(LGMessageType.heart_send_3);
					// Random.Range with int bounds excludes the upper bound, so one of the three
					// messages, index 0 to 2, is picked at random.
					LineManager.SendLineMessage(mid, pushList[UnityEngine.Random.Range(0, pushList.Count)], 
						(int result) =>
						{
							if(result != 0)
							{
								Debug.LogError(LRLocalize.GetText(LRLanguage.TextType.ERROR_SEND_HEART_FAIL) + "CODE: " + result);
							}
						});
				}
			});
		}, delegate {}, cameraDepth);
	}
	private Sprite GetThemeSprite(int themeId)
	{
		switch((LRThemeNo)themeId)
		{
		case LRThemeNo.GARDEN:
			return themeImages[0];
		case LRThemeNo.SPACE:
			return themeImages[1];
		case LRThemeNo.WEST:
			return themeImages[2];
		case LRThemeNo.FOREST:
			return themeImages[3];
		// Unknown theme ids fall back to the first sprite, the same one as GARDEN.
		default:
			return themeImages[0];
		}
	}
}
