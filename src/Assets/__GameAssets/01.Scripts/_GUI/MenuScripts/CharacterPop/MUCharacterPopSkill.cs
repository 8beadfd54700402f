/*
 * Shows the skill-level panel for an owned character: a row of filled and dimmed stars, the skill
 * level, the ability bonus, and either the experience progress toward the next level or a
 * max-grade label. OnClickMore opens the enhance popup unless the skill is at max level, in which
 * case a toast appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPopSkill : MonoBehaviour
{
	#region Inspector Variables

	[SerializeField]
	private GridLayoutGroup stars;
	[SerializeField]
	private GameObject starPrefab;
	[SerializeField]
	private GameObject starDimedPrefab;
	[SerializeField]
	private Text skillLevelValueText;
	[SerializeField]
	private Text abilityValueText;
	[SerializeField]
	private Text chaValueText;
	[SerializeField]
	private Text moreText;
	[SerializeField]
	private Image characterStandThumbImage;
	[SerializeField]
	private Image moreImage;

	#endregion

	#region Private Variables

	private LRCharacter character;

	#endregion

	#region Public properties

	public LRCharacter Character
	{
		set
		{
			character = value;

			SetData();
		}
	}

	#endregion

	#region Public functions

	public void OnClickMore()
	{
		if(character.IsMaxSkillLevel())
		{
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_REACH_MAX_STAR), 1.5f);
		}
		else
		{
			MUCharacterEnhancePop.ShowPop(character);
		}
	}

	#endregion

	#region Private functions

	private void SetData()
	{
		gameObject.SetActive(character.having);

		// 있을 때
		if(character.having)
		{
			SetStar(character.skillLevel);
			skillLevelValueText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), character.skillLevel);
			// The bonus starts at 0% at skill level 1 and rises by SKILL_STATE_WEIGHT × 100 per
			// level. With a weight of 0.05, level 3 would show "+10%".
			abilityValueText.text = string.Format("+{0}%", ((character.skillLevel - 1) * (LRCharacter.SKILL_STATE_WEIGHT * 100f)));
			characterStandThumbImage.sprite = MUCharacterSpriteManager.GetMaskedSprite(character.itemId);
			characterStandThumbImage.SetNativeSize();

			// 맥스 레벨
			if(character.IsMaxSkillLevel())
			{
				chaValueText.text = string.Empty;
				moreImage.enabled = false;
				moreText.text = LRLocalize.GetText(LRLanguage.TextType.CH_MAX_GRADE); 
			}
			// 아닐 때
			else
			{
				// Progress is measured within the current level. With skillExp 130, curSkillExp
				// 100 and nextSkillExp 200, it shows "30/100".
				chaValueText.text = string.Format("{0}/{1}", character.skillExp - character.curSkillExp, character.nextSkillExp - character.curSkillExp);
				moreImage.enabled = true;
				moreText.text = LRLocalize.GetText(LRLanguage.TextType.CH_MORE); 
			}
		}
	}

	/// <summary>
	/// Rebuilds the star row on each call. It always creates MAX_STAR_COUNT stars, filled for
	/// indices below count and dimmed for the rest. A count of 3 with five slots gives three filled
	/// and two dimmed.
	/// </summary>
	private void SetStar(int count)
	{
		for(int i = 0; i < stars.transform.childCount; ++i)
		{
			// Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
			// while this loop runs.
			Destroy(stars.transform.GetChild(i).gameObject);
		}

		for(int i = 0; i < LRCharacter.MAX_STAR_COUNT; ++i)
		{
			GameObject star = Instantiate(i < count ? starPrefab : starDimedPrefab) as GameObject;
			star.GetComponent<RectTransform>().SetParent(stars.transform);
			// SetParent keeps the world position by default, so scale and local position are reset
			// for the grid layout to place each star.
			star.GetComponent<RectTransform>().localScale = Vector3.one;
			star.GetComponent<RectTransform>().localPosition = Vector3.zero;
		}
	}

	#endregion
}
