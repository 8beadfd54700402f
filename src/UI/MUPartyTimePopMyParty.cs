/*
 * Shows the player's own party mission: its progress bars, its countdowns, a result stamp and
 * capsule once it ends, a preview of the rewards, the list of helpers and a sale notice. SetInfo
 * supplies the mission data and then rebuilds the layout through SetData and the reward slots
 * through SetRewardInfo. ShowList builds the scroll list separately. Update counts down the wait
 * and close times every frame and calls SetData when either passes. Claiming the reward clears the
 * stored mission, so the view falls back to its disabled canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MUPartyTimePopMyParty : MonoBehaviour
{
	/**
	 * 내 파티타임 정보가 있는 경우
	 */
	[SerializeField]
	private GameObject enabledCanvas;
	[SerializeField]
	private GameObject disabledCanvas;
	[SerializeField]
	private GameObject noHelpCanvas;
	[SerializeField]
	private UEListContainer listContainer;
	[SerializeField]
	private Image missionTypeImage;
	[SerializeField]
	private Image progressBar;
	[SerializeField]
	private Image myProgressBar;
	[SerializeField]
	private Text titleText;
	[SerializeField]
	private Text curValueText;
	[SerializeField]
	private Text maxValueText;
	
	[SerializeField]
	private Text timeText;
	[SerializeField]
	private GameObject timeOverText;
	
	[SerializeField]
	private GameObject buttons;
	
	[SerializeField]
	private GameObject btnEnter;
	[SerializeField]
	private GameObject btnRequest;
	[SerializeField]
	private GameObject btnWait;
	
	[SerializeField]
	private Text waitTimeText;

	[SerializeField]
	private Image[] rewardsIcons;
	[SerializeField]
	private Image[] rewardBackgrounds;
	[SerializeField]
	private Image[] rewardCovers;
	[SerializeField]
	private Sprite[] rewardBgSprites;
	[SerializeField]
	private Sprite[] rewardCoverSprites;
	
	[SerializeField]
	private GameObject result;
	[SerializeField]
	private GameObject stampComplete;
	[SerializeField]
	private GameObject stampFail;
	[SerializeField]
	private GameObject resultCapsuleRed;
	[SerializeField]
	private GameObject resultCapsuleRainbow;
	[SerializeField]
	private GameObject resultCapsuleGold;
	
	[SerializeField]
	private GameObject saleEventNotics;
	[SerializeField]
	private Text saleEventText;

	private LRGameEvent gameEvent;
	
	private LRPartyMyInfo myInfo;
	
	/// <summary>
	/// 도움 준 유저
	/// </summary>
	private List<LRPartyFriend> playList = new List<LRPartyFriend>();
	
	private int lastSecond = 0;
	
	void Update () 
	{
		if(myInfo != null)
		{
			long curMillis = GameInfoManager.CurrentMillis.Millis;
			if(myInfo.nextTime > 0)
			{
				// The wait countdown runs only while nextTime is in the future. Setting it to 0
				// ends the countdown so that SetData re-evaluates the enter and wait buttons once.
				if(myInfo.nextTime > curMillis)
				{
					waitTimeText.text = StringUtil.GetLeftTimeText(myInfo.nextTime);
				}
				else
				{
					myInfo.nextTime = 0;
					SetData();
				}
			}
			
			// After closeTime has passed, SetData is called again here so the layout switches to
			// its result state.
			if(myInfo.closeTime > curMillis)
			{
				timeText.text = StringUtil.GetLeftTimeText(myInfo.closeTime);
			}
			else
			{
				// 수령 가능
				SetData();
			}
		}
		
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
	
	public void SetInfo(LRPartyMyInfo myInfo)
	{
		this.myInfo = myInfo;
		
		if (myInfo != null) 
		{
			this.myInfo.myParty = true;
			// This keeps a reference to joinUser rather than a copy, so the sorting in SetList and
			// the clearing in ClearData act on that same list.
			this.playList = myInfo.joinUser;
		}
		
		SetData();
		SetRewardInfo();
	}
	
	public void ShowList()
	{
		SetList();
	}
	
	public void OnClickShowRewardList()
	{
		MUPartyTimeRewardPop.ShowPop();
	}
	
	/// <summary>
	/// 달리기
	/// </summary>
	public void OnClickEnterParty()
	{
		// If the party cannot be entered, a reset prompt opens instead of the ready popup.
		if(myInfo.CanEnter)
		{
			MUPartyTimeReadyPop.ShowPop(myInfo);
		}
		else
		{
			MUPartyTimeResetMyPartyPop.ShowPop();
		}
	}
	
	/// <summary>
	/// 도움 요청
	/// </summary>
	public void OnClickRequest()
	{
		MUPartyTimeRequestPop.ShowPop(myInfo.partyKey);
	}
	
	/// <summary>
	/// 보상 받기
	/// </summary>
	public void OnClickGetReward()
	{
		LRServerAPI.GetPartyReward(myInfo.partyKey, resp => 
		{
			// 캡슐을 획득
			bool isComplete = myInfo.Complete;
			List<LRPartyFriend> players = new List<LRPartyFriend>();
			foreach(LRPartyFriend fr in playList)
			{
				players.Add(fr);
			}
			
			List<LRReward> normalRewards = new List<LRReward>();
			List<LRReward> completeRewards = new List<LRReward>();

			// The single reward goes into the complete list or the normal list, depending on
			// whether the mission was finished.
			if(isComplete)
			{
				completeRewards.Add(resp.rw);
			}
			else
			{
				normalRewards.Add(resp.rw);
			}
			
			// 캡슐 오픈 팝업
			MUCommonCapsuleOpenPop.ShowPop(normalRewards
				, completeRewards
				, () => 
			{
				// The helper list opens only after a completed mission that had at least one
				// helper.
				if(isComplete && players.Count > 0)
				{
					MUPartyTimeHelperListPop.ShowPop(players);
				}
			}); 
			
			// Clearing first makes SetData show the disabled canvas and makes SetList build a list
			// with a header row only.
			ClearData();
			SetData();
			SetRewardInfo();
			SetList();
			
			GameInfoManager.IsPartyOpend		= false;
			GameInfoManager.HasPartyTimeReward	= false;
			
			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateQuestState);
			
			// 그로스 로그
			LRGrowthyManager.SendLog (new LRAchievementLogData (LRG_ACHIEVEMENT_TAG.PT_MISSION, LRG_PLAYEND_STR1.MYPARTY.ToString (), isComplete ? LRG_ACHIEVEMENT_ARLT.SUCCESS : LRG_ACHIEVEMENT_ARLT.FAIL));
		});
	}
	
	/// <summary>
	/// 내 파티 정보 삭제
	/// </summary>
	private void ClearData()
	{
		myInfo = null;
		playList.Clear();
	}
	
	private void SetData()
	{
		if (myInfo == null) 
		{
			enabledCanvas.SetActive(false);
			disabledCanvas.SetActive(true);
		}
		else
		{
			enabledCanvas.SetActive(true);
			disabledCanvas.SetActive(false);
			
			// 시간 초과, 미션 완료 여부 체크
			bool isTimeOver = myInfo.closeTime <= GameInfoManager.CurrentMillis.Millis;
			bool isComplete = myInfo.Complete;
			if(isComplete)
			{
				isTimeOver = true;
			}
			
			bool canEnter   = myInfo.CanEnter;
				
			missionTypeImage.sprite = MUMissionSpriteManager.GetSprite(myInfo.category);
			missionTypeImage.SetNativeSize();
			
			timeText.gameObject.SetActive(!isTimeOver);
			timeOverText.SetActive(isTimeOver && !isComplete);
			
			// 미션을 완료 했다면
			stampComplete.SetActive(isTimeOver && isComplete);
			// 미션을 완료하지 못했다면
			stampFail.SetActive(isTimeOver && !isComplete);
			
			result.SetActive(isTimeOver);
			if(isTimeOver)
			{
				resultCapsuleRed.SetActive(!isComplete);
				resultCapsuleGold.SetActive(isComplete);
			}
			
			resultCapsuleRainbow.SetActive(false);
			
			buttons.SetActive(!isTimeOver);
			
			btnEnter.SetActive(canEnter);
			btnWait.SetActive(!canEnter);
			
			// desc is used as a format string, and maxPoint fills its {0} placeholder.
			titleText.text = string.Format(myInfo.desc, myInfo.maxPoint);
			// Both bars are fractions of maxPoint. For example, a point of 300 and an ownPoint of
			// 100 against a maxPoint of 1000 fill 0.3 and 0.1.
			progressBar.fillAmount = (float)myInfo.point / (float)myInfo.maxPoint;
			myProgressBar.fillAmount = (float)myInfo.ownPoint / (float)myInfo.maxPoint;
			// The "n0" format adds group separators with no decimals, so 12345 is shown as 12,345
			// in an en-US culture.
			curValueText.text = isComplete ? "CLEAR" : myInfo.point.ToString("n0");
			maxValueText.text = isComplete ? string.Empty : string.Format("/{0:n0}", myInfo.maxPoint);
			
			noHelpCanvas.SetActive(playList.Count == 0);
		}
		
		gameEvent = GameInfoManager.GetGameEvent(GameEventCategory.MY_PARTY_SALE);
		if(gameEvent != null)
		{
			UpdateEventMessage();
		}
	}
	
	private void SetRewardInfo()
	{
		int itemIndex = 0;
		// Slots are filled in order, one for each PARTY_TIME get entry. A material with two such
		// entries therefore fills two slots. The loop stops as soon as every icon slot is used.
		foreach(LRMaterial itemMaterial in GameInfoManager.GetAccount().materials)
		{
			foreach(LRGetInfo getInfo in itemMaterial.getInfos)
			{
				if(getInfo.getType == LRGetType.PARTY_TIME)
				{
					rewardsIcons[itemIndex].overrideSprite = MUMaterialSpriteManager.GetSprite(itemMaterial.itemId);
					rewardsIcons[itemIndex].SetNativeSize();
					
					// Grade is one-based, so grade 1 selects sprite index 0.
					rewardBackgrounds[itemIndex].sprite = rewardBgSprites[(int)itemMaterial.grade - 1];
					rewardBackgrounds[itemIndex].SetNativeSize();
					rewardCovers[itemIndex].sprite = rewardCoverSprites[(int)itemMaterial.grade - 1];
					rewardCovers[itemIndex].SetNativeSize();
					
					++itemIndex;
					if(itemIndex == rewardsIcons.Length)
						return;
				}
			}
			
			if(itemIndex == rewardsIcons.Length)
				return;
		}
	}
	
	private void SetList()
	{
		// There is a header row, then one row per helper, then a trailing empty row. For example,
		// 3 helpers give 5 rows: row 0 is the header, rows 1 to 3 are helpers and row 4 is empty.
		// A null list gives a single header row, and scrolling is then turned off.
		int listCount = (playList == null) ? 1 : (playList.Count + 2);
		listContainer.ParentScrollRect.enabled = listCount > 1;
		
		if(playList != null)
		{
			// The helpers are sorted in place by ascending ranking, which changes the shared
			// joinUser list as well.
			playList.Sort(delegate(LRPartyFriend a, LRPartyFriend b) 
			{ 
				return a.ranking.CompareTo(b.ranking); 
			});
		}
		
		
		listContainer.InitListData(listCount, (index, item) =>
		{
			if(index == 0)
			{
				item.GetComponent<MUPartyTimeMyPartyItem>().MyInfo = myInfo;
			}
			else if(index == listCount - 1)
			{
				item.GetComponent<MUPartyTimeMyPartyItem>().PartyFriend = null;
			}
			else
			{
				item.GetComponent<MUPartyTimeMyPartyItem>().PartyFriend = playList[index - 1];
			}
		});
	}


	private void UpdateEventMessage()
	{
		if(GameInfoManager.OnTime(gameEvent.pStart, gameEvent.pEnd))
		{
			if(!saleEventNotics.activeSelf)
			{
				saleEventNotics.SetActive(true);
			}
			
			string text = LRLocalize.GetText(LRLanguage.TextType.PT_MSG_EVENT_MY_PARTY_SALE);
			string time = StringUtil.GetLeftTimeText(gameEvent.pEnd);
			
			saleEventText.text = string.Format("{0} {1}", text, time);
		}
		else if(gameEvent.pEnd < GameInfoManager.CurrentMillis.Millis)
		{
			// Once the sale has ended, the event is dropped and the notice is hidden. Before the
			// sale starts, nothing changes.
			gameEvent = null;
			saleEventNotics.SetActive(false);
		}
	}
}
