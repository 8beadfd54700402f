/*
 * Shows a popup with a character's name, description and skills. ShowPop gets the instance, and
 * Show runs the show tween, stores the character and calls SetData to fill the texts and icons.
 */
using UnityEngine;
using UnityEngine.UI;


public class MUCharacterInfoPop :  UEPopup
{
	#region Inspector
	[SerializeField]
	private Text		nameText;
	[SerializeField]
	private Text		chatacterDescText;
	[SerializeField]
	private Image[]		skillIcons;
	[SerializeField]
	private Text[]		skillNameTexts;
	[SerializeField]
	private Text[]		skillDescTexts;
	#endregion
	private LRCharacter character;

	public static void ShowPop( LRCharacter cha )
	{
		LRUIManager.GetInstantiateComponent<MUCharacterInfoPop>( UIComponents.MENU_CHARACTER_INFO_POP ).Show ( cha );
	}

	public void OnClickClose()
	{
		this.Hide ( DEFAULT_TWEEN_DURATION, true );
	}

	public void Show( LRCharacter cha )
	{
		this.Show (  DEFAULT_TWEEN_DURATION, true );
		this.character = cha;

		this.SetData();
	}

	private void SetData()
	{
		this.nameText.text = this.character.name;
		this.chatacterDescText.text = this.character.desc;

		// Slot 0 of the three parallel arrays holds the character's own skill. Its two description
		// parts are joined with no separator.
		this.skillNameTexts[0].text = string.Format( "{0}{1} {2}", LRLocalize.GetText( LRLanguage.TextType.WORD_LV ), this.character.skillLevel, this.character.skill.name );
		this.skillDescTexts[0].text = this.character.skill.skillDesc1 + this.character.skill.skillDesc2;
		this.skillIcons[0].overrideSprite = MUCharacterSkillSpriteManager.GetSprite( this.character.itemId, false );
		this.skillIcons[0].SetNativeSize();

		// Extra skills fill slots 1 onward, so skillIcons, skillNameTexts and skillDescTexts each
		// need at least addSkills.Count + 1 entries. Every slot shows the character's skillLevel.
		for( int i = 0; i < this.character.addSkills.Count; i++ )
		{
			this.skillIcons[i+1].overrideSprite = MUCharacterSkillSpriteManager.GetSprite( this.character.addSkills[i].skillCategory.ToString(), false );
			this.skillIcons[i+1].SetNativeSize();

			this.skillNameTexts[i+1].text = string.Format( "{0}{1} {2}", LRLocalize.GetText( LRLanguage.TextType.WORD_LV ), this.character.skillLevel, this.character.addSkills[i].name );
			this.skillDescTexts[i+1].text = this.character.addSkills[i].desc;
		}
	}
}
