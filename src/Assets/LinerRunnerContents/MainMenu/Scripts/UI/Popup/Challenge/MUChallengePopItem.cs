/*
 * Renders one quest row in a challenge or daily quest list: progress gauge, counts, Go/Get/done
 * state and up to one reward panel per reward. Assigning Quest redraws the row through SetData.
 * OnClickGet claims the reward from the server, shows the rewards popup, decrements the stored
 * quest count for the quest's type and tells the enclosing popup to mark the quest received.
 * OnClickGo turns the quest's shortcut into a navigation to a lobby pre-popup, gacha, stage, party
 * or character scene, switching the current theme on the server first when needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUChallengePopItem : UEListComponent
{
	private const string REWARD_SYMBOL_NAME_PREFIX = "quest_reward_";
	private const string USER_EFFECT_ICON_NAME_FORMAT = "theme_pop_boost_item_{0}";

	/// <summary>
	/// The gauge's x position runs from MIN_GAUGE_POS_X at 0% progress to MAX_GAUGE_POS_X at 100%
	/// progress.
	/// </summary>
	private const float MIN_GAUGE_POS_X = 0.0f;
	private const float MAX_GAUGE_POS_X = 265.0f;

	[SerializeField]
	private CanvasGroup doneBackground;
	[SerializeField]
	private Text contentText;

	[SerializeField]
	private RectTransform normalGauge;

	[SerializeField]
	private GameObject doneGauge;
	[SerializeField]
	private Text currentCountText;
	[SerializeField]
	private Text maxCountText;

	[SerializeField]
	private GameObject goButton;
	[SerializeField]
	private GameObject getButton;
	[SerializeField]
	private GameObject doneMark;

	[SerializeField]
	private GameObject[] rewardPanels;
	[SerializeField]
	private Image[] rewardIcons;
	[SerializeField]
	private Text[] rewardCountTexts;

	private LRQuest quest;

	/// <summary>
	/// The setter redraws immediately, so list containers refresh a row simply by assigning its
	/// quest.
	/// </summary>
	public LRQuest Quest
	{
		get { return quest; }

		set
		{
			quest = value;

			// set data
			SetData();
		}
	}

	public void OnClickGet()
	{
		CommonDebugLog.Log("GetQuestReward " + quest.questId);

		// Stops the enclosing scroll view's inertia before the claim request is sent.
		GetComponentInParent<UEListContainer>().ParentScrollRect.StopMovement();

		// The callback looks up the enclosing popup by type, so a CHALLENGE quest's row must sit
		// under MUChallengePop and a DAILY quest's row under MUDailyMissionsPop.
		LRServerAPI.GetQuestRewardList(quest, (ResGetQuestReward resp) =>
		{
			CommonDebugLog.Log("GetQuestRewardList " + quest.questId);

			// show receive pop
			MUCommonRewardsPop.ShowPop(quest.rewards);

			if(quest.type == LRQuestType.CHALLENGE)
			{
				GameInfoManager.SetChallengeQuestCount(GameInfoManager.GetChallengeQuestCount() - 1);

				GetComponentInParent<MUChallengePop>().SetReceived(quest.questId);
			}

			if(quest.type == LRQuestType.DAILY)
			{
				GameInfoManager.SetDailyQuestCount(GameInfoManager.GetDailyQuestCount() - 1);

				GetComponentInParent<MUDailyMissionsPop>().SetReceived(quest.questId);
			}
		});
	}

	public void OnClickGo()
	{
		// Each shortcut maps to one helper call. Shortcut values not listed do nothing. EPISODE_*
		// shortcuts only switch theme, with no pre-popup, and *_HERE shortcuts use the current
		// theme.
		switch(quest.shortcut)
		{
			case LRShortCutType.EPISODE_GARDEN:
				MoveToLobby(LRThemeNo.GARDEN, MULobbyPrePopType.NONE);
				break;
			case LRShortCutType.EPISODE_SPACE:
				MoveToLobby(LRThemeNo.SPACE, MULobbyPrePopType.NONE);
				break;
			case LRShortCutType.EPISODE_WESTERN:
				MoveToLobby(LRThemeNo.WEST, MULobbyPrePopType.NONE);
				break;
			case LRShortCutType.EPISODE_FOREST:
				MoveToLobby(LRThemeNo.FOREST, MULobbyPrePopType.NONE);
				break;

			case LRShortCutType.GACHA_NORMAL:
				MoveToGacha(MUGachaGuideType.NORMAL);
				break;
			case LRShortCutType.GACHA_PREMIUM:
				MoveToGacha(MUGachaGuideType.PREMIUM);
				break;
			case LRShortCutType.GACHA_MAIN:
				MoveToGacha(MUGachaGuideType.NONE);
				break;

			// Party shortcuts close every popup and open the party popup in the current scene,
			// with no scene load.
			case LRShortCutType.PARTY_MY:
				UEPopup.HideAll();

				MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
				break;
			case LRShortCutType.PARTY_FRIENDS:
				UEPopup.HideAll();

				MUPartyTimePop.ShowPop(MUPartyTimeTabType.FRIENDS);
				break;

			case LRShortCutType.READY_GARDEN:
				MoveToLobby(LRThemeNo.GARDEN, MULobbyPrePopType.READY);
				break;
			case LRShortCutType.READY_SPACE:
				MoveToLobby(LRThemeNo.SPACE, MULobbyPrePopType.READY);
				break;
			case LRShortCutType.READY_WESTERN:
				MoveToLobby(LRThemeNo.WEST, MULobbyPrePopType.READY);
				break;
				case LRShortCutType.READY_FOREST:
				MoveToLobby(LRThemeNo.FOREST, MULobbyPrePopType.READY);
				break;
			case LRShortCutType.READY_HERE:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.READY);
				break;
			// RERAY_FIRST takes the same path as READY_HERE.
			case LRShortCutType.RERAY_FIRST:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.READY);
				break;

			case LRShortCutType.STAGE_GARDEN:
				MoveToStage(LRThemeNo.GARDEN);
				break;
			case LRShortCutType.STAGE_SPACE:
				MoveToStage(LRThemeNo.SPACE);
				break;
			case LRShortCutType.STAGE_WESTERN:
				MoveToStage(LRThemeNo.WEST);
				break;
			case LRShortCutType.STAGE_FOREST:
				MoveToStage(LRThemeNo.FOREST);
				break;
			case LRShortCutType.STAGE_HERE:
				MoveToStage(GameInfoManager.ThemeNo);
				break;
			// STAGE_LIST stays on the current theme and asks the stage scene to open its list
			// pre-popup.
			case LRShortCutType.STAGE_LIST:
				MoveToStage(GameInfoManager.ThemeNo, true);
				break;

			case LRShortCutType.MISSION_GARDEN:
				MoveToLobby(LRThemeNo.GARDEN, MULobbyPrePopType.EPISODE_MISSION);
				break;
			case LRShortCutType.MISSION_SPACE:
				MoveToLobby(LRThemeNo.SPACE, MULobbyPrePopType.EPISODE_MISSION);
				break;
			case LRShortCutType.MISSION_WESTERN:
				MoveToLobby(LRThemeNo.WEST, MULobbyPrePopType.EPISODE_MISSION);
				break;
			case LRShortCutType.MISSION_FOREST:
				MoveToLobby(LRThemeNo.FOREST, MULobbyPrePopType.EPISODE_MISSION);
				break;
			case LRShortCutType.MISSION_HERE:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.EPISODE_MISSION);
				break;

			case LRShortCutType.CHARACTER_MAIN:
				MUMenuLoading.ShowLoading(LRSceneType.CHARACTER);
				break;

			case LRShortCutType.RANKING_TROPHY:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.RANKING_TROPHY);
				break;
			case LRShortCutType.RANKING_SCORE:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.RANKING_SCORE);
				break;
			case LRShortCutType.RANKING_INVITE:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.RANKING_INVITE);
				break;

			case LRShortCutType.PROFILE_MAIN:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.PROFILE);
				break;

			case LRShortCutType.UPGRADE_MAIN:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.UPGRADE);
				break;
			// The three bonus upgrade shortcuts open the same UPGRADE pre-popup as UPGRADE_MAIN.
			case LRShortCutType.UPGRADE_SCORE_BONUS:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.UPGRADE);
				break;
			case LRShortCutType.UPGRADE_CHERRY_BONUS:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.UPGRADE);
				break;
			case LRShortCutType.UPGRADE_HP_BONUS:
				MoveToLobby(GameInfoManager.ThemeNo, MULobbyPrePopType.UPGRADE);
				break;
		}
	}

	private void SetData()
	{
		// A null quest hides the row through its CanvasGroup alpha while leaving the GameObject
		// active, and skips all other widgets.
		if(quest == null)
		{
			GetComponent<CanvasGroup>().alpha = 0.0f;
			return;
		}

		// set reward
		foreach(var rewardPanel in rewardPanels)
		{
			rewardPanel.SetActive(false);
		}

		GetComponent<CanvasGroup>().alpha = 1.0f;

		// The point value is clamped and written back into the quest, so overshoot counts as
		// complete. For example, point 12 with maxPoint 10 becomes 10 and complete is true.
		quest.point = Mathf.Min(quest.point, quest.maxPoint);
		bool complete = quest.point == quest.maxPoint;
		bool isGet = quest.receive;

		// There are three row states: incomplete shows Go and a moving gauge,
		// complete-but-unclaimed shows Get and a full gauge, and complete-and-claimed shows the
		// done gauge and done mark.
		doneBackground.alpha = complete ? 1.0f : 0.0f;

		// The quest description is used as the format string, and its {0} receives maxPoint
		// formatted with group separators.
		contentText.text = string.Format(quest.description, quest.maxPoint.ToString("n0"));

		normalGauge.gameObject.SetActive(!complete || !isGet);

		doneGauge.SetActive(complete && isGet);
		if(!complete || !isGet)
		{
			// For example, point 3 of maxPoint 10 gives a ratio of 0.3, so posX is 0 + 265 × 0.3 =
			// 79.5, and the current y position is kept.
			var point = (float)quest.point / (float)quest.maxPoint;
			var posX = MIN_GAUGE_POS_X + MAX_GAUGE_POS_X * point;
			var posY = normalGauge.anchoredPosition.y;

			normalGauge.anchoredPosition = new Vector2(posX, posY);
		}

		currentCountText.text = quest.point.ToString("n0");
		maxCountText.text = string.Format("/{0}", quest.maxPoint.ToString("n0"));

		goButton.SetActive(!complete);
		getButton.SetActive(complete && !isGet);
		doneMark.SetActive(complete && isGet);

		foreach(var rewardPanel in rewardPanels)
		{
			rewardPanel.SetActive(false);
		}

		for(int i = 0; i < quest.rewards.Count; i++)
		{
            var reward = quest.rewards[i];

            // Non-EXP rewards with itemId 0 are skipped. Their slot stays hidden and later rewards
            // keep their own index instead of shifting down.
            if (reward.category != ItemCategory.EXP && reward.itemId == 0)
                continue;

			rewardPanels[i].SetActive(true);

			rewardIcons[i].overrideSprite = GetRewardImage(reward);

			rewardIcons[i].SetNativeSize();

			rewardCountTexts[i].text = string.Format("+{0}", quest.rewards[i].amount.ToString("n0"));
		}
	}

	/// <summary>
	/// CHARACTER rewards and unlisted categories yield null, which clears the icon's
	/// overrideSprite.
	/// </summary>
	private Sprite GetRewardImage (LRReward reward)
	{
		Sprite sprite = null;

		switch (reward.category)
		{
		case ItemCategory.CHARACTER:
			break;

		case ItemCategory.CURRENCY:
		case ItemCategory.TICKET:
		case ItemCategory.EXP:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Quest, reward);
			break;

		case ItemCategory.EFFECT:
			sprite = MURewardSpriteManager.GetSprite(MURewardSpriteManager.RewardSpriteType.Boost, reward);
			break;

		case ItemCategory.MATERIAL:
			sprite = MUMaterialSpriteManager.GetSprite(reward.itemId);
			break;
		}

		return sprite;
	}

	/// <summary>
	/// On the same theme, a NONE pre-popup only shows a toast. Any other pre-popup is opened
	/// directly in the existing lobby when build index 2 is loaded, where a MULobbyUI is expected.
	/// Otherwise the stored pre-popup is cleared and the common ready popup opens for every
	/// requested type. On a different theme, the pre-popup and theme are stored before the lobby
	/// scene loads.
	/// </summary>
	private void MoveToLobby(LRThemeNo themeNo, MULobbyPrePopType prePopType)
	{
		if(GameInfoManager.ThemeNo == themeNo)
		{
			if(prePopType == MULobbyPrePopType.NONE)
			{
				MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.GET_MSG_SAME_EPISODE));
			}
			else
			{
                if (Application.loadedLevel == 2)
                {
                    MULobbyUI.prePopType = prePopType;

                    UEPopup.HideAll();
                    var lobby = FindObjectOfType<MULobbyUI>();
                    lobby.ShowPrePop();
                }
                else
                {
                    MULobbyUI.prePopType = MULobbyPrePopType.NONE;

                    UEPopup.HideAll();
                    MUCommonReadyPop.ShowPop();
                }
            }
		}
		else
		{
			MULobbyUI.prePopType = prePopType;
			GameInfoManager.ThemeNo = themeNo;

			// The theme change is sent without waiting for the reply; the callback only logs, and
			// the scene load starts immediately.
			LRServerAPI.SetTheme(resp =>
			{
				CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo.ToString());
			});

			MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
		}
	}

	private void MoveToGacha(MUGachaGuideType guideType)
	{
		// The guide type is set in a static field before the gacha scene load starts.
		MUGachaUI.gachaGuideType = guideType;
		MUMenuLoading.ShowLoading(LRSceneType.GACHA);
	}

	/// <summary>
	/// The stage pre-popup is always reset to LIST or NONE. The theme is sent to the server only
	/// when it differs, and the stage scene always loads.
	/// </summary>
	private void MoveToStage(LRThemeNo themeNo, bool showList = false)
	{
		if(showList)
		{
			MUStageUI.prePopType = MUStagePrePopType.LIST;
		}
		else
		{
			MUStageUI.prePopType = MUStagePrePopType.NONE;
		}

		if(GameInfoManager.ThemeNo != themeNo)
		{
			GameInfoManager.ThemeNo = themeNo;

			LRServerAPI.SetTheme(resp =>
			{
				CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo.ToString());
			});
		}

		MUMenuLoading.ShowLoading(LRSceneType.STAGE);
	}
}
