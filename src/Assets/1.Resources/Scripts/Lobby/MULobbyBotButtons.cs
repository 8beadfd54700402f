/*
 * Drives the lobby's bottom row of buttons. It swaps each button between a normal and a locked
 * object by tutorial progress, toggles badge marks from GameInfoManager counts and account data,
 * and toggles event marks for gacha, ranking and map. Start registers UpdateBadges for four UI
 * events and refreshes every badge once, and OnDestroy removes the same four registrations. Event
 * marks are rechecked once per whole second from Update, so a time-limited event shows or hides
 * within about a second even when no UI event fires. The click handlers only open popups or start
 * scene loading.
 */
using UnityEngine;

public class MULobbyBotButtons : MonoBehaviour
{
	[SerializeField]
	private GameObject upgadeMark;

	[SerializeField]
	private GameObject rankingMark;

	[SerializeField]
	private GameObject questMark;

	[SerializeField]
	private GameObject messageMark;

	[SerializeField]
	private GameObject gachaEventMark;

	[SerializeField]
	private GameObject rankingEventMark;

	[SerializeField]
	private GameObject mapEventMark;

	[SerializeField]
	private GameObject upgadeBtnNormal;

	[SerializeField]
	private GameObject upgadeBtnLocked;

	[SerializeField]
	private GameObject rankingBtnNormal;

	[SerializeField]
	private GameObject rankingBtnLocked;

	[SerializeField]
	private GameObject questBtnNormal;

	[SerializeField]
	private GameObject questBtnLocked;

	[SerializeField]
	private GameObject mailBtnNormal;

	[SerializeField]
	private GameObject mailBtnLocked;

	/// <summary>
	/// Whole-second value of Time.timeSinceLevelLoad at the last event check. It starts at 0, so
	/// the first check from Update comes after one full second; Start has already done one.
	/// </summary>
	private int lastSecond;

