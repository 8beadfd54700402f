using UnityEngine;
using UnityEngine.UI;

// The contest (competition event) popup of the lobby: the player's points, the reward steps and their claim.
public class MUSpecialChallengePop : UEPopup
{
	[SerializeField]
	private Text pointText;
	[SerializeField]
	private Text timerText;
	[SerializeField]
	private Text characterText;
	[SerializeField]
	private Text themeText;
	[SerializeField]
	private Text descText;
	[SerializeField]
	private Text[] targetTexts;
	[SerializeField]
	private GameObject[] receivableMarks;
	[SerializeField]
	private GameObject[] receivedMarks;
	[SerializeField]
	private GameObject receiveButton;

	private LRCompetitionEvent challengeEvent;
	private int lastSecond;

	// The coin contest has its own look; the item (cherry) and distance contests share the other.
	public static UEPopup ShowPop()
	{
		LRCompetitionEvent ev = GameInfoManager.CompetitionEvent;
		if (ev == null)
		{
			return null;
		}
		UIComponents comp = ev.category == CompetitionEventCategory.COIN ? UIComponents.SPECIAL_EVENT_CHALLENGE_COIN_POP : UIComponents.SPECIAL_EVENT_CHALLENGE_CHERRY_POP;
		MUSpecialChallengePop pop = LRUIManager.GetInstantiateComponent<MUSpecialChallengePop>(comp);
		pop.Show(ev);
		return pop;
	}

	public void Show(LRCompetitionEvent ev)
	{
		challengeEvent = ev;
		SetData();
		base.Show(DEFAULT_TWEEN_DURATION, true);
	}

	protected override void Update()
	{
		base.Update();

		if ((int)Time.timeSinceLevelLoad != lastSecond)
		{
			UpdateTime();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	public void OnClickClose()
	{
		if (!CompleteShow)
		{
			return;
		}
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	// Claims the first step reached and not received yet (steps are numbered from 1).
	public void OnClickReceive()
	{
		int step = GetReceivableStep();
		if (!CompleteShow || step < 0)
		{
			return;
		}
		LRServerAPI.getCompetitionEventReward(challengeEvent.eventId, step + 1, resp =>
		{
			if (GameInfoManager.CompetitionEvent != null)
			{
				challengeEvent = GameInfoManager.CompetitionEvent;
			}
			else
			{
				challengeEvent.rewards[step].received = true;
			}
			SetData();

			if (resp.reward != null)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_giftbox_reward));
				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.EV_CHALLENGE_REWARD_DESC), resp.reward, true);
			}
		});
	}

	private int GetReceivableStep()
	{
		for (int i = 0; i < challengeEvent.rewards.Count; i++)
		{
			LRCompetitionEventReward reward = challengeEvent.rewards[i];
			if (!reward.received && reward.target <= challengeEvent.userPoint)
			{
				return i;
			}
		}
		return -1;
	}

	private void SetData()
	{
		pointText.text = challengeEvent.userPoint.ToString("n0");

		if (challengeEvent.charType == CompetitionCharLimitType.ALL)
		{
			characterText.text = LRLocalize.GetText(LRLanguage.TextType.EV_CHALLENGE_CHARACTER_ALL_DESC);
		}
		else
		{
			characterText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_CHALLENGE_CHARACTER_DESC), StringUtil.GetCharacterTypeName(GetCharacterType(challengeEvent.charType)));
		}

		if (challengeEvent.episode == CompetitionEpisodeLimitType.ALL)
		{
			themeText.text = LRLocalize.GetText(LRLanguage.TextType.EV_CHALLENGE_THEME_ALL_DESC);
		}
		else
		{
			themeText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.EV_CHALLENGE_THEME_DESC), StringUtil.GetThemeName(GetThemeNo(challengeEvent.episode)));
		}

		bool allReceived = true;
		for (int i = 0; i < challengeEvent.rewards.Count && i < targetTexts.Length; i++)
		{
			LRCompetitionEventReward reward = challengeEvent.rewards[i];
			targetTexts[i].text = reward.target.ToString("n0");
			receivableMarks[i].SetActive(!reward.received && reward.target <= challengeEvent.userPoint);
			receivedMarks[i].SetActive(reward.received);
			allReceived &= reward.received;
		}
		descText.text = LRLocalize.GetText(allReceived ? LRLanguage.TextType.EV_CHALLENGE_CLEAR_ALL : LRLanguage.TextType.EV_CHALLENGE_DESC);
		receiveButton.SetActive(GetReceivableStep() >= 0);

		UpdateTime();
	}

	private void UpdateTime()
	{
		if (challengeEvent.pEnd > GameInfoManager.CurrentMillis.Millis)
		{
			timerText.text = StringUtil.GetLeftTimeText(challengeEvent.pEnd);
		}
		else
		{
			timerText.text = string.Empty;
			receiveButton.SetActive(false);
		}
	}

	private static LRCharacterType GetCharacterType(CompetitionCharLimitType type)
	{
		switch (type)
		{
		case CompetitionCharLimitType.KIND_OF_CONY:
			return LRCharacterType.CONY;
		case CompetitionCharLimitType.KIND_OF_JESSICA:
			return LRCharacterType.JESSICA;
		case CompetitionCharLimitType.KIND_OF_LEONARD:
			return LRCharacterType.LEONARD;
		default:
			return LRCharacterType.BROWN;
		}
	}

	private static LRThemeNo GetThemeNo(CompetitionEpisodeLimitType episode)
	{
		switch (episode)
		{
		case CompetitionEpisodeLimitType.SPACE:
			return LRThemeNo.SPACE;
		case CompetitionEpisodeLimitType.WESTERN:
			return LRThemeNo.WEST;
		case CompetitionEpisodeLimitType.FOREST:
			return LRThemeNo.FOREST;
		default:
			return LRThemeNo.GARDEN;
		}
	}
}
