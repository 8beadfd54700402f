/*
 * Drives the lobby's top row of buttons (episode missions, party time, adventure mode, daily
 * missions) and three timed event buttons (shop, gacha, contest) from the account, tutorial and
 * event state in GameInfoManager. SetButtons refreshes everything, and it runs once in Start and
 * again on each UpdateLobbyButtons event. The other UI events each refresh only their own button.
 * Update also re-runs the event-button logic once per second, so events that start or end while
 * the lobby is open appear or disappear without any UI event being sent.
 */
using UnityEngine;

public class MULobbyTopButtonContainer : MonoBehaviour
{
	[SerializeField]
	private MULobbyTopEpisodeButton episodeButton;
	[SerializeField]
	private MULobbyTopButton partyTimeButton;
	[SerializeField]
	private GameObject partyTimeEventMark;
	[SerializeField]
	private MULobbyTopButton adventureModeButton;
	[SerializeField]
	private GameObject dailyMissionButton;
	[SerializeField]
	private GameObject dailyMissionMark;
	[SerializeField]
	private MULobbyTopShopEventButton shopEventButton;
	[SerializeField]
	private MULobbyTopGachaEventButton gachaEventButton;
	[SerializeField]
	private MULobbyTopContestEventButton contestEventButton;

	/// <summary>
	/// Whole second of Time.timeSinceLevelLoad at the last event refresh. It starts at 0, so
	/// nothing refreshes during the first second, but Start already covers that through SetButtons.
	/// </summary>
	private int lastSecond;

