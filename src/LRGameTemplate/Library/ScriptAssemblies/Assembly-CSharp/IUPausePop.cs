/*
 * Pause popup that shows progress for the current game mode and lets the player resume or quit to
 * the main screen. The static instance is found or created once by SetInit; OnDestroy clears it so
 * the next ShowPop builds it again. Show fills in the panel for the mode and blocks the pause
 * button. OnCompleteShow turns the master volume down and pauses looping effects. OnClickContinue
 * hides the popup, and OnCompleteHide then restores the audio and hands off to IUCount in PAUSE
 * mode, which resumes the game after its countdown.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class IUPausePop : UEPopup
{
	private const float TWEEN_DURATION = 0.2f;
	private const float NORMAL_TIME_SCALE = 1f;
	private const float PAUSE_VOLLUME = 0.2f;
	private const float NORMAL_VOLLUME = 1f;
	private const int MAX_EPISODE_SHOW_COUNT = 3;

	/// <summary>
	/// Holds the single pause popup that ShowPop reuses; it is null until SetInit runs and again
	/// after the popup is destroyed.
	/// </summary>
	private static IUPausePop instance;

	[SerializeField, Header("EpisodeMission")]
	private CanvasGroup eMissionStateCanvas;
	[SerializeField]
	private GameObject eMissionContainer;
	[SerializeField]
	private GameObject eMissionAllClearText;
	[SerializeField]
	private GameObject eMissionLock;
	[SerializeField]
	private GameObject eMissionItemPrefab;

	[SerializeField, Space(10f)]
	private CanvasGroup partyTimeCanvas;
	[SerializeField]
	private MUURLImage thumb;
	[SerializeField]
	private Image badgeIcon;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Text partyFriendText;
	[SerializeField]
	private Text titleText;
	[SerializeField]
	private Image missionTypeImage;
	[SerializeField]
	private Image gageMe;
	[SerializeField]
	private Image gageParty;
	[SerializeField]
	private Text maxValueText;
	[SerializeField]
	private Text curvalueText;
	[SerializeField]
	private Text myAchievePercentText;
	
	[SerializeField]
	private CanvasGroup stageMissionCanvas;
	[SerializeField]
	private Image stageMissionImage;
	[SerializeField]
	private Text stageTitleText;
	[SerializeField]
	private Text stageStateText;
	[SerializeField]
    private Image stageMissionArrowImage;
    [SerializeField]
    private Sprite stageArrowUp;
    [SerializeField]
    private Sprite stageArrowDown;

	[SerializeField]
	private GameObject mainButton;
	[SerializeField]
	private GameObject mainDimedButton;
	
	/// <summary>
	/// Up to MAX_EPISODE_SHOW_COUNT item views, created on first use and reused on later pauses.
	/// </summary>
	private IUPauseEpisodeMissionItem[] episodeMissionItems;
	/// <summary>
	/// Width of the full gauge, read once from gageMe before the bars are resized; a zero value
	/// means it has not been read yet.
	/// </summary>
	private float partyGaugeLength;
    /// <summary>
    /// Mission categories where the goal is to stay at or below the target, so going over it fails
    /// the mission.
    /// </summary>
    private LRStageMissionCategory[] STAGE_UNDER_TYPE = new LRStageMissionCategory[] {
			LRStageMissionCategory.RUN_TIME,
			LRStageMissionCategory.CRASH_UNDER,
			LRStageMissionCategory.JUMP_UNDER,
			LRStageMissionCategory.SLIDE_UNDER,
			LRStageMissionCategory.CHERRY_UNDER,
			LRStageMissionCategory.BIGJUMP_UNDER
		};
    private string defaultTextColor = "#FFFFFF";
    private string completeTextColor = "#02B7FB";
    private string failTextColor = "#959595";

	/// <summary>
	/// Returns early when an instance already exists. Otherwise it uses one found in the scene or
	/// instantiates one, and starts it inactive until Show.
	/// </summary>
	public static void SetInit()
	{
		if (instance != null)
		{
			return;
		}

		instance = GameObject.FindObjectOfType<IUPausePop>();

		if (instance == null)
		{
			instance = LRUIManager.GetInstantiateComponent<IUPausePop>(UIComponents.INGAME_PAUSE);
		}

		instance.gameObject.SetActive(false);
	}

	public static void ShowPop(float waitTime = TWEEN_DURATION)
	{
		SetInit();
		instance.Show(waitTime);
	}

	public void OnDestroy()
	{
		instance = null;
	}

	public void Show(float waitTime)
	{
		// The base Show starts first, then the panel contents are filled in, and only then is the
		// pause button disabled while the popup is open.
		base.Show(waitTime, true);

		Init();

		EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam[] { new EventParam(false) });
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);
		
		// Lowers the master volume while paused.
		AudioListener.volume = PAUSE_VOLLUME;

		if (GameObjectSingleton<SoundManager>.Instance.IsEffectPlay)
		{
            foreach (var audio in GameObject.FindObjectsOfType<AudioObject>())
	        {
				if( audio.category.Name.Equals("BGM") || audio.category.Name.Equals("InGameCommon_BGM"))
					continue;

                // Only looping effects are paused; one-shot sounds are left to finish on their
                // own.
                if (audio.audioItem.Loop == AudioItem.LoopMode.LoopSequence
                    || audio.audioItem.Loop == AudioItem.LoopMode.LoopSubitem)
                {
                    audio.Pause();
                }
	        }
		}
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
        // Replaces the base hide handling: it sets completeHide itself and deactivates the object.
        // Play then resumes only when IUCount finishes its PAUSE countdown, not here.
        completeHide = true;
		gameObject.SetActive(false);
		IUCount.ShowPop(IUCount.CountType.PAUSE);

		AudioListener.volume = NORMAL_VOLLUME;
		
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam[] { new EventParam(true) });
		
		if (GameObjectSingleton<SoundManager>.Instance.IsEffectPlay)
		{
            foreach (var audio in GameObject.FindObjectsOfType<AudioObject>())
	        {
                if (audio.category.Name.Equals("BGM") || audio.category.Name.Equals("InGameCommon_BGM"))
					continue;
				
                // Unpauses every non-BGM audio object that is paused, not only the looping effects
                // paused on show.
                if (audio.IsPaused(true))
                {
                    audio.Unpause();
                }

	        }
		}
	}

	public void OnClickMain()
	{
		// Does nothing once the game is already over.
		if (InGameManager.IsGameOver)
			return;

		// Volume and time scale go back to normal before the stage is stopped and GameOver is
		// called.
		AudioListener.volume = NORMAL_VOLLUME;
		InGameManager.SetTimeScale(NORMAL_TIME_SCALE);
		CameraSelector.StopCamera();
		PlayerController.StopPlayer(true);
		InGameManager.StopPlayStage();
		InGameManager.GameOver(true, true, true, true);
	}

	public void OnClickContinue()
	{
		Hide(TWEEN_DURATION, true);
	}
	
	private void Init()
	{
        if( ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_NORMAL
            || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL
            || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER ) )
        {
			
            // Episode Mission
            eMissionStateCanvas.alpha = 1f;
            partyTimeCanvas.alpha = 0f;
            stageMissionCanvas.alpha = 0f;

            // The episode mission list stays locked in free-character mode or until the unlock
            // tutorial is done.
            if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_FREECHARACTER || !LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION))
            {
                eMissionContainer.SetActive(false);
                eMissionLock.SetActive(true);
            }
            else
            {
                eMissionContainer.SetActive(true);
                eMissionLock.SetActive(false);

                int NumMissionAchieved = SetEpisodeMissions();
                // A count of zero means there were no missions to show, so the all-clear text is
                // turned on.
                if (NumMissionAchieved == 0)
                {
                    eMissionAllClearText.SetActive(true);
                }
            }



			// During a tutorial that is not auto-playing, the main button is swapped for its
			// dimmed version.
			if (InGameParameters.IsTutorial && ! GameObjectSingleton<IUTutorialManager>.GetInstance().IS_AUTO_PLAY)
			{
				mainButton.SetActive(false);
				mainDimedButton.SetActive(true);
			}
			else
			{
				mainButton.SetActive(true);
				mainDimedButton.SetActive(false);
			}
		}
        else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME)
        {
			// in party
			if (partyGaugeLength == 0f)
			{
				// Reads the width from the layout once, before any sizeDelta change here, so later
				// pauses scale from the full width.
				partyGaugeLength = gageMe.rectTransform.rect.width;
			}

            eMissionStateCanvas.alpha = 0f;
            partyTimeCanvas.alpha = 1f;
            stageMissionCanvas.alpha = 0f;

			if (InGameParameters.PartyInfo.myParty)
			{
				thumb.SetImageURL( GameInfoManager.GetAccount().imageUrl );
				badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).id);
				badgeIcon.SetNativeSize();

				levelText.text = string.Format("LV.{0}",  GameInfoManager.GetAccountLevel());

				partyFriendText.text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_MY_PARTY);
			}
			else
			{
				thumb.SetImageURL( InGameParameters.PartyInfo.img );
				badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite(GameInfoManager.GetBadge(InGameParameters.PartyInfo.tc).id);
				badgeIcon.SetNativeSize();

				levelText.text = string.Format("LV.{0}",  InGameParameters.PartyInfo.userLevel );

				partyFriendText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_FRIENDS_PARTY), StringUtil.Cutting(InGameParameters.PartyInfo.userName, 10));
			}

			titleText.text = string.Format(InGameParameters.PartyInfo.desc, InGameParameters.PartyInfo.maxPoint);
			missionTypeImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.PartyInfo.category);
			missionTypeImage.SetNativeSize();
			// Refreshes the total score before scoreIGP is read as this run's contribution.
			InGameParameters.RefreshTotalScore();

			int partyTotalPoint = InGameParameters.PartyInfo.maxPoint;
        	int point = InGameParameters.PartyInfo.point;
            int myPoint = (int)InGameParameters.scoreIGP;

			maxValueText.text = string.Format("/{0:n0}", partyTotalPoint);
			curvalueText.text = string.Format("{0:n0}", point + myPoint);
			// The combined bar is capped at full width, but the party bar is not. For example, a
			// width of 300 with point 400, myPoint 200 and max 1000 gives 180 and 120, and the
			// text shows 20.0%.
			gageMe.rectTransform.sizeDelta = new Vector2(partyGaugeLength * Mathf.Min(1f, ((float)point + myPoint) / partyTotalPoint), gageMe.rectTransform.rect.height);
			gageParty.rectTransform.sizeDelta = new Vector2(partyGaugeLength * point / partyTotalPoint, gageParty.rectTransform.rect.height);
			myAchievePercentText.text = string.Format("{0:0.0}%", myPoint / (float)partyTotalPoint * 100f);
		} else if ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION ) {
            // 스테이지 미션
            #region StageMission
            eMissionStateCanvas.alpha = 0f;
            partyTimeCanvas.alpha = 0f;
            stageMissionCanvas.alpha = 1f;

            // Stage Mission
            stageMissionImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.StageInfo.missionCategory);
            stageMissionImage.SetNativeSize();

            if (InGameParameters.StageInfo.missionDesc != null)
            {
                // Fills {0} with the target only when the description holds that placeholder;
                // otherwise the text is used as it is.
                if (InGameParameters.StageInfo.missionDesc.IndexOf("{0}") >= 0)
                {
                    stageTitleText.text = string.Format(InGameParameters.StageInfo.missionDesc, InGameParameters.StageInfoMaxPoint );
                }
                else
                {
                    stageTitleText.text = InGameParameters.StageInfo.missionDesc;
                }
            }

            string textColor = defaultTextColor;
            bool underType = IsStageUnderType();

            // For normal missions, reaching the target turns the count to the complete color. For
            // under-type missions, going over it turns it to the fail color. For example, with a
            // max of 10, 10 completes a normal mission, and 11 fails an under mission.
            if (!underType && InGameParameters.StageInfoCurPoint >= InGameParameters.StageInfoMaxPoint)
            {
                textColor = completeTextColor;
            }
            else if( underType && InGameParameters.StageInfoCurPoint > InGameParameters.StageInfoMaxPoint )
            {
                textColor = failTextColor;
            }

            stageStateText.text = string.Format("<color={0}>{1:0}</color> / {2:0}", textColor, InGameParameters.StageInfoCurPoint, InGameParameters.StageInfoMaxPoint);

            // Boss missions show no arrow. Otherwise the arrow points down for under-type goals
            // and up for reach goals.
            if (InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS)
            {
                stageMissionArrowImage.gameObject.SetActive(false);
            }
            else
            {
                stageMissionArrowImage.gameObject.SetActive(true);
                stageMissionArrowImage.sprite = underType ? stageArrowDown : stageArrowUp;
            }
            #endregion
        }
	}

	/// <summary>
	/// Tests whether the current stage mission's category is in STAGE_UNDER_TYPE.
	/// </summary>
	private bool IsStageUnderType()
	{
        foreach (LRStageMissionCategory s in STAGE_UNDER_TYPE)
        {
			if( InGameParameters.StageInfo.missionCategory == s )
            {
                return true;
            }
        }

        return false;
	}
	
	/// <summary>
	/// Fills the item views with the first non-null missions, up to MAX_EPISODE_SHOW_COUNT. It
	/// hides any views left over from an earlier pause and returns how many it showed.
	/// </summary>
	private int SetEpisodeMissions()
	{
        // 사용 가능한 수
        int sublingCnt = 0;

		if ( InGameParameters.EpisodeMissions == null || InGameParameters.EpisodeMissions.Count == 0)
		return sublingCnt;

        int missionCnt = InGameParameters.EpisodeMissions.Count;

		if (episodeMissionItems == null)
		{
			episodeMissionItems = new IUPauseEpisodeMissionItem[MAX_EPISODE_SHOW_COUNT];
		}

        LREpisodeMission m;
        for (int i = 0; i < missionCnt; i++)
        {
            m = InGameParameters.EpisodeMissions[i];

            if (m == null)
                continue;

			// Creates an item view under the container only when its slot is empty; later pauses
			// reuse the existing views.
			if (episodeMissionItems[sublingCnt] == null)
			{
				GameObject itemObj = GameObject.Instantiate(eMissionItemPrefab) as GameObject;
				itemObj.transform.SetParent(eMissionContainer.transform, false);
				episodeMissionItems[sublingCnt] = itemObj.GetComponent<IUPauseEpisodeMissionItem>();
			}

			episodeMissionItems[sublingCnt].Mission = m;

			if (!episodeMissionItems[sublingCnt].gameObject.activeSelf)
				episodeMissionItems[sublingCnt].gameObject.SetActive(true);
			
			++sublingCnt;

			// Stops after three shown items, even if more missions are left.
			if (sublingCnt >= MAX_EPISODE_SHOW_COUNT)
				break;
        }
		
		if (sublingCnt < MAX_EPISODE_SHOW_COUNT)
		{
			for (int i = sublingCnt; i < MAX_EPISODE_SHOW_COUNT; i++)
			{
				if(episodeMissionItems[i] != null)
					episodeMissionItems[i].gameObject.SetActive(false);
			}
		}
        
        return sublingCnt;
	}
}
