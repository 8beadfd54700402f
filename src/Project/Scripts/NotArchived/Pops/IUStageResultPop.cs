/*
 * Shows the stage result popup after a run. Show stores how the run stopped, fills the view in
 * Init, reports the result to the server, and opens the popup only inside the server callback,
 * after an optional tutorial-state update. When the show tween completes, result music starts and
 * ShowEffect plays the clear or fail stamp, picks the visible buttons and hands over to
 * ShowSubPopup. ShowSubPopup reveals the button group, on a first clear only after the reward
 * popup closes. IsClearStage is recomputed at each step from the same flags, and the button
 * handlers leave through InGameManager.GoToStage.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class IUStageResultPop : UEPopup
{
	private const float TWEEN_DURATION = 0.4f;
	// 스태이지 클리어.
	[SerializeField] private GameObject clearTitle;
	// 스태이지 실패.
	[SerializeField] private GameObject failTitle;

	[SerializeField] private Text stageThemeText;
	[SerializeField] private Text stageText;
	[SerializeField] private Image stageImage;
	[SerializeField] private Text missionText;
	[SerializeField] private Image stageArrowImage;
	[SerializeField] private Text missionStateText;
	[SerializeField] private Sprite arrowUp;
	[SerializeField] private Sprite arrowDown;
	[SerializeField] private Text coinRewardText;

	[SerializeField] private GameObject addRewardGroup;
	[SerializeField] private Text addRewardTitleText;
	[SerializeField] private GameObject buttonGroup; //스탬프 처리까지 마친 후 뷰를 바로 보여주기 위함.
	[SerializeField] private GameObject closeButton;
	
	[SerializeField] private GameObject nextButton; // fail 시 retry와 bottom 사이즈를위해 초기에는 disable 
	[SerializeField] private GameObject retryButton;
	[SerializeField] private Text failDescText;

	// 스태이지 성공/실패 애니메이션 플레이어.(retry까지만 play)
	[SerializeField] private Animator stempClearAnimator;
    [SerializeField] private Animator stempFailAnimator;
    
	[SerializeField] private Camera characterCamera;
	[SerializeField] private STweenAlpha completeTweenAlpha;
	[SerializeField] private GameObject completeEffect;
	[SerializeField] private MUCharacterRenderTarget characterRenderTarget;
	
	[SerializeField] private MUCharacterControlView characterControlView;
	
	/// <summary>
	/// Set by Show. Either flag forces a failed result in IsClearStage, and a pause stop also
	/// selects the pause fail message in Init.
	/// </summary>
	private bool isPauseStop = false;
	private bool isGameOverStop = false;

	/// <summary>
	/// Stopped and released when the okay button is pressed, if set.
	/// </summary>
	private AudioObject scoreSound = null;
	
	/// <summary>
	/// Mission categories whose progress arrow points down in Init; any other non-boss category
	/// shows the up arrow.
	/// </summary>
	private LRStageMissionCategory[] STAGE_UNDER_TYPE = { 
		LRStageMissionCategory.RUN_TIME, 
		LRStageMissionCategory.CRASH_UNDER, 
		LRStageMissionCategory.JUMP_UNDER, 
		LRStageMissionCategory.SLIDE_UNDER, 
		LRStageMissionCategory.CHERRY_UNDER,
		LRStageMissionCategory.BIGJUMP_UNDER
	};

	/// <summary>
	/// Rich-text colors for the current point count in missionStateText, chosen by clear or fail.
	/// </summary>
	private string completeTextColor = "#02B7FB";
	private string failTextColor = "#959595";

	private int lastTrophyCount;  // 갱신 됐는지 체크.

	/// <summary>
	/// Static entry point: fetches the INGAME_RESULT_STAGE popup instance from LRUIManager and
	/// shows it; both flags default to false, meaning a normal finish.
	/// </summary>
	public static void ShowPop(bool isPause = false, bool isGameOver = false)
	{
		LRUIManager.GetInstantiateComponent<IUStageResultPop>(UIComponents.INGAME_RESULT_STAGE).Show(isPause, isGameOver);
	}

	public override bool Closeable
	{
		get { return false; }
	}

	protected override void Start()
	{
		base.Start();
		// Loads the INGAME_UI_RESULT sound component before any result sound is played.
		GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.INGAME_UI_RESULT);
	}

	protected override void OnCompleteShow(object[] onCompleteParms = null)
	{
		base.OnCompleteShow();
		// Every sound is stopped before the result BGM starts, so in-game audio does not overlap
		// it.
		GameObjectSingleton<SoundManager>.Instance.StopAll();
		GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui_result));
		StartCoroutine(ShowEffect());
	}

	/// <summary>
	/// The flags must be stored before Init runs, because Init and every IsClearStage call read
	/// them.
	/// </summary>
	public void Show(bool isPause, bool isGameOver)
	{
		this.isPauseStop = isPause;
		this.isGameOverStop = isGameOver;
		Init();
		
		// Sends chapter, stage, play conditions, the clear result and whether the stage was
		// cleared before. The popup becomes visible only inside the response callback, so nothing
		// is shown until the response arrives.
		LRServerAPI.StageGameResult(
			InGameParameters.StageInfo.chapterId,
			InGameParameters.StageInfo.stageId,
			InGameParameters.ConditionList[0].GetStageGameCondition(true, true), 
			InGameParameters.RebirthCondition.GetStageGameCondition(false, false),
			IsClearStage(),
			InGameParameters.StageInfo.clearBefore,
			delegate(ResStageGameUpdate resp) {
				SendGrowthyPlayEnd(resp);
				SendGrowthyStageMission();

				if (InGameParameters.IsStageTutorial) {
					LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_STAGE);
				}

				// When a tutorial state change is pending, it is sent to the server first, and the
				// popup shows only after that second response.
				if (GameInfoManager.TutorialUpdate) {
					LRServerAPI.UpdateTutorialState(delegate(ResUpdateTutorialState res) {
						base.Show(TWEEN_DURATION, true);
					});
				} else {
					base.Show(TWEEN_DURATION, true);
				}

			}
		);

	}


	/// <summary>
	/// 버튼 update (확인).
	/// </summary>
	public void OnClickOkay()
	{
		if (scoreSound != null) {
			scoreSound.Stop();
			scoreSound = null;
		}
		
		bool isClear = IsClearStage();
		// Worked example: after a first clear of stage 3 the call is GoToStage(4, -1); a repeat
		// clear or any fail goes to GoToStage(0, 0).
		int nextCahpterSeq = InGameParameters.StageInfo.stageSeq + 1;
		if (InGameParameters.StageInfo.clearBefore == false && isClear == true) {
			// 다음 스테이지 해금(보수 획득 팝업 띄우기).
			InGameManager.GoToStage(nextCahpterSeq, -1); // 다음 스테이지로 하나 증가해서 보낸다.
			return;
		}
		
		// 0번 스테이지로 돌아감.
		InGameManager.GoToStage(0, 0);
	}

	/// <summary>
	/// 버튼 update (다음 스테이지).
	/// Next 버튼을 눌렀을 때 보여 줄 스테이지 선택 팝업 또는 스테이지 준비 화면...
	/// </summary>
	public void OnClickNext()
	{
		// Looks up the next stage in the same chapter. If it exists and is unlocked, GoToStage(0,
		// next) is called, otherwise GoToStage(next, 0); for example, from stage 5 with stage 6
		// locked or missing, the call is GoToStage(6, 0).
		int nextStageSeq = InGameParameters.StageInfo.stageSeq + 1;

		LRStageInfo stageInfo = GameInfoManager.GetChapter(InGameParameters.StageInfo.chapterId).stageInfos.Find((stage) => {
			return stage.stageSeq == nextStageSeq;
		});

		if (stageInfo != null && stageInfo.state != LRStageState.LOCKED) {
			InGameManager.GoToStage(0, nextStageSeq);
		} else {
			InGameManager.GoToStage(nextStageSeq, 0);
		}
	}

	/// <summary>
	/// 버튼 update (다시 시작).
	/// </summary>
	public void OnClickRetry()
	{
		int curStageSeq = InGameParameters.StageInfo.stageSeq;
		// Retry passes 0 as the first argument and the current stage sequence as the second.
		InGameManager.GoToStage(0, curStageSeq); // 0 부터 시작해서 갱신할 필요 없음.
	}

	/**
	 * 아래로 내려가는 스테이지 씬인지 판단 한다.
	 */
	private bool isStageUnderType()
	{
		// Linear scan of STAGE_UNDER_TYPE against the current mission category.
		for (int i = 0; i < STAGE_UNDER_TYPE.Length; i++) {
			if (InGameParameters.StageInfo.missionCategory == STAGE_UNDER_TYPE[i]) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fills the popup from InGameParameters before it is shown and hides the button group until
	/// the stamp sequence ends; it expects StageInfo to be set.
	/// </summary>
	private void Init()
	{
		bool isClear = IsClearStage();
		clearTitle.SetActive(isClear);
		failTitle.SetActive(!isClear);
		
		if (GameInfoManager.GetAccount() != null) {
			LRChapter chapter = GameInfoManager.GetChapter(InGameParameters.StageInfo.chapterId);
			stageThemeText.text = chapter.chapterName;
		}

		stageImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.StageInfo.missionCategory);
		stageImage.SetNativeSize();
		
		// stage 번호.
		stageText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_TITLE)
			, InGameParameters.StageInfo.stageSeq);
		

		// 미션 목표.
		// 달려라. 장애물을 뛰어넘어 달려라! {0}점을 기록하세요!!
		if (InGameParameters.StageInfo.missionDesc != null)
		{
			// A missionDesc holding a {0} placeholder gets the maximum point value filled in;
			// otherwise it is shown as is, and a null missionDesc leaves the previous text.
			if (InGameParameters.StageInfo.missionDesc.IndexOf("{0}") >= 0)
			{
				missionText.text = string.Format(InGameParameters.StageInfo.missionDesc, InGameParameters.StageInfoMaxPoint);
			}
			else
			{
				missionText.text = InGameParameters.StageInfo.missionDesc;
			}
		}
		

		// 획득 내역.
		missionStateText.supportRichText = true;

		// Message selection order: a pause stop wins, then a failed run with zero energy, then a
		// failed boss run with zero points, and only otherwise the points line with its arrow.
		if (isPauseStop) {
			#region # 일시 정지후 Gameset 텍스트.
			// 일시 정지를 해서 실패 한 경우 fail text.
			missionStateText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_RESULT_STAGE_PAUSE_FAIL);
			stageArrowImage.gameObject.SetActive(false);
			#endregion
		} else if (!isClear && InGameParameters.CurrentEnergy == 0f) {
			#region # 에너지가 0인상태에서 Game over.
			if (InGameParameters.StageInfo.missionType == LRStageMissionType.NORMAL) {
				// 에너지가 0인 상태에서 Game over.
				missionStateText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_RESULT_STAGE_NORMAL_FAIL);
			} else if (InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS) {
				missionStateText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_RESULT_STAGE_BOSS_FAIL);
			}
			stageArrowImage.gameObject.SetActive(false);
			#endregion
		} else if (!isClear && InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS 
			&& InGameParameters.StageInfoCurPoint == 0) {
			#region # 보스 스테이지에서 아픈 경우.
			// 보스 스테이지에서 아픈(푸핫을 받은) 경우.
			missionStateText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_MSG_RESULT_STAGE_BOSS_FAIL);
			stageArrowImage.gameObject.SetActive(false);
			#endregion
		} else {
			#region # 스테이지 정보에 맞는 미션 검사 처리.
			
			// Example: a cleared run with 1250 of 1200 points gives "<color=#02B7FB>1250</color> /
			// 1200", and the :0 format shows each value as a whole number.
			missionStateText.text = string.Format("<color={0}>{1:0}</color> / {2:0}",
				isClear ? completeTextColor : failTextColor,
				InGameParameters.StageInfoCurPoint,
				InGameParameters.StageInfoMaxPoint);
			
			// Boss missions never show the arrow; other missions point it down for under-type
			// categories and up for the rest.
			if (InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS) {
				stageArrowImage.gameObject.SetActive(false);
			} else {
				stageArrowImage.gameObject.SetActive(true);
				stageArrowImage.sprite = isStageUnderType() ? arrowDown : arrowUp;
			}
			#endregion
		}
		

		// 획득한 금화.
		coinRewardText.text = string.Format("{0:0}", InGameParameters.CalcTotalGoldAmount(false, false, false).ToString("n0"));
		// 서버에서 내려온 진행아이템 정보로 진행 획득 아이템을 보여주기 위한 개수.
		int addRewardCount = InGameParameters.StageInfo.rewards == null ? 0 : InGameParameters.StageInfo.rewards.Count;

		// Reward rows appear only for a clear with at least one reward; the title tells a
		// repeat-clear reward apart from a first-clear reward.
		if (isClear == true && addRewardCount > 0) {
			addRewardTitleText.gameObject.SetActive(true);
			addRewardGroup.SetActive(true);
			if (InGameParameters.StageInfo.clearBefore == true) {
				addRewardTitleText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_RETRY_REWARD);
			} else {
				addRewardTitleText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_REWARD);
			}

			Transform originItemTransform = null;
			Transform itemTransform = null;

			// The first child of addRewardGroup is the template: it is reused for reward 0 and
			// cloned for each further reward, so the group must already hold one child with an
			// MUStageReadyRewardItem. Three rewards give the template plus two clones.
			for (int i = 0; i < addRewardCount; i++) {
				if (i == 0) {
					//첫 번째는 기존 오브젝트 사용
					originItemTransform = addRewardGroup.transform.GetChild(0);
					itemTransform = originItemTransform;
				} else {
					//두 번째 부터는 복사하여 등록
					GameObject itemObject = Instantiate (originItemTransform.gameObject) as GameObject;
					itemTransform = itemObject.transform;
					itemTransform.SetParent (addRewardGroup.transform , false);
				}

				MUStageReadyRewardItem rewardItem = itemTransform.GetComponent<MUStageReadyRewardItem>();
				LRReward reward = InGameParameters.StageInfo.rewards[i];
				rewardItem.Reward = reward;
			}
		} else {
			addRewardTitleText.gameObject.SetActive(false);
			addRewardGroup.SetActive(false);
		}
		
		//스탬프 처리까지 마친 후 뷰를 바로 보여주기 위함.
		buttonGroup.SetActive(false);
		
		// The fail description comes from StageInfo.failDesc and is blanked on a clear.
		if (isClear) {
			failDescText.text = string.Empty;
		} else {
			failDescText.text = InGameParameters.StageInfo.failDesc;
		}
		
		lastTrophyCount = (int)GameInfoManager.GetAccount().trophy;
	}

	/// <summary>
	/// On a clear, shows the character on a render target with a fading effect for five seconds of
	/// scaled time, then hides it and plays the clear stamp; on a fail, plays the fail stamp and
	/// sounds at once. Both paths then set up the buttons.
	/// </summary>
	private IEnumerator ShowEffect()
	{
		bool isStageClear = IsClearStage();
		
		if (isStageClear)
		{
			characterCamera.gameObject.SetActive(true);
			completeTweenAlpha.Begin();
			completeEffect.SetActive(true);
			characterRenderTarget.gameObject.SetActive(true);
			characterRenderTarget.SetCharacter(InGameParameters.RunnerList[0].itemId, LRPopCharacterLayer.POP_CHA_RESULT_LAYER);
			characterControlView.ShopUpgradeCharacterShow();
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_stage_clear));
			
			yield return new WaitForSeconds(5f);
			completeTweenAlpha.Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
			
			characterRenderTarget.gameObject.SetActive(false);
			completeEffect.SetActive(false);
			characterCamera.gameObject.SetActive(false);
			
			stempClearAnimator.Play("Play");
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_stamp_d));
		}
		else
		{
            stempFailAnimator.Play("Play");
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_stamp_d));
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_stage_failed));
        }
		
			
		#region # 스탬프 이펙트 타임을 계산(마지막 스테이지일 경우, 다음의 버튼 활성 비활성 처리.)
		/* 스탬프 이펙트 타임을 계산(마지막 스테이지일 경우, 다음의 버튼 활성 비활성 처리.
		 * 사용자가 현재 모든 스테이지 셋팅한 값 이상의 경우, 0값에 밀려서 갈 수 있음. (해결)
		 **/
		/**
		 * 다음 버튼 활성 비활성 처리를 하기 위해 경험한 스테이지 양 체크.
		 */
		bool isNextStage = true;

		// stageNum is the chapter's stage count; when the current sequence is equal or higher,
		// this is the last stage and the next button stays hidden. A 10-stage chapter at stage 10
		// gives isNextStage false.
		int stageAmount = GameInfoManager.GetChapter((LRChapterID)(InGameParameters.StageInfo.chapterId)).stageNum;
		
		if (stageAmount <= InGameParameters.StageInfo.stageSeq) {
			isNextStage = false;
		}
		closeButton.SetActive(true);
		// Next appears only on a clear with a following stage, retry only on a fail, and close
		// always.
		nextButton.SetActive(isStageClear && isNextStage);
		retryButton.SetActive(!isStageClear);
		#endregion

		//튜토리얼 체크 후 보상 팝업 보여줌.
		
		if (isStageClear && !LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_MENU_AFTER_STAGE)) {
			// A clear without the after-stage tutorial done waits one second, shows that tutorial,
			// and defers ShowSubPopup until the tutorial popup hides.
			yield return new WaitForSeconds(1f);
			LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_MENU_AFTER_STAGE).SetOnCompleteHide(delegate() {
				ShowSubPopup();
			});
		} else {
			ShowSubPopup();
		}
	}

	private void ShowSubPopup()
	{
		bool isStageClear = IsClearStage();
		
		// On a first clear, the chapter's seq moves to the stage after the current one, and the
		// button group waits until the trophy reward popup hides.
		if (isStageClear && !InGameParameters.StageInfo.clearBefore) // 최초 클리어만.
		{
			#region # 스테이지 클리어 처리.
			LRChapter chapter = GameInfoManager.GetChapter(InGameParameters.StageInfo.chapterId);
			
			// stage 진행에 맞게 계산 처리.(3d에서 보여줄 대문이될 스테이지.)
			chapter.seq = InGameParameters.StageInfo.stageSeq + 1;

			// (보상) 최초 클리어시. 팝업을 보여 주고 버튼 팝업 처리.
			// 보상 팝업.
			MUCommonRewardTrophyPop.ShowPop().SetOnCompleteHide(delegate {
                buttonGroup.SetActive(true);
			});
				

			/*
			 * 선택해서 잠금 해제가 아닌 이상(next)동일 챕터 다음 스테이지 or
			 * 다른 챕터 현재 대문 스테이지만 열리게 처리가능.
			 */
			// 보상이었던(TMAP Excel 상) trophy 모델 데이터 갱신.

			// 현재 트로피를 저장받음.
			int myTrophyCount = (int)GameInfoManager.GetAccount().trophy;

			// For each unlock entry whose max equals the current trophy count and which unlocks a
			// still-locked theme, the current stage is marked CLEARED and the stage at
			// chapter.seq, if present, becomes IDLE.
			foreach (LRTrophyUnlockInfo unlockInfos in GameInfoManager.GetTrophyUnlockInfos())
			{
				if (unlockInfos.max == myTrophyCount) {
					if (unlockInfos.category == LRTrophyUnlockCategory.THEME) {
						
						if (GameInfoManager.GetTheme(unlockInfos.contentId).locked) {
							chapter.stageInfos.Find(sinfo => sinfo.stageSeq == InGameParameters.StageInfo.stageSeq).state = LRStageState.CLEARED;
							
							LRStageInfo cur = chapter.stageInfos.Find(sinfo => sinfo.stageSeq == chapter.seq);
							if (cur != null) {
								cur.state = LRStageState.IDLE;
							}
						}
					}
				}
			}
			#endregion
		} else {
			// Repeat clears and fails show the buttons straight away.
			buttonGroup.SetActive(true);
		}
	}
	/// <summary>
	/// 스테이지 이겨야 할 조건.
	/// 정상 종료, 스테이지 미션을 완수 해서 게임 종료.
	/// </summary>
	/// <value><c>true</c> if this instance is clear stage; otherwise, <c>false</c>.</value>
	private bool IsClearStage()
	{
		// A clear needs no pause or game-over stop, the finished flag, no expired flag, and either
		// the gate flag or a boss mission, so a boss stage clears without the gate flag.
		return !isPauseStop	&& !isGameOverStop 
			&& InGameParameters.StageInfo.finishedFlag
			&& !InGameParameters.StageInfo.expiredFlag
			&& (InGameParameters.StageInfoGateFlag || InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS);
	}

	/**
	 * 그로시 버튼 연동.
	 */
	private void SendGrowthyStageMission()
	{
		// The mission log is sent only for a stage not cleared before, with an id of the form
		// chapterId_stageSeq, such as "2_5".
		if (InGameParameters.StageInfo.clearBefore == false)
		{
			LRGrowthyManager.SendLog(new LRAchievementLogData(LRG_ACHIEVEMENT_TAG.ST_MISSION,
				string.Format("{0}_{1}", InGameParameters.StageInfo.chapterId, InGameParameters.StageInfo.stageSeq), 
				IsClearStage() ? LRG_ACHIEVEMENT_ARLT.SUCCESS : LRG_ACHIEVEMENT_ARLT.FAIL ));
		}
		
		
		// Reward item logs are sent on any clear with rewards, first or repeat. MATERIAL rewards
		// are logged as material, EFFECT and TICKET as consumption, and other categories are
		// skipped.
		if (IsClearStage() && InGameParameters.StageInfo.rewards != null)
		{
			// 획득 진행 아이템 처리. (미션 첫 깬것이 아닌 경우는 보상 없음)
			foreach (LRReward reward in InGameParameters.StageInfo.rewards) 
			{
				if (reward.category == ItemCategory.MATERIAL) 
				{
					LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE
						, LRG_ITEM_ICAT.MATERIAL
						, reward.itemId.ToString()
						, StringUtil.GetRewardEnglishName(reward)
						, reward.amount).ReasonCode(LRG_ITEM_RSN.GAME_PLAY).ReasonDetail("StagePlay:" + InGameParameters.StageInfo.chapterId));
				} 
				else if (reward.category == ItemCategory.EFFECT || reward.category == ItemCategory.TICKET) 
				{
					LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE
						, LRG_ITEM_ICAT.CONSUMPTION
						, reward.itemId.ToString()
						, StringUtil.GetRewardEnglishName(reward)
						, reward.amount).ReasonCode(LRG_ITEM_RSN.GAME_PLAY).ReasonDetail("StagePlay:" + InGameParameters.StageInfo.chapterId));
				}
			}
		}
	}
	

 	/// <summary>
 	/// Builds the play-end log from the run's totals: result, chapter_stage id, total score and
 	/// play time converted to long, gold, runners, boosters and the theme tag. A positive revive
 	/// distance marks the run as revived.
 	/// </summary>
 	private void SendGrowthyPlayEnd(ResStageGameUpdate resp){

		bool isStageClear = IsClearStage();
		LRPlayEndLogData logData = new LRPlayEndLogData(LRG_PLAYEND_TAG.PLAYEND,
			LRG_PLAYEND_GMOD.STAGE, 
			isStageClear ? LRG_PLAYEND_PWIN.WIN : LRG_PLAYEND_PWIN.LOSE, 
			string.Format("{0}_{1}", InGameParameters.StageInfo.chapterId, InGameParameters.StageInfo.stageSeq),
			System.Convert.ToInt64(InGameParameters.CalcTotalScoreAmount(true)), 
			System.Convert.ToInt64(InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.pTimeIGP)) )
				.Coin((int)InGameParameters.CalcTotalGoldAmount(true, true, true))
				.Characters(InGameParameters.RunnerList)
				.Items(InGameParameters.BoostItemList)
				.ModeDetail(GetGrowthyThemeTag());
		
		if (InGameParameters.RebirthCondition.distanceIGP > 0) {
			logData.Revive();
		}
		logData.UserLevel((int)GameInfoManager.GetAccount().level);
		
		LRGrowthyManager.SendLog(logData);
	}

	/// <summary>
	/// Maps ThemeId to a theme tag; unknown theme ids fall back to the garden tag.
	/// </summary>
	LRG_PLAYEND_STR1 GetGrowthyThemeTag(){
		
		switch ((LRThemeNo)InGameParameters.ThemeId) {
			case LRThemeNo.GARDEN:		return 	LRG_PLAYEND_STR1.GARDEN_PICNIC;		

			case LRThemeNo.SPACE:		return 	LRG_PLAYEND_STR1.SPACE_JOURNEY;	

			case LRThemeNo.WEST:		return 	LRG_PLAYEND_STR1.WESTERN_ADVENTRUE;	

			case LRThemeNo.FOREST:		return 	LRG_PLAYEND_STR1.MYSTERIOUS_FOREST;		

			default:					return 	LRG_PLAYEND_STR1.GARDEN_PICNIC;	
	
		}
		
	}
}