	private void Start()
	{
		this.SetButtons ();

		// Each listener registered here is removed in OnDestroy with the same method, so the four
		// lists must stay in step.
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdatePartyTimeState, UpdatePartyTimeState);
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState);
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdateLobbyButtons, UpdateLobbyButtons);
		UIEventManager.RegisterListener (UIEventManager.EVENTTYPE.UpdateQuestState, UpdateDailyMissionMark);
	}

	private void OnDestroy()
	{
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdatePartyTimeState, UpdatePartyTimeState);
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState);
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdateLobbyButtons, UpdateLobbyButtons);
		UIEventManager.UnregisterListener (UIEventManager.EVENTTYPE.UpdateQuestState, UpdateDailyMissionMark);
	}

	private void Update()
	{
		// The cast truncates, so at 2.3s and 2.9s this gives 2 for both and no refresh; at 3.0s it
		// gives 3 and UpdateEvents runs once.
		if((int)Time.timeSinceLevelLoad != lastSecond)
		{
			this.UpdateEvents ();

			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void OnClickEvent()
	{
	}

	public void OnClickPartyTime()
	{
		// The level check comes before the tutorial check, the same order UpdatePartyTimeButton
		// uses to decide Locked, so the toast names the first unmet condition.
		if(GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_PARTYTIME)
		{
			MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.LOBBY_MSG_CONTENT_CAN_USE_AT_LEVEL), GameInfoManager.UNLOCK_LEVEL_PARTYTIME), 1.5f);
		}
		else if(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_COND_PARTYTIME_OPEN))
		{
			MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.MSG_CAN_USE_NEXT_TIME)), 1.5f);
		}
		else
		{
			MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
		}
	}

	public void OnClickAdventureMode()
	{
		if(GameInfoManager.GetAccount().trophy < GameInfoManager.UNLOCK_TROPHY_STAGE)
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.MSG_CAN_USE_NEXT_TIME), 1.5f);
		}
		else
		{
			MUMenuLoading.ShowLoading(LRSceneType.STAGE);
		}
	}

	public void OnClickEpisodeMission()
	{
		if(LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION))
		{
			MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
		}
		else
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.MSG_CAN_USE_NEXT_TIME), 1.5f);
		}
	}

	public void OnClickDailyMission()
	{
		MUDailyMissionsPop.ShowPop();
	}

	/// <summary>
	/// Refreshes every button in a fixed order. Each Update* method except UpdateEvents returns
	/// early when there is no account.
	/// </summary>
	public void SetButtons()
	{
		this.UpdateThemeInfoButton ();
		this.UpdatePartyTimeButton ();
		this.UpdateAdventureModeButton ();
		this.UpdateDailyMission ();
		this.UpdateEvents ();
	}

	public void PlayPartyTimeButtonUnlock()
	{
		partyTimeButton.PlayUnlock ();
	}

	public void PlayAdventureButtonUnlock()
	{
		adventureModeButton.PlayUnlock ();
	}

	public void PlayEpisodeButtonUnlock()
	{
		episodeButton.PlayUnlock ();
	}

	private void UpdateThemeInfoButton()
	{
		if(GameInfoManager.GetAccount() == null)
		{
			return;
		}

		// The episode button's visibility depends on CheckTutorial, while the other buttons use
		// IsDoneTutorial for the same tutorial type.
		if(LRTutorialManager.CheckTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER))
		{
			episodeButton.ShowButton (false);
		}
		else
		{
			episodeButton.ShowButton (true);
			episodeButton.Locked = !LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION);
		}

		// The mark appears when any non-null mission is complete or has reached its maxPoint (for
		// example 5 of 5). The loop stops at the first such mission.
		if(GameInfoManager.GetCurrentTheme ().missions != null)
		{
			foreach(LREpisodeMission mission in GameInfoManager.GetCurrentTheme().missions)
			{
				if(mission != null)
				{
					if(mission.complete || mission.point >= mission.maxPoint)
					{
						episodeButton.ShowMark(true);
						return;
					}
				}
			}
		}

		episodeButton.ShowMark(false);
	}

	private void UpdatePartyTimeButton()
	{
		if(GameInfoManager.GetAccount() == null)
		{
			return;
		}

		if(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER))
		{
			partyTimeButton.ShowButton (false);
			return;
		}
		else
		{
			partyTimeButton.ShowButton (true);
			
			// Level is checked before the party-time tutorial. The unread mark and the open/closed
			// animator state are set only when the button is unlocked.
			if(GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_PARTYTIME)
			{
				partyTimeButton.Locked = true;
			}
			else if(LRTutorialManager.CheckTutorial(LRTutorialType.MENU_COND_PARTYTIME_OPEN))
			{
				partyTimeButton.Locked = true;
			}
			else
			{
				partyTimeButton.Locked = false;
				partyTimeButton.ShowMark (GameInfoManager.HasPartyTimeReward || GameInfoManager.PartyTimeMsgCount > 0);
				
				if(GameInfoManager.IsPartyOpend)
				{
					// Plays an animator state by name on the first Animator under the button; the
					// state names must exist in that controller.
					partyTimeButton.GetComponentInChildren<Animator>().Play("inActive");
				}
				else
				{
					partyTimeButton.GetComponentInChildren<Animator>().Play("deActive");
				}
			}
		}
	}

	private void UpdateAdventureModeButton()
	{
		if(GameInfoManager.GetAccount() == null)
		{
			return;
		}

		if(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER))
		{
			adventureModeButton.ShowButton (false);
			return;
		}
		else
		{
			adventureModeButton.ShowButton (true);
			
			if(GameInfoManager.GetAccount().trophy < GameInfoManager.UNLOCK_TROPHY_STAGE)
			{
				adventureModeButton.Locked = true;
			}
			else
			{
				adventureModeButton.Locked = false;
			}
		}
	}

	private void UpdateDailyMission()
	{
		if(GameInfoManager.GetAccount() == null)
		{
			return;
		}

		// The button stays hidden until the character tutorial is done. The mark shows whenever
		// the daily quest count is above 0.
		dailyMissionButton.SetActive(LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER));
		dailyMissionMark.SetActive(GameInfoManager.GetDailyQuestCount () > 0);
	}

	private void UpdateEvents()
	{
		// Before the character tutorial is done, all three event buttons are hidden and no event
		// is handed to them.
		if(!LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER))
		{
			shopEventButton.gameObject.SetActive(false);
			gachaEventButton.gameObject.SetActive(false);
			contestEventButton.gameObject.SetActive(false);

			return;
		}

		// Unlimited heart takes priority over unlimited key. The button's GameEvent setter keeps
		// whatever event it already holds, so this per-second call does not replace a running
		// event until that event expires.
		if(GameInfoManager.IsGameEventOn(GameEventCategory.UNLIMITED_HEART))
		{
			shopEventButton.GameEvent = GameInfoManager.GetGameEvent(GameEventCategory.UNLIMITED_HEART);
		}
		else if(GameInfoManager.IsGameEventOn(GameEventCategory.UNLIMITED_KEY))
		{
			shopEventButton.GameEvent = GameInfoManager.GetGameEvent(GameEventCategory.UNLIMITED_KEY);
		}
		else
		{
			shopEventButton.gameObject.SetActive(false);
		}

		if(GameInfoManager.IsActionEventOn(ActionEventCategory.NORMAL_GACHA_COUPON))
		{
			gachaEventButton.ActionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.NORMAL_GACHA_COUPON);
		}
		else if(GameInfoManager.IsActionEventOn(ActionEventCategory.PREMIUM_GACHA_COUPON))
		{
			gachaEventButton.ActionEvent = GameInfoManager.GetActionEvent(ActionEventCategory.PREMIUM_GACHA_COUPON);
		}
		else
		{
			gachaEventButton.gameObject.SetActive(false);
		}

		// Turns the party-time event mark on if any one of the three sale or coin events is
		// running.
		partyTimeEventMark.SetActive(GameInfoManager.IsGameEventOn(GameEventCategory.PARTY_TIME_SALE) || GameInfoManager.IsGameEventOn(GameEventCategory.PARTY_GAME_COIN) || GameInfoManager.IsGameEventOn(GameEventCategory.MY_PARTY_SALE));

		// The contest button is given an event only while the competition is inside its
		// pStart–pEnd window. Outside that window this method leaves the button as it is, and the
		// button hides itself when its own timer passes pEnd.
		if(GameInfoManager.CompetitionEvent != null && GameInfoManager.OnTime(GameInfoManager.CompetitionEvent.pStart, GameInfoManager.CompetitionEvent.pEnd))
		{
			contestEventButton.ChallengeEvent = GameInfoManager.CompetitionEvent;
		}
	}

	private void UpdateDailyMissionMark(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.UpdateDailyMission ();
	}

	private void UpdatePartyTimeState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.UpdatePartyTimeButton ();
	}

	private void UpdateThemeState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.UpdateThemeInfoButton ();
	}

	private void UpdateLobbyButtons(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		this.SetButtons ();
	}
}
