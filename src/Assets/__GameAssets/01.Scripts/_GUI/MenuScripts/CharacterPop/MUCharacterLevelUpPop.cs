/*
 * Shows a confirmation popup that compares a character's current level with the next one and lists
 * the coins and materials the level-up needs. Show builds the next-level character and SetData
 * fills both columns, the material slots and the skill-unlock hint. OnClickLevelUp checks
 * materials first and then coins. Only when both checks pass does it close itself and hand the
 * request to the open MUCharacterPop.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterLevelUpPop : UEPopup
{
	#region Inspector Variables

	[SerializeField]
	private Text curLevelText;
	[SerializeField]
	private Image curHpGage;
	[SerializeField]
	private Image curPowerGage;
	[SerializeField]
	private Image curScoreGage;
	[SerializeField]
	private Text curHpValueText;
	[SerializeField]
	private Text curPowerValueText;
	[SerializeField]
	private Text curScoreValueText;
	[SerializeField]
	private Text nextLevelText;
	[SerializeField]
	private Image nextHpGage;
	[SerializeField]
	private Image nextPowerGage;
	[SerializeField]
	private Image nextScoreGage;
	[SerializeField]
	private Text nextHpValueText;
	[SerializeField]
	private Text nextPowerValueText;
	[SerializeField]
	private Text nextScoreValueText;
	[SerializeField]
	private MUCharacterPopMaterialItem[] materialItems;
	[SerializeField]
	private Text levelUpPriceText;
	[SerializeField]
	private CanvasGroup newSKillCanvas;
	[SerializeField]
	private Image skillThumbImage;
	[SerializeField]
	private CanvasGroup unlockGuideCanvas;
	[SerializeField]
	private Text unlockGuideText;

	#endregion

	#region Private Variables

	/// <summary>
	/// The character as it is now. It supplies the left column, the price and the material list.
	/// </summary>
	private LRCharacter curCharacter;
	/// <summary>
	/// The same character one level higher, as returned by GameInfoDB. It supplies the right column
	/// and the skill sprite that the next level unlocks.
	/// </summary>
	private LRCharacter nextCharacter;

	#endregion

	#region Public functions

	/// <summary>
	/// Creates a new popup instance on every call and shows it. Unlike MUCharacterPop.ShowPop, it
	/// does not look for an existing one first.
	/// </summary>
	public static void ShowPop(LRCharacter character)
	{
		MUCharacterLevelUpPop pop = LRUIManager.GetInstantiateComponent<MUCharacterLevelUpPop>(UIComponents.MENU_CHARACTER_LEVELUP_POP);
	
		pop.Show(character);
	}

	public void Show(LRCharacter character)
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);

		curCharacter = character;
		// Copies the character and raises its level by one. GameInfoDB.GetCharacter then resolves
		// that copy into the next level's stats, so a character at level 4 is compared against its
		// level-5 record.
		nextCharacter = new LRCharacter(curCharacter);
		nextCharacter.level++;
		nextCharacter = GameInfoDB.GetCharacter(nextCharacter);

		SetData();
	}

	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickLevelUp()
	{
		// Returns the first material that falls short, or null when all are sufficient. The coin
		// check is reached only when it returns null.
		LRMaterial notEnoughMaterial = GameInfoManager.GetNotEnoughLevelUpMaterial(curCharacter);
		if(notEnoughMaterial == null)
		{
			// 코인 체크
			if(GameInfoManager.GetAccount().coin < curCharacter.levelUpPrice)
			{
				// The first callback runs when the user confirms and opens the shop on its coin
				// tab. The second does nothing, so cancelling just closes the prompt.
				MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.COIN_IS_NOT_ENOUGH_WANT_BUY),
					() =>
					{
						MUCommonShopPop.ShowShop(MUShopTabType.COIN, 40f, false);
					},
					() => {} );
			}
			else
			{
				// The level-up itself is sent by MUCharacterPop.RequestLevelUp, which finds the
				// open character popup in the scene and refreshes it when the server responds.
				Hide(DEFAULT_TWEEN_DURATION, true);
				MUCharacterPop popUp = GameObject.FindObjectOfType<MUCharacterPop>();
				popUp.RequestLevelUp();
			}
		}
		else
		{
			// When confirmed, opens the info popup for the material that fell short, telling the
			// player where to get it.
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.CH_NOT_ENOUGH_LEVEL_UP_MATERIAL),
				() => { MUCommonGetInfoPopup.ShowPop(notEnoughMaterial, 21f); },
				() => { });
		}
	}

	#endregion

	#region Private functions

	/// <summary>
	/// Fills both stat columns, the price, the material slots and the skill hint. Show must assign
	/// curCharacter and nextCharacter before calling this.
	/// </summary>
	private void SetData()
	{
		// 이전 데이터 세팅
		curLevelText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), curCharacter.level);
		// The "00" format pads to at least two digits: 7 shows as "07" and 123 as "123".
		curHpValueText.text = curCharacter.TotalHP.ToString("00");
		curPowerValueText.text = curCharacter.TotalPower.ToString("00");
		// Shows the score multiplier with one decimal, for example 1.5 as "x1.5" and 2 as "x2.0".
		curScoreValueText.text = string.Format("x{0:0.0}", curCharacter.TotalScore);
		// Each gauge fills by the ratio of the total stat to its maximum.
		curHpGage.fillAmount = curCharacter.TotalHP / curCharacter.hpMax;
		curPowerGage.fillAmount = curCharacter.TotalPower / curCharacter.powerMax;
		curScoreGage.fillAmount = curCharacter.TotalScore / curCharacter.scoreMax;

		// 다음 데이터 세팅
		nextLevelText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), nextCharacter.level);
		nextHpValueText.text = nextCharacter.TotalHP.ToString("00");
		nextPowerValueText.text = nextCharacter.TotalPower.ToString("00");
		nextScoreValueText.text = string.Format("x{0:0.0}", nextCharacter.TotalScore);
		nextHpGage.fillAmount = nextCharacter.TotalHP / nextCharacter.hpMax;
		nextPowerGage.fillAmount = nextCharacter.TotalPower / nextCharacter.powerMax;
		nextScoreGage.fillAmount = nextCharacter.TotalScore / nextCharacter.scoreMax;

		// 레벨업 정보 세팅
		levelUpPriceText.text = curCharacter.levelUpPrice.ToString("n0");
		// Slots beyond the length of lvUpMatList get null. With three materials and five slots,
		// slots 3 and 4 render as empty.
		for (int i = 0; i < materialItems.Length; ++i)
		{
			if (i >= curCharacter.lvUpMatList.Count)
			{
				materialItems[i].MaterialInfo = null;
			}
			else
			{
				materialItems[i].MaterialInfo = curCharacter.lvUpMatList[i];
			}
		}

		// 스킬 생김
		if(curCharacter.level < LRCharacter.ADD_SKILL_1_OPEN_LEVEL - 1)
		{
			// The skill checks test the current level against one below each open level. At
			// exactly one below, the next level unlocks the skill, so its icon is shown. Below
			// that, a guide names the level where it unlocks. Past both, the all-opened text
			// appears.
			newSKillCanvas.alpha = 0f;
			unlockGuideCanvas.alpha = 1f;
			unlockGuideText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL), LRCharacter.ADD_SKILL_1_OPEN_LEVEL);
		}
		else if(curCharacter.level == LRCharacter.ADD_SKILL_1_OPEN_LEVEL - 1)
		{
			newSKillCanvas.alpha = 1f;
			// addSkills[0] is read from nextCharacter because that is the level at which the first
			// extra skill becomes available.
			skillThumbImage.sprite = MUCharacterSkillSpriteManager.GetSprite(nextCharacter.addSkills[0].skillCategory.ToString(), false);
			skillThumbImage.SetNativeSize();
			unlockGuideCanvas.alpha = 0f;
		}
		else if(curCharacter.level < LRCharacter.ADD_SKILL_2_OPEN_LEVEL - 1)
		{
			newSKillCanvas.alpha = 0f;
			unlockGuideCanvas.alpha = 1f;
			unlockGuideText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_LEVEL_UP_UNLOCK_NEW_SKILL_AT_LEVEL), LRCharacter.ADD_SKILL_2_OPEN_LEVEL);
		}
		else if(curCharacter.level == LRCharacter.ADD_SKILL_2_OPEN_LEVEL - 1)
		{
			newSKillCanvas.alpha = 1f;
			// The same as the first skill, but for addSkills[1], which the second open level
			// unlocks.
			skillThumbImage.sprite = MUCharacterSkillSpriteManager.GetSprite(nextCharacter.addSkills[1].skillCategory.ToString(), false);
			skillThumbImage.SetNativeSize();
			unlockGuideCanvas.alpha = 0f;
		}
		else
		{
			newSKillCanvas.alpha = 0f;
			unlockGuideCanvas.alpha = 1f;
			unlockGuideText.text = LRLocalize.GetText(LRLanguage.TextType.CH_SKILL_ALL_OPENED);
		}
	}

	#endregion
}