	private void Start()
	{
		// Each listener added here must be removed in OnDestroy with the same event type and
		// handler, or it would outlive this component.
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateQuestState, UpdateBadges);
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateMessageState, UpdateBadges);
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateUserEffectState, UpdateBadges);
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateAccountInfo, UpdateBadges);
		SetButtons();
		UpdateMessageMark();
		UpdateQuestMark();
		UpdateUpgradeMark();
		CheckEvent();
	}

	private void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateQuestState, UpdateBadges);
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateMessageState, UpdateBadges);
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateUserEffectState, UpdateBadges);
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateAccountInfo, UpdateBadges);
	}

	private void Update()
	{
		// The cast truncates, so 3.2 and 3.9 both give 3. CheckEvent therefore runs at most once
		// per second even though Update runs every frame.
		if ((int)Time.timeSinceLevelLoad != lastSecond)
		{
			CheckEvent();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void OnClickRanking()
	{
		MURankingPop.ShowPop(MURankingTabType.SCORE, 45f);
	}

	public void OnClickGacha()
	{
		MUMenuLoading.ShowLoading(LRSceneType.GACHA);
	}

	public void OnClickUpgrade()
	{
		MUUpgradePop.ShowPop();
	}

	public void OnClickQuest()
	{
		MUChallengePop.ShowPop();
	}

	public void OnClickMessage()
	{
		MUMessagePop.ShowPop();
	}

	public void OnClickMap()
	{
		MUMenuLoading.ShowLoading(LRSceneType.THEME);
	}

	public void OnClickMessageLocked()
	{
		MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_CAN_USE_NEXT_TIME));
	}

	/// <summary>
	/// Each normal/locked pair is set to opposite states, so exactly one object of the pair is
	/// active. Upgrade, quest and ranking all unlock on the initial in-game tutorial, while mail
	/// unlocks on the lobby set-character tutorial.
	/// </summary>
	public void SetButtons()
	{
		bool flag = !LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_INITIAL);
		upgadeBtnNormal.SetActive(!flag);
		upgadeBtnLocked.SetActive(flag);
		questBtnNormal.SetActive(!flag);
		questBtnLocked.SetActive(flag);
		bool flag2 = !LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_INITIAL);
		rankingBtnNormal.SetActive(!flag2);
		rankingBtnLocked.SetActive(flag2);
		bool flag3 = !LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_SET_CHARACTER);
		mailBtnNormal.SetActive(!flag3);
		mailBtnLocked.SetActive(flag3);
	}

	/// <summary>
	/// Public entry that rechecks the event marks at once instead of waiting for the next
	/// whole-second tick.
	/// </summary>
	public void UpdateEvent()
	{
		CheckEvent();
	}

	/// <summary>
	/// Only the badge tied to the event type is recomputed. Both UpdateUserEffectState and
	/// UpdateAccountInfo lead to the upgrade mark because it depends on both the account level and
	/// the user effect levels. Any other type is ignored, and pars is not read.
	/// </summary>
	private void UpdateBadges(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		switch (type)
		{
		case UIEventManager.EVENTTYPE.UpdateMessageState:
			UpdateMessageMark();
			break;
		case UIEventManager.EVENTTYPE.UpdateQuestState:
			UpdateQuestMark();
			break;
		case UIEventManager.EVENTTYPE.UpdateUserEffectState:
			UpdateUpgradeMark();
			break;
		case UIEventManager.EVENTTYPE.UpdateAccountInfo:
			UpdateUpgradeMark();
			break;
		}
	}

	private void UpdateMessageMark()
	{
		if (GameInfoManager.GetUnReadMessageCount() > 0)
		{
			messageMark.SetActive(true);
		}
		else
		{
			messageMark.SetActive(false);
		}
	}

	private void UpdateQuestMark()
	{
		if (GameInfoManager.GetChallengeQuestCount() > 0)
		{
			questMark.SetActive(true);
		}
		else
		{
			questMark.SetActive(false);
		}
	}

	private void UpdateUpgradeMark()
	{
		// The stored preference falls back to 1 when it is unset. For example, a stored 3 with
		// account level 5 gives true, and a stored 5 with level 5 gives false.
		bool flag = MUPreference.GetInt(LRPreferType.CHECK_USER_UPGRADE, 1) < GameInfoManager.GetAccount().level;
		bool flag2 = false;
		// flag2 becomes true if any user effect's level is below the account level. An empty
		// userEffects list leaves it false, which hides the mark.
		foreach (LRUserEffect userEffect in GameInfoManager.GetAccount().userEffects)
		{
			if (userEffect.level < GameInfoManager.GetAccount().level)
			{
				flag2 = true;
			}
		}
		// Both conditions are needed. With level 5, a stored 3 and effects at 5 and 4, the mark
		// shows; with all effects at 5, it hides.
		if (flag && flag2)
		{
			upgadeMark.SetActive(true);
		}
		else
		{
			upgadeMark.SetActive(false);
		}
	}

	private void CheckEvent()
	{
		// Until the beginner-mode tutorial is done, all three event marks are forced off whatever
		// events exist.
		if (LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_BEGINNER_MODE))
		{
			LRGachaEvent gachaEvent = GameInfoManager.GetGachaEvent(GachaType.NORMAL);
			LRGachaEvent gachaEvent2 = GameInfoManager.GetGachaEvent(GachaType.PREMIUM);
			LRGachaEvent gachaEvent3 = GameInfoManager.GetGachaEvent(GachaType.MATERIAL);
			// The gacha mark lights if any of the three gacha types has a non-null event whose
			// window OnTime reports as current. The null checks keep a missing event from being
			// read, and the order only decides which checks are skipped.
			if (gachaEvent != null && GameInfoManager.OnTime(gachaEvent.pStart, gachaEvent.pEnd))
			{
				gachaEventMark.SetActive(value: true);
			}
			else if (gachaEvent2 != null && GameInfoManager.OnTime(gachaEvent2.pStart, gachaEvent2.pEnd))
			{
				gachaEventMark.SetActive(value: true);
			}
			else if (gachaEvent3 != null && GameInfoManager.OnTime(gachaEvent3.pStart, gachaEvent3.pEnd))
			{
				gachaEventMark.SetActive(value: true);
			}
			else
			{
				gachaEventMark.SetActive(value: false);
			}
			rankingEventMark.SetActive(GameInfoManager.IsGameEventOn(GameEventCategory.INVITE_EVENT));
			// The map mark lights when either coin event is on, or when any of the three
			// theme-unlock action events is on and not complete. Because && short-circuits,
			// GetActionEvent is only called after IsActionEventOn returns true.
			mapEventMark.SetActive((GameInfoManager.IsGameEventOn(GameEventCategory.COIN_30) || GameInfoManager.IsGameEventOn(GameEventCategory.COIN_50) || (GameInfoManager.IsActionEventOn(ActionEventCategory.UNLOCK_WESTERN_THEME) && !GameInfoManager.GetActionEvent(ActionEventCategory.UNLOCK_WESTERN_THEME).completeYn) || (GameInfoManager.IsActionEventOn(ActionEventCategory.UNLOCK_FOREST_THEME) && !GameInfoManager.GetActionEvent(ActionEventCategory.UNLOCK_FOREST_THEME).completeYn) || (GameInfoManager.IsActionEventOn(ActionEventCategory.UNLOCK_GHOST_THEME) && !GameInfoManager.GetActionEvent(ActionEventCategory.UNLOCK_GHOST_THEME).completeYn)) ? true : false);
		}
		else
		{
			gachaEventMark.SetActive(value: false);
			rankingEventMark.SetActive(value: false);
			mapEventMark.SetActive(value: false);
		}
	}
}
