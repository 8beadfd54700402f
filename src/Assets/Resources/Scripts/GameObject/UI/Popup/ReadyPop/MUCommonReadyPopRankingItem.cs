/*
 * Fills one ranking row from an LRGameRanking: the name cut to 10 by StringUtil.Cutting, the score
 * with separators, and the profile image and frame only when a URL exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCommonReadyPopRankingItem : MonoBehaviour {
    [SerializeField]
	private Text nameText;
	[SerializeField]
	private Text scoreText;
	[SerializeField]
	private Image defaultImage;
	[SerializeField]
	private MUURLImage profileImage;
	[SerializeField]
	private Image frameImage;
	[SerializeField]
	private Image arrowImage;
	[SerializeField]
	private Sprite arrowUpSprite;
	[SerializeField]
	private Sprite arrowDownSprite;
	[SerializeField]
	private GameObject meImage;
	[SerializeField]
	private Image rankingMedalImage;
	[SerializeField]
	private Sprite[] rankingMedalsprite;
	[SerializeField]
	private GameObject rankingBgImage;
	[SerializeField]
	private Text rankingNumberText;

	public void SetRanking(LRGameRanking ranking, bool isMe = false, bool isArrow = false, int prevRank = 0) {
		nameText.text = StringUtil.Cutting(ranking.name, 10);
		scoreText.text = ranking.score.ToString("n0");
		this.defaultImage.gameObject.SetActive(true);
		if (string.IsNullOrEmpty(ranking.imageUrl)) {
			profileImage.gameObject.SetActive(false);
			frameImage.gameObject.SetActive(false);
		} else {
			profileImage.gameObject.SetActive(true);
			frameImage.gameObject.SetActive(true);
			profileImage.SetImageURL(ranking.imageUrl);
		}

		meImage.SetActive(isMe);
		// The arrow shows only on the player's own row with isArrow set and a changed rank; a
		// larger rank number than prevRank means a drop, so 5 after 3 shows the down arrow.
		arrowImage.gameObject.SetActive(isMe && isArrow && ranking.rank != prevRank);
		arrowImage.sprite = ranking.rank > prevRank ? arrowDownSprite : arrowUpSprite;

		// Ranks up to the medal array length use sprite rank - 1, so rank 2 with three sprites
		// uses index 1; higher ranks show the number on a background.
		if (rankingMedalsprite.Length >= ranking.rank) {
			rankingMedalImage.gameObject.SetActive(true);
			rankingBgImage.SetActive(false);
			rankingMedalImage.sprite = rankingMedalsprite[ranking.rank - 1];
		} else {
			rankingMedalImage.gameObject.SetActive(false);
			rankingBgImage.SetActive(true);
			rankingNumberText.text = ranking.rank.ToString("n0");
		}
	}
}
