/*
 * Popup showing one ranked friend's profile: thumbnail from a URL, shortened name, level, theme
 * thumbnail, best score, distance and cherry totals, and three character thumbnails. ShowPop
 * instantiates the popup and calls Show, which starts the tween and then stores the ranking entry
 * and fills every widget from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURankingFriendInfoPop : UEPopup
{
	[SerializeField]
	private MUURLImage thumb;
	[SerializeField]
	private Text nameText;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Image themeThumbImage;
	[SerializeField]
	private Text highScoreValueText;
	[SerializeField]
	private Text distanceValueText;
	[SerializeField]
	private Text cherryValueText;
	[SerializeField]
	private Image[] useCharacterThumbImages;

	[SerializeField]
	private Sprite[] themeThumbSprites;

	private LRGameRanking rankingInfo;

	public static void ShowPop(LRGameRanking rankingInfo)
	{
		var pop = LRUIManager.GetInstantiateComponent<MURankingFriendInfoPop>(UIComponents.MENU_RANKING_FRIEND_INFO_POP);

		pop.Show(rankingInfo);
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void Show(LRGameRanking rankingInfo)
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);

		this.rankingInfo = rankingInfo;

		SetData();
	}

	private void SetData()
	{
		thumb.SetImageURL(rankingInfo.imageUrl);
		nameText.text = StringUtil.Cutting(rankingInfo.name, 10);
		var level = rankingInfo.level;

		levelText.text = string.Format("Lv.{0}", level);
		themeThumbImage.sprite = GetThemeThumb(rankingInfo.themeId);
        themeThumbImage.SetNativeSize();
		highScoreValueText.text = rankingInfo.score.ToString("n0");
		// The distance gets group separators and an "m" suffix, so 12345 shows as "12,345m".
		distanceValueText.text = string.Format("{0:n0}m", rankingInfo.bestDistance);
		cherryValueText.text = rankingInfo.bestCherry.ToString("n0");
        // Each character slot is disabled when no masked sprite is found, so an empty slot shows
        // nothing. The three fixed indexes need at least three images in useCharacterThumbImages.
        Sprite sprite1 = MUCharacterSpriteManager.GetMaskedSprite(rankingInfo.first);
        useCharacterThumbImages[0].enabled = sprite1 != null;
        useCharacterThumbImages[0].sprite = sprite1;
		useCharacterThumbImages[0].SetNativeSize();
		Sprite sprite2 = MUCharacterSpriteManager.GetMaskedSprite(rankingInfo.second);
        useCharacterThumbImages[1].enabled = sprite2 != null;
        useCharacterThumbImages[1].sprite = sprite2;
		useCharacterThumbImages[1].SetNativeSize();
        Sprite sprite3 = MUCharacterSpriteManager.GetMaskedSprite(rankingInfo.third);
        useCharacterThumbImages[2].enabled = sprite3 != null;
        useCharacterThumbImages[2].sprite = sprite3;
		useCharacterThumbImages[2].SetNativeSize();
	}

	/// <summary>
	/// Sprites must be ordered GARDEN, SPACE, WEST, FOREST in themeThumbSprites. Any other id
	/// returns null.
	/// </summary>
	private Sprite GetThemeThumb (int id)
	{
		switch((LRThemeNo)id)
		{
		case LRThemeNo.GARDEN:
			return themeThumbSprites[0];
		case LRThemeNo.SPACE:
			return themeThumbSprites[1];
		case LRThemeNo.WEST:
			return themeThumbSprites[2];
		case LRThemeNo.FOREST:
			return themeThumbSprites[3];
		}

		return null;
	}
}
