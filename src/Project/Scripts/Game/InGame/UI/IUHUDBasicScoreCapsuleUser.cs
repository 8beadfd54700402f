/*
 * Drives the in-game score HUD: once EventManager reports Loaded, it subscribes handlers for
 * score, stage-mission progress, capsule, coin, DP rate, HUD visibility and boost-item events,
 * then InitData picks the visible panels from InGameParameters.InGameMode. Score events redraw the
 * score text and pulse it when it reaches the next 1000-point mark, with a stronger pulse and a
 * sound at multiples of 10000 and 100000. The same events move a ranking target through a filtered
 * list of ranked users until none is left above the player. Stage-mission mode swaps the plain
 * score panel for a current/max panel whose font marks completion or failure. Party-time and stage
 * modes play a timed mission intro popup when the game starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class IUHUDBasicScoreCapsuleUser : MonoBehaviour
{
    // SCORE
	const float SCORE_OFFSET = 20.0f;
	/// <summary>
	/// Step by which nextCheckPoint advances in ChangeUserPoint; the 10000 and 100000 values only
	/// choose the stronger pulse when the reached mark is a multiple of them.
	/// </summary>
	const float SCORE_CHECK_POINT_VOLUME = 1000.0f;
    const float SCORE_CHECK_POINT_VOLUME_10000 = 10000.0f;
    const float SCORE_CHECK_POINT_VOLUME_100000 = 100000.0f;
	
    [SerializeField] private CanvasGroup scoreCanvas;
	[SerializeField] private CanvasGroup capsuleCanvas;
    [SerializeField] private CanvasGroup rankingCanvas;
    [SerializeField] private CanvasGroup partyTimeModeCanvas;
    [SerializeField] private CanvasGroup partyTimeMissionType;
	[SerializeField] private Text userPointText;

    /// <summary>
    /// stateCanvas holds the plain score and stageStateCanvas the stage current/max panel;
    /// SetInitScoreType shows exactly one of them.
    /// </summary>
    [SerializeField] private CanvasGroup stateCanvas;
    [SerializeField] private CanvasGroup stageStateCanvas;
    [SerializeField] private Text stageUserPointText;
    [SerializeField] private Text stageMaxPointText;
    [SerializeField] private Image stageArrowImage;
    [SerializeField] private Sprite stageArrowUp;
    [SerializeField] private Sprite stageArrowDown;
    /// <summary>
    /// defaultTextFont is set once in stage-mission init; SetStagePoint later switches to
    /// completeTextFont or failTextFont and never switches back.
    /// </summary>
    [SerializeField] private Font defaultTextFont;
    [SerializeField] private Font completeTextFont;
    [SerializeField] private Font failTextFont;

    [SerializeField] private Image normalStarImage;
    [SerializeField] private Image specialStarImage;
    [SerializeField] private Image partyTimeTypeImage;
    [SerializeField] private CanvasGroup startCanvas;
    [SerializeField] private Text startPartyTitleText;
    [SerializeField] private Text startPartyDescText;
    /// <summary>
    /// Shared by DP rate changes, the INCREASE_SCORE boost and ShowHUD, so whichever runs last
    /// decides whether it is visible.
    /// </summary>
    [SerializeField] private GameObject specialStarEffect;	
	[SerializeField] private RectTransform scoreImage;

    // CAPSULE
	[SerializeField] private Text capsuleCountText;
	
    // COIN
	[SerializeField] private Text coinCountText;
	[SerializeField] private RectTransform coinImage;
	/// <summary>
	/// Pool used by PlayCoinEffect so overlapping coin pickups each get an idle particle system.
	/// </summary>
	[SerializeField] private ParticleSystem[] coinEffects;

    // RANKING
    [SerializeField] private GameObject rankUser;
    [SerializeField] private MUURLImage userImage;
    [SerializeField] private Text userNameText;
    [SerializeField] private Text userScoreText;
    [SerializeField] private CanvasGroup userInfoCanvas;
    [SerializeField] private CanvasGroup firstPlace;
    [SerializeField] private STweenRotate firstEffect;
    [SerializeField] private Image themeImage;
    /// <summary>
    /// Searched linearly by GetThemeIcon; the first entry with a matching theme wins.
    /// </summary>
    [SerializeField] private ThemeSprite[] themeIconSprites;
    [SerializeField] private GameObject defaultRankingImage;
    [SerializeField] private GameObject frameRankingImage;

    /// <summary>
    /// Serializable so theme/sprite pairs can be filled in the inspector.
    /// </summary>
    [System.Serializable]
    public struct ThemeSprite
    {
        public LRThemeNo themeNo;
        public Sprite sprite;
    }

    /// <summary>
    /// Last absolute score received from ChangeUserPoint; ShowAddScoreAnimation and
    /// FindNextRankUser read it.
    /// </summary>
    private float currenetPoint = 0;
    /// <summary>
    /// Next 1000-point mark that triggers a pulse; InitData sets it to 1000 in every mode except
    /// stage mission.
    /// </summary>
    private float nextCheckPoint = 0;
    /// <summary>
    /// Ranking entry currently shown as the score to beat; null means nobody left above the player.
    /// </summary>
    private LRGameRanking currentRankUser;
    /// <summary>
    /// Score of currentRankUser; ChangeUserPoint only checks it when it is above 0, so the -1 set
    /// when no target remains turns the check off.
    /// </summary>
    private float nextRankUserScore = 0;
    /// <summary>
    /// Kept in the order of InGameParameters.RankUsers, so the target is always the first entry in
    /// that order whose score beats the player.
    /// </summary>
    private List<LRGameRanking> rankings;

	/// <summary>
	/// Polls once per frame until the EventManager singleton is Loaded, so listeners are registered
	/// and InitData runs only after that.
	/// </summary>
	private IEnumerator Start ()
	{
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }

        EventManager.RegisterListener(EventManager.EVENTTYPE.ChangeUserPoint, new EventManager.EventDelegate(ChangeUserPoint));
        EventManager.RegisterListener (EventManager.EVENTTYPE.StagemissionRunning, new EventManager.EventDelegate (ChangeStagePoint));
		EventManager.RegisterListener (EventManager.EVENTTYPE.DrawCapsuleToUI, new EventManager.EventDelegate (DrawCapsuleToUI));
		EventManager.RegisterListener (EventManager.EVENTTYPE.GameStart, new EventManager.EventDelegate (GameStartUI));
		EventManager.RegisterListener (EventManager.EVENTTYPE.DpRateChangeToUi, new EventManager.EventDelegate (DpRateChange));
        EventManager.RegisterListener(EventManager.EVENTTYPE.UpdateCoinCount, new EventManager.EventDelegate(UpdateCoinCount));
        EventManager.RegisterListener(EventManager.EVENTTYPE.ShowHUD, new EventManager.EventDelegate(ShowHUD));
        EventManager.RegisterListener(EventManager.EVENTTYPE.StagemissionStartItem, new EventManager.EventDelegate(SetStageBoostItem));
        
		// Runs after registration and reads the current InGameParameters, so the mode must already
		// be set when this component starts.
		InitData();
	}

	private void OnDestroy ()
	{
		// New delegate instances over the same method and target compare equal in C#, so they
		// match the ones registered in Start.
		EventManager.UnregisterListener (EventManager.EVENTTYPE.ChangeUserPoint, new EventManager.EventDelegate (ChangeUserPoint));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.StagemissionRunning, new EventManager.EventDelegate(ChangeStagePoint));
        EventManager.UnregisterListener (EventManager.EVENTTYPE.DrawCapsuleToUI, new EventManager.EventDelegate (DrawCapsuleToUI));
		EventManager.UnregisterListener (EventManager.EVENTTYPE.GameStart, new EventManager.EventDelegate (GameStartUI));
		EventManager.UnregisterListener (EventManager.EVENTTYPE.DpRateChangeToUi, new EventManager.EventDelegate (DpRateChange));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.UpdateCoinCount, new EventManager.EventDelegate(UpdateCoinCount));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.ShowHUD, new EventManager.EventDelegate(ShowHUD));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.StagemissionStartItem, new EventManager.EventDelegate(SetStageBoostItem));
    }

	public RectTransform GetCoinRectTransform ()
	{
		return coinImage;
	}
	
	public RectTransform GetScoreRectTransform ()
	{
		return scoreImage;
	}
	
	/// <summary>
	/// Plays the first coin effect that is not playing.
	/// </summary>
	public void PlayCoinEffect ()
	{
		// Plays only the first idle system and stops there; if every system is playing, the call
		// does nothing.
		foreach (ParticleSystem coinEffect in coinEffects) {
			if (!coinEffect.isPlaying) {
				coinEffect.Play (true);
				break;
			}
		}
	}

	/// <summary>
	/// Stops all the coin effect.
	/// </summary>
	public void StopAllCoinEffect ()
	{
		foreach (ParticleSystem coinEffect in coinEffects) {
			if (coinEffect.isPlaying) {
				coinEffect.Stop ();
			}
		}
	}
	
	public bool IsShowDPEffect ()
	{
		return specialStarEffect.activeSelf;
	}
	
	/// <summary>
	/// Shows the dp effect.
	/// </summary>
	public void ShowDPEffect (bool isShow)
	{
		specialStarEffect.SetActive (isShow);
	}
	
	/// <summary>
	/// Refreshes the user point text.
	/// </summary>
	public void ShowAddScoreAnimation (float score)
	{
		// The score argument is ignored; the text is redrawn from currenetPoint, floored and
		// grouped, e.g. 12345.7 becomes "12,345" in an English culture.
		userPointText.text = Mathf.FloorToInt(currenetPoint).ToString ("n0");
	}

    /// <summary>
    /// 미션 팝업을 보여줌
    /// </summary>
	public void ShowMissionPop()
	{
        // The popup runs on its own timeline in PlayPartyTimeStart, about 4 seconds in total.
        StartCoroutine(PlayPartyTimeStart());
	}

	// RANKING
	public void ShowRanking ()
	{
        // Alpha is forced to exactly 1 first because SetRankingData does nothing unless it sees
        // that value.
        rankingCanvas.alpha = 1.0f;
        SetRankingData();
	}

    /// <summary>
    /// True when the stage's mission category is in STAGE_UNDER_TYPE, where the count must stay at
    /// or below the max; false when StageInfo is null.
    /// </summary>
    private bool isStageUnderType()
    {
        foreach (LRStageMissionCategory underType in STAGE_UNDER_TYPE)
        {
            if (InGameParameters.StageInfo != null && InGameParameters.StageInfo.missionCategory == underType)
            {
                return true;
            }
        }
        return false;
    }

    private LRStageMissionCategory[] STAGE_DISTANCE_TYPE = { LRStageMissionCategory.RUN_END };
    private LRStageMissionCategory[] STAGE_UNDER_TYPE =
    {
        LRStageMissionCategory.RUN_TIME,
        LRStageMissionCategory.CRASH_UNDER,
        LRStageMissionCategory.JUMP_UNDER,
        LRStageMissionCategory.SLIDE_UNDER,
        LRStageMissionCategory.CHERRY_UNDER,
        LRStageMissionCategory.BIGJUMP_UNDER
    };

    /// <summary>
    /// The font choice reads InGameParameters.StageInfoCurPoint/MaxPoint, not the arguments. For
    /// example, in a non-under mission with cur 5 and max 5 the complete font is used; in an under
    /// mission cur 5 and max 5 keeps the font and cur 6 switches to the fail font.
    /// </summary>
    private void SetStagePoint(int currentPoint, int maxPoint)
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            bool isUnderType = isStageUnderType();
            if (!isUnderType && InGameParameters.StageInfoCurPoint >= InGameParameters.StageInfoMaxPoint)
            {
                stageUserPointText.font = completeTextFont;
            }
            else if (isUnderType && InGameParameters.StageInfoCurPoint > InGameParameters.StageInfoMaxPoint)
            {
                stageUserPointText.font = failTextFont;
            }
            // The "{0:0}" format prints the int with no group separators, unlike the "n0" used for
            // the main score.
            stageUserPointText.text = string.Format("{0:0}", currentPoint);
            stageMaxPointText.text = string.Format("{0:0}", maxPoint);
        }
    }

    /// <summary>
    /// pars[0] carries the booster type and pars[2] a float value, and pars[1] is not read. pars[2]
    /// is read before the switch, so every booster event needs at least three parameters. "{0:0}"
    /// rounds, e.g. 12.6 shows as "13".
    /// </summary>
    private void SetStageBoostItem(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        LRBoosterType itemtype = (LRBoosterType)pars[0].ival;
        float data = pars[2].fval;
        switch (itemtype)
        {
            case LRBoosterType.EASY_START:
                stageUserPointText.text = string.Format("{0:0}", data);
                ((Component)stageUserPointText).GetComponent<Animator>().Play(0);
                break;
            case LRBoosterType.TIME_PLUS:
                stageMaxPointText.text = string.Format("{0:0}", data);
                ((Component)stageMaxPointText).GetComponent<Animator>().Play(0);
                break;
            // Only this booster uses no number; it shows the star effect for two seconds instead.
            case LRBoosterType.INCREASE_SCORE:
                StartCoroutine(ShowBoostScoreUpEffect());
                break;
            case LRBoosterType.SCORE_PLUS:
                stageUserPointText.text = string.Format("{0:0}", data);
                ((Component)stageUserPointText).GetComponent<Animator>().Play(0);
                break;
        }
    }

    /// <summary>
    /// Turns the effect off after 2 seconds regardless of what DpRateChange set in between.
    /// </summary>
    private IEnumerator ShowBoostScoreUpEffect()
    {
        specialStarEffect.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        specialStarEffect.SetActive(false);
        yield break;
    }

    /// <summary>
    /// The event parameters are ignored; current and max both come from InGameParameters.
    /// </summary>
    private void ChangeStagePoint(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            SetStagePoint(InGameParameters.StageInfoCurPoint, InGameParameters.StageInfoMaxPoint);
        }
    }

    /// <summary>
    /// pars[0].fval is the absolute score, not a delta.
    /// </summary>
    private void ChangeUserPoint(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        currenetPoint = pars[0].fval;
        userPointText.text = Mathf.FloorToInt(currenetPoint).ToString("n0");
        
        // Only one mark is consumed per event. If the score jumps from 900 to 3500, there is one
        // 1.2 pulse and the next mark becomes 2000, so later events catch up one mark at a time.
        // Example: at 10000, 10000 % 100000 is not 0 but 10000 % 10000 is, so the 10000 sound
        // plays with a 1.3 scale pulse.
        if (currenetPoint >= nextCheckPoint)
        {
            if (nextCheckPoint % SCORE_CHECK_POINT_VOLUME_100000 == 0)
            {
                GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_hud_score_100000));
                userPointText.GetComponent<STweenScale>().Begin(Vector3.one, new Vector3(1.4f, 1.4f, 1.4f), SimpleTweener.EasingType.LinearEasing);
            }
            else if (nextCheckPoint % SCORE_CHECK_POINT_VOLUME_10000 == 0)
            {
                GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_hud_score_10000));
                userPointText.GetComponent<STweenScale>().Begin(Vector3.one, new Vector3(1.3f, 1.3f, 1.3f), SimpleTweener.EasingType.LinearEasing);
            }
            else
            {
                userPointText.GetComponent<STweenScale>().Begin(Vector3.one, new Vector3(1.2f, 1.2f, 1.2f), SimpleTweener.EasingType.LinearEasing);
            }
            
            nextCheckPoint += SCORE_CHECK_POINT_VOLUME;
        }
       
       
        // Passing the target's score, including a tie, moves to the next ranked user.
        if (nextRankUserScore > 0 && currenetPoint >= nextRankUserScore)
        {
            FindNextRankUser();
        }
    }

	private void DrawCapsuleToUI (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		// param[0].ival is the capsule total to display, and each update pulses the text.
		capsuleCountText.text = param [0].ival.ToString ("n0");
		
        capsuleCountText.GetComponent<STweenScale>().Begin();
	}
	
	/// <summary>
	/// Inits the mission pop and the star images.
	/// </summary>
	private void SetInitMissionPop(bool isActiveMissionPop)
	{
        if (isActiveMissionPop)
        {
            partyTimeModeCanvas.gameObject.SetActive(true);
            normalStarImage.gameObject.SetActive(false);
            specialStarImage.gameObject.SetActive(false);

            partyTimeModeCanvas.alpha = 1.0f;
            partyTimeMissionType.alpha = 0.0f;
            normalStarImage.enabled = false;
            specialStarImage.enabled = false;
            startCanvas.alpha = 0;
        }
        else
        {
            partyTimeModeCanvas.gameObject.SetActive(false);
            normalStarImage.gameObject.SetActive(true);
            specialStarImage.gameObject.SetActive(true);

            partyTimeMissionType.alpha = 0.0f;
            normalStarImage.enabled = true;
            specialStarImage.enabled = false;
        }
	}

    private void SetInitScoreType(bool isStageType)
    {
        if (isStageType)
        {
            stateCanvas.alpha = 0;
            stageStateCanvas.alpha = 1;
        }
        else
        {
            stateCanvas.alpha = 1;
            stageStateCanvas.alpha = 0;
        }
    }

	/// <summary>
	/// Sets up each mode's panels. Party and stage modes hide capsules and ranking. Free-character
	/// and tutorial show capsules without ranking. Every other mode shows ranking only for a
	/// recorded, non-guest game.
	/// </summary>
	private void InitData ()
	{
        switch (InGameParameters.InGameMode)
        {
            case LRInGameMode.INGAME_MODE_PARTYTIME:
                SetInitMissionPop(true);
                
                partyTimeTypeImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.PartyInfo.category);
                partyTimeTypeImage.SetNativeSize();

                startPartyTitleText.text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_PARTY_GOAL);
                if (InGameParameters.PartyInfo.desc != null)
                {
                    startPartyDescText.text = string.Format(InGameParameters.PartyInfo.desc, InGameParameters.PartyInfo.maxPoint);
                }

                SetInitScoreType(false);
                userPointText.text = "0";
                nextCheckPoint = SCORE_CHECK_POINT_VOLUME;
                
                capsuleCanvas.alpha = 0;
                rankingCanvas.alpha = 0f;
                break;
            case LRInGameMode.INGAME_MODE_STAGEMISSION:
                SetInitMissionPop(true);

                partyTimeTypeImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.StageInfo.missionCategory);
                partyTimeTypeImage.SetNativeSize();

                startPartyTitleText.text = LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_STAGE_MISSION_POP_TITLE);
                if (InGameParameters.StageInfo.missionDesc != null)
                {
                    // Descriptions without a {0} placeholder are shown exactly as stored.
                    if (InGameParameters.StageInfo.missionDesc.IndexOf("{0}") >= 0)
                    {
                        startPartyDescText.text = string.Format(InGameParameters.StageInfo.missionDesc, InGameParameters.StageInfoMaxPoint);
                    }
                    else
                    {
                        startPartyDescText.text = InGameParameters.StageInfo.missionDesc;
                    }
                }

                SetInitScoreType(true);

                stageUserPointText.font = defaultTextFont;
                // Shows 0 as the current value whatever StageInfoCurPoint holds, though the font
                // check still reads the stored values.
                SetStagePoint(0, InGameParameters.StageInfoMaxPoint);
                // Boss missions hide the arrow; other stage missions point it down for under-type
                // goals and up otherwise.
                if (InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS)
                {
                    stageArrowImage.gameObject.SetActive(false);
                }
                else
                {
                    stageArrowImage.gameObject.SetActive(true);
                    stageArrowImage.sprite = isStageUnderType() ? stageArrowDown : stageArrowUp;
                }

                capsuleCanvas.alpha = 0;
                rankingCanvas.alpha = 0f;
                break;
            case LRInGameMode.INGAME_MODE_FREECHARACTER:
            case LRInGameMode.INGAME_MODE_TUTORIAL:
                SetInitMissionPop(false);
                SetInitScoreType(false);
                userPointText.text = "0";
                nextCheckPoint = SCORE_CHECK_POINT_VOLUME;
                capsuleCanvas.alpha = 1;
                capsuleCountText.text = "0";
                rankingCanvas.alpha = 0f;
                break;
            default:
                SetInitMissionPop(false);
                SetInitScoreType(false);
                userPointText.text = "0";
                nextCheckPoint = SCORE_CHECK_POINT_VOLUME;
                capsuleCanvas.alpha = 1;
                capsuleCountText.text = "0";
                if (InGameParameters.ShowRecord && !GameInfoManager.IsGuestLogin)
                {
                    rankingCanvas.alpha = 1.0f;
                }
                else
                {
                    rankingCanvas.alpha = 0f;
                }
                break;
        }

        // Called in every mode, but it only acts when the ranking canvas alpha above ended at
        // exactly 1.
        SetRankingData();
	}

    /// <summary>
    /// Resets the ranking panel, then keeps entries that are non-null, have a non-null mid and have
    /// a score above 0. The first kept entry becomes the target; with none, the target is null and
    /// the score -1, which makes UpdateRankUserData show the first-place state straight away.
    /// </summary>
    private void SetRankingData()
    {
        if (rankingCanvas.alpha == 1.0f)
        {
            userNameText.text = "noname";
            userScoreText.text = "0";
            firstPlace.alpha = 0.0f;
            themeImage.GetComponent<CanvasGroup>().alpha = 0;
            userInfoCanvas.alpha = 1;

            rankings = new List<LRGameRanking>();
            for (int index = 0; index < InGameParameters.RankUsers.Count; index++)
            {
				if (InGameParameters.RankUsers [index] != null) {
					if (InGameParameters.RankUsers [index].mid != null) {
						if (InGameParameters.RankUsers [index].score > 0) {
							rankings.Add (InGameParameters.RankUsers [index]);
						}
					}
				}
            }

            if (rankings.Count > 0)
            {
                currentRankUser = rankings[0];
                nextRankUserScore = (float)rankings[0].score;
            }
            else
            {
                currentRankUser = null;
                nextRankUserScore = -1;
            }
            UpdateRankUserData();
        }
    }

    /// <summary>
    /// A null target shows "me" with the first-place badge and its rotate effect and hides the
    /// theme icon. Otherwise it shows "rank. name", with the name passed through StringUtil.Cutting
    /// with 10. The picture and frame appear only when there is an image URL, and the theme icon
    /// may be null if no ThemeSprite matches.
    /// </summary>
    private void UpdateRankUserData()
    {
        if (currentRankUser == null)
        {
            userNameText.text = "me";
            userScoreText.text = string.Empty;
            userInfoCanvas.alpha = 0;
            firstPlace.alpha = 1.0f;
            firstEffect.Begin();
            themeImage.GetComponent<CanvasGroup>().alpha = 0;
        }
        else
        {
            userNameText.text = string.Format("{0}. {1}", currentRankUser.rank, StringUtil.Cutting(currentRankUser.name, 10));
            userScoreText.text = currentRankUser.score.ToString("n0");
            
            defaultRankingImage.SetActive(true);
            if (string.IsNullOrEmpty(currentRankUser.imageUrl))
            {
                userImage.gameObject.SetActive(false);
                frameRankingImage.SetActive(false);
            }
            else
            {
                userImage.gameObject.SetActive(true);
                frameRankingImage.SetActive(true);
                userImage.SetImageURL(currentRankUser.imageUrl);
            }

            themeImage.GetComponent<CanvasGroup>().alpha = 1;
            themeImage.sprite = GetThemeIcon((LRThemeNo)currentRankUser.themeId);
            themeImage.SetNativeSize();
        }
    }
	
	/// <summary>
	/// Finds the next rank user.
	/// </summary>
	private void FindNextRankUser ()
	{
        currentRankUser = null;
        nextRankUserScore = -1;

		if (rankings != null && rankings.Count > 0) {
			for (int index = 0; index < rankings.Count; index++) {
				if (rankings [index].score > currenetPoint) {
					currentRankUser = rankings [index];
					nextRankUserScore = (float)rankings [index].score;
                    rankUser.GetComponent<STweenScale>().Begin();
					break;
				}
			}
		}

        UpdateRankUserData();

        if (currentRankUser == null)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_hud_v_catch));
        }
	}
	
	private void GameStartUI (EventManager.EVENTTYPE type, params EventParam[] param)
	{		
		// Only these two modes set up the mission popup in InitData, so only they play it.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME ||
            InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION) {
			ShowMissionPop ();
		}
	}
	
	private void DpRateChange (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		// Ignored in party and stage modes, where SetInitMissionPop(true) hid both star images.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME ||
            InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION) {
			return;
		} else {
			// param[0].bval is the DP state; it swaps which star is enabled, plays the animator's
			// "Start" or "Idle" state and matches the effect to it.
			bool dp = param [0].bval;
			normalStarImage.enabled = !dp;
			specialStarImage.enabled = dp;
			specialStarImage.GetComponent<Animator>().Play(dp ? "Start" : "Idle");
			specialStarEffect.SetActive (dp);
		}
	}
	
	private void UpdateCoinCount (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		// The event parameters are ignored; the total is recalculated from InGameParameters on
		// each update.
		coinCountText.text = InGameParameters.CalcTotalGoldAmount(false, false, false).ToString ("n0");
	}
	
	/// <summary>
	/// Coin effects always stop. When the HUD is shown, the special star effect returns only if the
	/// special star is enabled (DP active); when hidden, the effect is turned off.
	/// </summary>
	private void ShowHUD (EventManager.EVENTTYPE type, params EventParam[] param)
	{
		bool result = param [0].bval;
		
		StopAllCoinEffect ();
		
		if (result) {
			specialStarEffect.SetActive (specialStarImage.enabled);
		} else {
			specialStarEffect.SetActive (false);
		}
	}
	
	/// <summary>
	/// Timeline: after a 1.2 s wait a sound plays and the start text and type icon fade in, then
	/// they hold for 1.5 s. The text then fades out, after 0.3 s the icon starts its position and
	/// scale tweens, and after 1.0 s the popup canvas is deactivated.
	/// </summary>
	private IEnumerator PlayPartyTimeStart()
	{
        yield return new WaitForSeconds(1.2f);
        GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_partytime_mission));
        startCanvas.GetComponent<STweenAlpha>().Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
        partyTimeTypeImage.GetComponent<STweenAlpha>().Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
        yield return new WaitForSeconds(1.5f);

        startCanvas.GetComponent<STweenAlpha>().Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
        yield return new WaitForSeconds(0.3f);
        partyTimeTypeImage.GetComponent<STweenPositionX>().Begin();
        partyTimeTypeImage.GetComponent<STweenPositionY>().Begin();
        partyTimeTypeImage.GetComponent<STweenScale>().Begin();
        yield return new WaitForSeconds(1.0f);
        partyTimeModeCanvas.gameObject.SetActive(false);
    }

    private Sprite GetThemeIcon(LRThemeNo themeNo)
    {
        for (int index = 0, max = themeIconSprites.Length; index < max; index++)
        {
            if (themeIconSprites[index].themeNo == themeNo)
            {
                return themeIconSprites[index].sprite;
            }
        }
        return null;
    }
}
