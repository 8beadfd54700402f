/*
 * Row for one episode mission on the pause screen, filled in when Mission is given a non-null
 * value. InitData takes progress from the mission if it is already complete, or from in-game state
 * otherwise. It then picks complete or in-progress sprites, sizes the progress bar, and writes the
 * description and values.
 */
using UnityEngine;
using UnityEngine.UI;

public class IUPauseEpisodeMissionItem : MonoBehaviour
{
	public LREpisodeMission Mission {
		set {
			if (value != null) {
				InitData(value);
			}
		}
	}

	[SerializeField]
	Image backgroundImage;
	[SerializeField]
	Image progressBgImage;
	[SerializeField]
	Image progressImage;
	[SerializeField]
	Image iconImage;
	[SerializeField]
	Text messageText;
	[SerializeField]
	Text currentValueText;
	[SerializeField]
	Text maxValueText;
	[SerializeField]
	GameObject completeImage;
	[SerializeField]
	GameObject trophyImage;
	[SerializeField]
	Sprite backgroundDefault;
	[SerializeField]
	Sprite backgroundComplete;
	[SerializeField]
	Sprite progressInProgress;
	[SerializeField]
	Sprite progressDone;
	[SerializeField]
	float progressMinWidth;
	[SerializeField]
	float progressMaxWidth;

	private void InitData(LREpisodeMission mission)
	{
		var maxValue = mission.maxPoint;
		var currentValue = mission.complete ? mission.point : InGameParameters.GetEpisodeMissionState(mission);
		// A mission also counts as complete when live progress reaches maxPoint, even without its
		// complete flag.
		var isComplete = mission.complete || currentValue >= maxValue;
		var isTrophy = IsTrophy(mission);

		iconImage.sprite = MUMissionSpriteManager.GetSprite(mission.category);
		iconImage.SetNativeSize();
		trophyImage.SetActive(isTrophy);

		backgroundImage.sprite = isComplete ? backgroundComplete : backgroundDefault;

		progressBgImage.sprite = isComplete ? progressDone : progressInProgress;

		progressImage.gameObject.SetActive(!isComplete);
		if (!isComplete) {
			var rect = progressImage.rectTransform.rect;
			var width = progressMaxWidth * currentValue / maxValue;
			// Nonzero progress is raised to at least progressMinWidth so it stays visible. For
			// example, max width 200, min 20 and progress 1 of 100 give 2, shown as 20, while 0
			// stays 0.
			if (width != 0) {
				width = Mathf.Max(progressMinWidth, width);
			}
			progressImage.rectTransform.sizeDelta = new Vector2(width, rect.height);
		}

		completeImage.SetActive(isComplete);

		messageText.text = string.Format(mission.desc, maxValue);

		currentValueText.text = string.Format("{0:0}", currentValue);
		maxValueText.text = string.Format("{0:0}", maxValue);
	}

	bool IsTrophy(LREpisodeMission mission) {
		if (mission.rewards != null && mission.rewards.Count > 0) {
			// True only if some reward has this item id; null or empty rewards give false.
			return mission.rewards.Exists( o => o.itemId == 112000);
		}
		return false;
	}
}
