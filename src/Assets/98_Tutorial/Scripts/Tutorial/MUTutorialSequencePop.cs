/*
 * Plays a scripted tutorial as an ordered list of steps, each with a character pose, optional
 * typed message, message position and an action object that is switched on while the step is
 * current. SetData shows the first step, and public OnClick handlers each perform a scripted UI or
 * account action, then call MoveToNext to show the following step or hide the popup once the list
 * is exhausted. The isOnProgress flag is shared by every handler and is held true while text types
 * or a gacha result is open, so input in that window is ignored. Hide raises an input-blocking
 * popup, and OnCompleteHide removes it before running a follow-up chosen by tutorialType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tutorial step, edited in the inspector and stored in MUTutorialSequencePop.sequences.
/// </summary>
[Serializable]
public class TutorialSequence
{
	public LRLanguage.MUTutorialTextType textType;

	public TutorialEnum.CHARSTATE chaState;

	public TutorialEnum.POSITION position;

	public GameObject actionObject;

	[HideInInspector]
	public bool showtext;

	public bool showTouchButton = true;

	[HideInInspector]
	public bool expand = true;

	public TutorialSequence()
	{
	}

	/// <summary>
	/// Copies the five visible settings; showtext and expand are not copied, so the new step keeps
	/// false and true for them.
	/// </summary>
	public TutorialSequence(TutorialSequence copy)
	{
		textType = copy.textType;
		chaState = copy.chaState;
		position = copy.position;
		actionObject = copy.actionObject;
		showTouchButton = copy.showTouchButton;
	}
}

public class MUTutorialSequencePop : MUTutorialPopBase
{
	/// <summary>
	/// Handed to the Typewriter in ShowText as its typing speed.
	/// </summary>
	private const int CHARACTERS_PER_SECOND = 45;
	/// <summary>
	/// Line count that fills the message area; SetMessageOffsetY lowers shorter messages by the
	/// unused fraction of this.
	/// </summary>
	private const int MAX_MESSAGE_LINE = 4;
	private const float MESSAGE_OFFSET_Y = 9f;
	private const float MESSAGE_OFFSET_X = 30f;

	private const int FONTSIZE_JA = 22;
	private const int FONTSIZE_ELSE = 24;
	
	/// <summary>
	/// Steps are shown strictly in index order; an empty list makes the first
	/// sequences[curSequence] access in ShowSequence throw.
	/// </summary>
	[HideInInspector]
	public List<TutorialSequence> sequences = new List<TutorialSequence>();

	[SerializeField]
	private GameObject topGraBackground;

	[SerializeField]
	private GameObject botGraBackground;

	[SerializeField]
	private RectTransform textContainer;

	[SerializeField]
	private GameObject textComponent;

	[SerializeField]
	private Text messageText;

	[SerializeField]
	private GameObject touchButton;

	/// <summary>
	/// Step currently on screen; null until ShowSequence runs the first time.
	/// </summary>
	private TutorialSequence seq;
	/// <summary>
	/// Index of the next step to show, not the current one, because ShowSequence post-increments
	/// it.
	/// </summary>
	private int curSequence;
	/// <summary>
	/// True while a message is typing or an async action such as the gacha result is pending; every
	/// handler and MoveToNext return early while it is set.
	/// </summary>
	private bool isOnProgress;
	
	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);

		// Japanese gets 22, every other language 24.
		if(MUPreference.GetLanguage() == LRLanguageCode.JA)
		{
			messageText.fontSize = FONTSIZE_JA;
		}
		else
		{
			messageText.fontSize = FONTSIZE_ELSE;
		}
	}
	
	/* Lobby */
	public void OnClickNext()
	{
		if (isOnProgress)
		{
			return;
		}

		// The click sound plays only after both guards pass, so ignored taps stay silent.
		if(completeShow == false)
        {
            return;
        }

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundTutorial.tuto_ui_button));

		MoveToNext();
	}

	public void OnClickRankingItem()
	{
		if (isOnProgress)
		{
			return;
		}

		MURankingScoreContent content = FindObjectOfType<MURankingScoreContent>();
		// Takes the first row of the ranking list, which requires at least one item to exist.
		Transform tr = content.ListContainer.transform.GetChild(0);
		LRGameRanking friend = tr.GetComponent<MURankingScoreItem>().RankingFriend;

		MURankingFriendInfoPop.ShowPop(friend);

		MoveToNext();
	}

	public void OnClickCloseFriendInfo()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<MURankingFriendInfoPop>().OnClickClose();
		MoveToNext();
	}

	public void OnClickUpgradeScore()
	{
		if (isOnProgress)
		{
			return;
		}

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.ForceClickUpgradeScoreButton);
		MoveToNext();
	}
	
	public void OnClickUpgradeCherry()
	{
		if (isOnProgress)
		{
			return;
		}

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.ForceClickUpgradeCherryButton);
		MoveToNext();
	}

	public void OnClickUpgradeHp()
	{
		if (isOnProgress)
		{
			return;
		}

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.ForceClickUpgradeHpButton);
		MoveToNext();
	}
	
	public void OnClickGetNoramlGachaTicket()
	{
		if (isOnProgress)
		{
			return;
		}
		
		LRAccount account = GameInfoManager.GetAccount();
		// Grants one normal gacha ticket on the locally held account object.
		account.normalGacha += 1;

		MoveToNext();
	}
	
	public void OnClickMoveToGacha()
	{
		if (isOnProgress)
		{
			return;
		}
		
		// Marks this tutorial done and loads the gacha scene without calling MoveToNext.
		LRTutorialManager.DoneTutorial(tutorialType);
		MUMenuLoading.ShowLoading(LRSceneType.GACHA);
	}
	
	/* Shop */
	public void OnClickNormalGacha()
	{
		if (isOnProgress)
		{
			return;
		}

		// Hides the step UI and sets isOnProgress so other taps are ignored while the gacha popup
		// is open.
		ClearAllView();
		isOnProgress = true;

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO10_GACHAGET_S);

		MUGachaCharacterPop.ShowPop(GachaType.NORMAL_TUTORIAL, () =>
		{
			// The flag must be cleared before MoveToNext, which returns immediately while it is
			// true.
			isOnProgress = false;
			MoveToNext();

			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO11_GACHAGET_E);
		});
	}
	
	public void OnClickCloseGachaResult()
	{
		if (isOnProgress)
		{
			return;
		}
				
		FindObjectOfType<MUGachaCharacterPop>().Hide();
		MoveToNext();
	}	
	
	public void OnClickMoveToCharacter()
	{
		if (isOnProgress)
		{
			return;
		}
		
		// Same pattern as OnClickMoveToGacha, with a start event sent before loading the character
		// scene.
		LRTutorialManager.DoneTutorial(tutorialType);		
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO12_CHARLIST_S);
		MUMenuLoading.ShowLoading(LRSceneType.CHARACTER);
	}	
	
	/* Character */
	public void OnClickSelectBrown()
	{
		if (isOnProgress)
		{
			return;
		}

		// Opens the popup for character 210009, the id this file uses in every character step.
		MUCharacterPop.ShowPop(GameInfoManager.GetCharacter(210009), false, false);

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO13_CHARLIST_E);

		MoveToNext();
	}

	public void OnClickShowLevelUpPop()
	{
		if (isOnProgress)
		{
			return;
		}

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO14_CHAR_LVUP_S);
		MUCharacterLevelUpPop.ShowPop(GameInfoManager.GetCharacter(210009));
		MoveToNext();
	}
	
	public void OnClickLevelUp()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<MUCharacterLevelUpPop>().Hide();
		FindObjectOfType<MUCharacterPop>().RequestLevelUpForTutorial();

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO15_CHAR_LVUP_E);

		MoveToNext();
	}
	
	public void OnClickCloseCharacterPop()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<MUCharacterPop>().OnClickClose();
		MoveToNext();
	}
	
	public void OnClickMoveToLobby()
	{
		if (isOnProgress)
		{
			return;
		}
		
		LRTutorialManager.DoneTutorial(tutorialType);
		
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO16_CHAR_LOBBY_S);

		MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
	}
	
	/* Change Character */
	public void OnClickStart()
	{
		if (isOnProgress)
		{
			return;
		}

		// PlayClickStart presses the lobby start button and advances after a delay, so the advance
		// is not done here.
		StartCoroutine(PlayClickStart());

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO18_CHAR_CHNG_S);
	}
	
	public void OnClickOpenSelectPop()
	{
		if (isOnProgress)
		{
			return;
		}

		// The selection callback is empty; the chosen character is applied later in
		// OnClickCloseSelectPop.
		MUCommonCharacterSelectPop.ShowPop(GameInfoManager.Runner, ((character) =>
        {            
        }), false, false);
		
		MoveToNext();
	}
	
	public void OnClickSelectPopBrownKnight()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUCommonCharacterSelectPop>().SelectedId = 210009;		
		MoveToNext();
	}
	
	public void OnClickCloseSelectPop()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<MUCommonCharacterSelectPop>().Hide();
		
		// Sets the runner directly to 210009 rather than reading the popup's selection, then
		// notifies listeners to refresh.
		GameInfoManager.Runner = 210009;
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_character_equip));

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO19_CHAR_CHNG_E);

		MoveToNext();
	}
	
	public void OnClickCloseReadyPop()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUCommonReadyPop>().OnClickClose();
		MoveToNext();
	}
	
	/* Item */
	public void OnClickStartBeginner()
	{
		if (isOnProgress)
		{
			return;
		}

		StartCoroutine(ShowBeginnerStart());
	}
	
	public void OnClickOpenStartDash()
	{
		if (isOnProgress)
		{
			return;
		}
		
		// Adds one START_RUSH item for each matching booster entry before marking the tutorial
		// done and refreshing the booster UI.
		for (int i = 0; i < GameInfoManager.GetAccount().boostItems.Count; i++)
		{
			if (GameInfoManager.GetAccount().boostItems[i].boosterType == LRBoosterType.START_RUSH)
			{
				GameInfoManager.GetAccount().boostItems[i].amount += 1;
			}            			
		}

		LRTutorialManager.DoneTutorial(tutorialType);
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBoostItemState);
		MoveToNext();
	}
	
	public void OnClickSelectStartDash()
	{
		if (isOnProgress)
		{
			return;
		}
		
		MUCommonReadyPopBoostItem[] items = FindObjectsOfType<MUCommonReadyPopBoostItem>();        

		foreach (MUCommonReadyPopBoostItem item in items)
		{
			if (item.BoosterType == LRBoosterType.START_RUSH)
			{
				item.OnClick();
			}
		}

		MoveToNext();
	}

	public void OnClickEndBeginner()
	{
		if (isOnProgress)
		{
			return;
		}

		// Adds one of each of the four booster types; MoveToNext runs before the refresh events
		// are raised.
		for (int i = 0; i < GameInfoManager.GetAccount().boostItems.Count; i++)
		{
			if (GameInfoManager.GetAccount().boostItems[i].boosterType == LRBoosterType.START_RUSH)
			{
				GameInfoManager.GetAccount().boostItems[i].amount += 1;
			}

			if (GameInfoManager.GetAccount().boostItems[i].boosterType == LRBoosterType.HP_UP)
			{
				GameInfoManager.GetAccount().boostItems[i].amount += 1;
			}

			if (GameInfoManager.GetAccount().boostItems[i].boosterType == LRBoosterType.BOSS_DOUBLE_ATTACK)
			{
				GameInfoManager.GetAccount().boostItems[i].amount += 1;
			}

			if (GameInfoManager.GetAccount().boostItems[i].boosterType == LRBoosterType.INCREASE_DURATION)
			{
				GameInfoManager.GetAccount().boostItems[i].amount += 1;
			}
		}

		MoveToNext();
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBoostItemState);
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBuffs);
	}
	
	public void OnClickStage()
	{
		if (isOnProgress)
		{
			return;
		}     

		MUStageItem[] items = FindObjectsOfType<MUStageItem>();

		foreach (MUStageItem item in items)
		{
			// Only the stage whose stageSeq is 1 is clicked; if several items match, each is
			// clicked.
			if (item.StageInfo.stageSeq == 1)
			{
				item.OnClickStage();
			}
		}
		
		MoveToNext();
	}
	
	public void OnClickSelectSpace()
	{
		if (isOnProgress)
		{
			return;
		}
		
		MUThemeStage[] items = FindObjectsOfType<MUThemeStage>();
		
		foreach (MUThemeStage item in items)
		{
			// Only theme number 1 is opened.
			if (item.Theme.themeNo == 1)
			{
				item.OnClickIcon();
			}
		}
		
		MoveToNext();
	}
	
	public void OnClickEnterTheme()
	{
		if (isOnProgress)
		{
			return;
		}
		
		// Input stays blocked until the server confirms the tutorial state; the callback then
		// enters the theme and removes the block, and no MoveToNext is called.
		MUCommonEventBlockPop.ShowPop();

		LRTutorialManager.DoneTutorial(tutorialType);        
		
		LRServerAPI.UpdateTutorialState((resp) =>
		{
			FindObjectOfType<MUThemeSelectPop>().OnClickEnter();			
			MUCommonEventBlockPop.HidePop();
		});
	}
	
	/* MyParty */
	public void OnClickMyPartyStart()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUPartyTimePopMyParty>().OnClickEnterParty();
		MoveToNext();
	}
	
	public void OnClickPlayParty()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUPartyTimeReadyPop>().OnClickPlay();
		MoveToNext();
	}
	
	public void OnClickPartyTimeFriendsTab()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUPartyTimePop>().OnClickFriendsParty();
		MoveToNext();
	}

	public void OnClickSecondSlotChange()
	{
		if (isOnProgress)
		{
			return;
		}

		// Opens the selector for slot 0; when a character is picked it becomes the second runner,
		// the UI is refreshed and the set is sent to the server.
		MUCommonCharacterSelectPop.ShowPop(0, ((character) =>
        {
			GameInfoManager.SecondRunner = character.itemId;
			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);            
            LRServerAPI.SetCharacterSet(resp =>
            {
            });
        }), false, false);
		
		MoveToNext();
	}
	
	public void OnClickSecondSlotSelectPopSelect()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUCommonCharacterSelectPop>().SelectFirstCharacter();
		MoveToNext();
	}
	
	public void OnClickSecondSlotCloseSelectPop()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<MUCommonCharacterSelectPop>().OnClickSet();
		MoveToNext();
	}
	
	/* Result: Badge */
	public void OnClickBadgeReward()
	{
		if (isOnProgress)
		{
			return;
		}

		FindObjectOfType<MUMyProfilePop>().OnClickBadge();
		MoveToNext();
	}
	
	public void OnClickCloseResultPop()
	{
		if (isOnProgress)
		{
			return;
		}
		
		// Advances before closing the result popup, so if this was the last step the hide starts
		// first.
		MoveToNext();
		FindObjectOfType<IUResultPop>().OnClickClose(); 
	}
	
	/* Revive POP */
	public void OnClickContinue()
	{
		if (isOnProgress)
		{
			return;
		}
		
		FindObjectOfType<IUContinue>().OnRevive();
		
		MoveToNext();
	}

	/* Internal Logic */
	protected override void SetData()
	{
		base.SetData();

		// The touch prompt starts invisible; ShowText fades it in once the first message finishes.
		touchButton.GetComponent<CanvasGroup>().alpha = 0;
		ShowSequence();
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(onCompleteParms);

		// Removes the block raised in Hide now that the hide tween is over.
		MUCommonEventBlockPop.HidePop();

		DoPostAction();
	}

	public override void Hide(float tweenDuration, bool usingScaleAnim)
	{
		/* OnCompleteHide 에서 눌림 방지 제거하려고하면 튜토리얼 실행 안되어 가망이 없어짐 */
		MUCommonEventBlockPop.ShowPop();

		base.Hide(tweenDuration, usingScaleAnim);
	}

	/// <summary>
	/// The shared advance used by every handler, with the same two guards so callers from
	/// coroutines and callbacks are also held back.
	/// </summary>
	private void MoveToNext()
	{
		if (isOnProgress)
		{
			return;
		}

		if (completeShow == false)
        {
            return;
		}
		
		if (HasNextSequence())
		{
			ShowSequence();
		}
		else
		{
			base.Hide();
		}
	}

	private bool HasNextSequence()
	{
		// Because curSequence is already past the shown step, with 3 steps this is false after the
		// third is shown (3 < 3), and MoveToNext hides the popup.
		return curSequence < sequences.Count;
	}

	private void ShowSequence()
	{
		// Turns off the previous step's action object before replacing seq.
		if (seq != null && seq.actionObject != null)
		{
			seq.actionObject.SetActive(false);
		}

		// Reads the step at curSequence and moves the index on by one.
		seq = sequences[curSequence++];
        PlayCharacter(seq.chaState);

		// A step without text hides the message and both gradients and starts no coroutine, so
		// isOnProgress stays false and the next tap advances at once.
		if (seq.textType == LRLanguage.MUTutorialTextType.TUTORIAL_MU_TEXT_NONE)
		{
			textComponent.GetComponent<CanvasGroup>().alpha = 0;
			topGraBackground.SetActive(false);
			botGraBackground.SetActive(false);			
		}
		else
		{
			SetTextComponentPosition();
			messageText.text = string.Empty;
			// The message is cleared first so the old text is not visible during the delay before
			// typing.
			StartCoroutine(ShowText());

		}

		// The action object is enabled after the text is set up, so its buttons appear together
		// with the new step.
		if (seq.actionObject != null)
		{
			seq.actionObject.SetActive(true);
		}
	}

	private IEnumerator ShowText()
	{
		// Held true until typing finishes, blocking every OnClick handler during the message.
		isOnProgress = true;

		touchButton.GetComponent<STweenAlpha>().Stop();
		touchButton.GetComponent<CanvasGroup>().alpha = 0;
		
		string message = LRLocalize.GetText(seq.textType);

		// Line count comes from explicit newlines only, since wrapping is turned off below.
		int lineLength = message.Split('\n').Length;

		SetMessageOffsetY(lineLength);

		// A character entering waits 0.5 s before typing, any other state waits 0.2 s.
		float delay = seq.chaState == TutorialEnum.CHARSTATE.Enter ? 0.5f : 0.2f;

		if (touchButton.GetComponent<CanvasGroup>().alpha == 1)
		{
			touchButton.GetComponent<STweenAlpha>().Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
		}

		// Waits in real time so the delay also runs when Time.timeScale is zero.
		yield return StartCoroutine(WaitForRealSeconds(delay));

		// Fades the text box in only when it is hidden, so consecutive text steps do not flicker.
		if (textComponent.GetComponent<CanvasGroup>().alpha == 0)
		{
			textComponent.GetComponent<STweenAlpha>().Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
		}

		Typewriter tw = messageText.gameObject.GetComponent<Typewriter>();
		tw.charactersPerSecond = CHARACTERS_PER_SECOND;
		tw.wrapContent = false;
		tw.BeginDisplayMode(message);

		// Polls each frame until the Typewriter reports it has finished.
		while (tw.IsInProgress)
		{
			yield return null;
		}

		// Steps with showTouchButton false never show the prompt, but input is still unblocked
		// below.
		if (seq.showTouchButton == true)
		{
			touchButton.GetComponent<STweenAlpha>().Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
		}

		isOnProgress = false;
	}

	/// <summary>
	/// Uses realtimeSinceStartup instead of WaitForSeconds so the wait ignores Time.timeScale.
	/// </summary>
	IEnumerator WaitForRealSeconds(float seconds)
	{
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + seconds)
		{
			yield return null;
		}
	}
	
	private IEnumerator PlayClickStart()
	{
		// Blocks input for the whole sequence, since isOnProgress is not set here.
		MUCommonEventBlockPop.ShowPop();
		
		ClearAllView();

		// Waits one frame after clearing the view before pressing the lobby start button.
		yield return null;
		
		FindObjectOfType<MULobbyStartButton>().OnClickStart();

        // Scaled-time wait of one second before advancing to the next step.
        yield return new WaitForSeconds(1.0f);

		MoveToNext();

		yield return null;
		
		MUCommonEventBlockPop.HidePop();
	}
	
	/// <summary>
	/// Anchors and pivots the container at the top, bottom or middle centre with zero offset, and
	/// shows only the matching gradient; any other position leaves the layout unchanged.
	/// </summary>
	private void SetTextComponentPosition()
	{
		if (seq.position == TutorialEnum.POSITION.Top)
		{
			textContainer.anchorMax = new Vector2(0.5F, 1);
			textContainer.anchorMin = new Vector2(0.5F, 1);
			textContainer.pivot = new Vector2(0.5F, 1);
			textContainer.anchoredPosition = Vector2.zero;
			
			topGraBackground.SetActive(true);
			botGraBackground.SetActive(false);
		}
		else if (seq.position == TutorialEnum.POSITION.Bottom)
		{
			textContainer.anchorMax = new Vector2(0.5F, 0);
			textContainer.anchorMin = new Vector2(0.5F, 0);
			textContainer.pivot = new Vector2(0.5F, 0);
			textContainer.anchoredPosition = Vector2.zero;
			
			topGraBackground.SetActive(false);
			botGraBackground.SetActive(true);
		}
		else if (seq.position == TutorialEnum.POSITION.Middle)
		{
			textContainer.anchorMax = new Vector2(0.5F, 0.5F);
			textContainer.anchorMin = new Vector2(0.5F, 0.5F);
			textContainer.pivot = new Vector2(0.5F, 0.5F);
			textContainer.anchoredPosition = Vector2.zero;

			topGraBackground.SetActive(false);
			botGraBackground.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the action object, message and gradients and resets the character; it dereferences
	/// seq, so at least one step must already have been shown.
	/// </summary>
	private void ClearAllView()
	{
		if (seq.actionObject != null)
		{
			seq.actionObject.SetActive(false);
		}

		textComponent.GetComponent<CanvasGroup>().alpha = 0.0f;
		topGraBackground.SetActive(false);
		botGraBackground.SetActive(false);
		
		PlayCharacter(TutorialEnum.CHARSTATE.NONE);
	}

	private void SetMessageOffsetY(int lineLength)
	{
		float messageContainerHeight = messageText.rectTransform.rect.height;
		// Lowers the text by half the box height times the unused fraction of four lines, minus 9;
		// with a 100-unit box and 2 lines: 50 * 2 / 4 = 25, giving -25 - 9 = -34, while 4 lines
		// gives -9.
		float localPosition_Y = messageContainerHeight / 2 * (MAX_MESSAGE_LINE - lineLength) / MAX_MESSAGE_LINE * -1f - MESSAGE_OFFSET_Y;
		// anchoredPosition is a Vector2, so the z taken from the world position is dropped and
		// only x = 30 and the computed y apply.
		messageText.rectTransform.anchoredPosition = new Vector3(MESSAGE_OFFSET_X, localPosition_Y, messageText.rectTransform.position.z);
	}

	/// <summary>
	/// Runs after the popup has fully hidden; each if checks a different tutorialType, so at most
	/// one branch matches.
	/// </summary>
	private void DoPostAction()
	{
		if (tutorialType == LRTutorialType.MENU_LOBBY_INITIAL ||
		    tutorialType == LRTutorialType.MENU_COND_READY_OPEN_START_DASH)
        {
			FindObjectOfType<MULobbyStartButton>().ShowArrow();
		}
		
		if (tutorialType == LRTutorialType.MENU_LOBBY_SET_CHARACTER)
		{
			FindObjectOfType<MULobbyUI>().UnlockButtons();

			// Records analytics for the character upgrade done earlier in this tutorial: a use of
			// material 490001 and a coin change of -500.
			int changeMaterialId = 490001;
            string targetType = GameInfoDB.GetMaterialEnglishName(changeMaterialId);
            LRGrowthyManager.SendLog(new LRItemLogData(LRG_ITEM_TAG.CHANGE, LRG_ITEM_ICAT.MATERIAL, changeMaterialId.ToString(), targetType).ReasonCode(LRG_ITEM_RSN.USE_ITEM).ReasonDetail(string.Empty));

            LRCharacter chara = GameInfoManager.GetCharacter(210009);
            LRMoneyLogData money = new LRMoneyLogData(LRG_MONEY_TAG.SC, LRG_MONEY_MRSN.U_UPGRADE_CHARACTER, (int)GameInfoManager.GetAccount().pCoin, (int)GameInfoManager.GetAccount().fCoin).ChangeDetail(chara.ToString());

			// The 500 is logged against paid coins when any paid coins exist, otherwise against
			// free coins.
			if ((int)GameInfoManager.GetAccount().pCoin > 0)
			{
				money.PaidChangeAmount(-500);
			}
			else
            {
                money.FreeChangeAmount(-500);
            }
            LRGrowthyManager.SendLog(money);

			LRGrowthyManager.SendProfile(new LRUserInfoLogData(GameInfoManager.GetAccount())
									.Character(new LRCharInfoLogData(chara)), true);

			// Sends queued analytics events immediately instead of waiting for a later batch.
			LRGrowthyManager.FlushAllEvents();
		}
		
		if (tutorialType == LRTutorialType.MENU_LOBBY_BEGINNER_MODE)
		{
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO22_REFRESH_E);
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO_E);
			
			// Refreshes the lobby state and its buttons once the beginner tutorial has finished.
			FindObjectOfType<MULobbyUI>().CheckLobbyState();
			FindObjectOfType<MULobbyFreeChanceButton>().UpdateEvent();
			FindObjectOfType<MULobbyBotButtons>().UpdateEvent();
		}
		
		if (tutorialType == LRTutorialType.MENU_COND_STAGE_OPEN)
		{
			FindObjectOfType<MUStageReadyPop>().ShowArrow();
		}
		
		if (tutorialType == LRTutorialType.MENU_COND_PARTYTIME_OPEN)
		{
			FindObjectOfType<MUPartyTimeReadyPop>().ShowArrow();
		}
		
		if (tutorialType == LRTutorialType.MENU_COND_SPACE_DESC)
		{
			// Opens the review popup after this tutorial type.
			MUCommonReviewPopup.ShowPop();
		}
	}

	private IEnumerator ShowBeginnerStart()
	{
		// Blocks input and hides the step UI while the tutorial state is saved to the server.
		MUCommonEventBlockPop.ShowPop();

		ClearAllView();

		bool wait = true;
		LRTutorialManager.DoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE);
		
		LRServerAPI.UpdateTutorialState((resp) =>
		{
			wait = false;
		});
		
		// Waits frame by frame until the server callback clears the flag.
		while (wait)
		{
			yield return null;
		}

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateBuffs);

		// Scaled-time pause after the buff refresh; the block is lifted only after it, and then
		// the next step is shown.
		yield return new WaitForSeconds(1);

		MUCommonEventBlockPop.HidePop();

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO21_BEGINNER_E);

		MoveToNext();
	}
}
