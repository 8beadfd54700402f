/*
 * Draws the character summary panel: name, level, stat gauges, the three skill icons with lock
 * markers, the grade icon, and the stand image and run label for the character's runner slot.
 * Assigning Character rebuilds the panel. Click handlers open info or help popups or show skill
 * descriptions as toasts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPopCharacter : MonoBehaviour
{
	#region Inspector variables

	[SerializeField]
	private Text nameText;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private Image hpGage;
	[SerializeField]
	private Image powerGage;
	[SerializeField]
	private Image scoreGage;
	[SerializeField]
	private Text hpValueText;
	[SerializeField]
	private Text powerValueText;
	[SerializeField]
	private Text scoreValueText;
	[SerializeField]
	private GameObject runTextObject;
	[SerializeField]
	private GameObject relayTextObject;
	[SerializeField]
	private ParticleSystem[] upgradeParticles;
	[SerializeField]
	private Image[] skillIcons;
	[SerializeField]
	private GameObject[] skillLockedIcons;
	[SerializeField]
	private Image gradeIconImage;
	[SerializeField]
	private Sprite[] gradeIconSprites;
	
	// 스탠드 이미지
	[SerializeField]
	private Image standImage;
	[SerializeField]
	private Sprite[] standSprites;

	#endregion

	#region Private Variables

	/// <summary>
	/// Set only through the Character setter, which must run before any click handler uses it.
	/// </summary>
	private LRCharacter character;

	#endregion

	#region Public functions

	public void OnClickInfo()
	{
		MUCharacterInfoPop.ShowPop(character);
	}

	public void OnClickHelp()
	{
		MUCharacterHelpPop.ShowPop();
	}

	public void OnClickSkill1st()
	{
		// The base skill's toast joins its two description parts with nothing in between.
		MUCommonToast.ShowToast(character.skill.skillDesc1 + character.skill.skillDesc2, 1.5f);
	}

	/// <summary>
	/// The toast gives the skill's description if it is unlocked, or else the level at which it
	/// unlocks.
	/// </summary>
	public void OnClickSkill2nd()
	{
		if(character.addSkills[0].enabled)
		{
			MUCommonToast.ShowToast(character.addSkills[0].desc, 1.5f);
		}
		else
		{
			MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_UNLOCK_SKILL_AT_LEVEL), LRCharacter.ADD_SKILL_1_OPEN_LEVEL), 1.5f);
		}	
	}

	public void OnClickSkill3rd()
	{
		if(character.addSkills[1].enabled)
		{
			MUCommonToast.ShowToast(character.addSkills[1].desc, 1.5f);
		}
		else
		{
			MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_UNLOCK_SKILL_AT_LEVEL), LRCharacter.ADD_SKILL_2_OPEN_LEVEL), 1.5f);
		}
	}

	#endregion

	#region Public properties

	/// <summary>
	/// A write-only property. Every assignment redraws the whole panel.
	/// </summary>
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

	/// <summary>
	/// Plays every upgrade particle system together with its children.
	/// </summary>
	public void PlayLevelUpEffect()
	{
		foreach(ParticleSystem ps in upgradeParticles)
		{
			ps.Play(true);
		}
	}

	#endregion

	#region Private functions

	/// <summary>
	/// The grade icon is taken from index grade - 1, so grade 1 uses gradeIconSprites[0].
	/// </summary>
	private void SetData()
	{
		// Flags whether the character is the main runner or fills the second or third relay slot.
		// They drive the run and relay labels and the choice of stand sprite.
		bool isRunner = (character.itemId == GameInfoManager.Runner);
		bool isRelayRunner = (character.itemId == GameInfoManager.SecondRunner || character.itemId == GameInfoManager.ThirdRunner);

		nameText.text = character.name;
		levelText.text = string.Format("{0}{1}", LRLocalize.GetText(LRLanguage.TextType.WORD_LV), character.level);
		hpValueText.text = character.TotalHP.ToString("00");
		powerValueText.text = character.TotalPower.ToString("00");
		scoreValueText.text = string.Format("x{0:0.0}", character.TotalScore);
		// Fills each gauge by the ratio of the total stat to its maximum, as in the level-up
		// popup.
		hpGage.fillAmount = character.TotalHP / character.hpMax;
		powerGage.fillAmount = character.TotalPower / character.powerMax;
		scoreGage.fillAmount = character.TotalScore / character.scoreMax;
		// The first icon is looked up by itemId because it is the character's own skill. The other
		// two are looked up by skill category, with a flag set when that skill is still locked.
		skillIcons[0].sprite = MUCharacterSkillSpriteManager.GetSprite(character.itemId, false);
		skillIcons[0].SetNativeSize();
		skillIcons[1].sprite =  MUCharacterSkillSpriteManager.GetSprite(character.addSkills[0].skillCategory.ToString(), !character.addSkills[0].enabled);
		skillIcons[1].SetNativeSize();
		skillLockedIcons[0].SetActive(!character.addSkills[0].enabled);
		skillIcons[2].sprite = MUCharacterSkillSpriteManager.GetSprite(character.addSkills[1].skillCategory.ToString(), !character.addSkills[1].enabled);
		skillIcons[2].SetNativeSize();
		skillLockedIcons[1].SetActive(!character.addSkills[1].enabled);
		runTextObject.SetActive(isRunner);
		relayTextObject.SetActive(isRelayRunner);

		// 등급
		gradeIconImage.sprite = gradeIconSprites[character.grade - 1];
		gradeIconImage.SetNativeSize();

		if(isRunner)
		{
			// Stand sprite index 1 is for the main runner, 2 for a relay runner and 0 for everyone
			// else.
			standImage.sprite = standSprites[1];
		}
		else if(isRelayRunner)
		{
			standImage.sprite = standSprites[2];
		}
		else
		{
			standImage.sprite = standSprites[0];
		}
		standImage.SetNativeSize();
	}

	#endregion
}
