/*
 * Shows a popup that compares a character's current skill level with the next one. The static
 * ShowPop gets an instance from LRUIManager and calls Show, which starts the show tween, stores
 * the character and fills the view. SetData sets the thumbnail, name, level texts and ability
 * percentages, and SetStar rebuilds two rows of five stars. The gacha button picks a guide type
 * from the character's first get info and loads the gacha scene, and the close button plays the
 * hide tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterEnhancePop : UEPopup
{
	#region Inspector
	[SerializeField]
	private Image		chaThumbImage;
	[SerializeField]
	private Text		chaNameText;
	[SerializeField]
	private GridLayoutGroup	curStars;
	[SerializeField]
	private Text		curSkillLevelValueText;
	[SerializeField]
	private Text		curAbilityValueText;
	[SerializeField]
	private GridLayoutGroup	nextStars;
	[SerializeField]
	private Text		nextSkillLevelValueText;
	[SerializeField]
	private Text		nextAbilityValueText;

	[SerializeField]
	private GameObject	starPrefab;
	[SerializeField]
	private GameObject	starDimedPrefab;
	#endregion

	/// <summary>
	/// Show sets this before SetData runs, and every fill method reads it, so it must be non-null
	/// by then.
	/// </summary>
	private LRCharacter character;


	public static void ShowPop( LRCharacter character )
	{
		LRUIManager.GetInstantiateComponent<MUCharacterEnhancePop>( UIComponents.MENU_CHARACTER_ENHANCE_POP).Show( character );
	}

	public void Show( LRCharacter character )
	{
		this.Show ( DEFAULT_TWEEN_DURATION, true );
		this.character = character;

		this.SetData();
	}

	public void OnClickClose()
	{
		this.Hide ( DEFAULT_TWEEN_DURATION, true );
	}

	//뽑기로 가기.
	public void OnClickGoToGacha()
	{
		// Only the first get info entry decides the guide type. A category other than these two
		// leaves MUGachaUI.gachaGuideType at whatever value it already held.
		switch( (LRItemCategory)character.getInfos[0].id )
        {
        case LRItemCategory.CHARACTER_BROWN:
			MUGachaUI.gachaGuideType = MUGachaGuideType.NORMAL;
            break;
		case LRItemCategory.CHARACTER_CONY:
            MUGachaUI.gachaGuideType = MUGachaGuideType.PREMIUM;
            break;
        }
        MUMenuLoading.ShowLoading(LRSceneType.GACHA);
    }

    #region Private Funcs
    private void SetData()
	{
		SetStar ();

		this.chaThumbImage.overrideSprite = MUCharacterSpriteManager.GetSprite( this.character.itemId );
		this.chaThumbImage.SetNativeSize();
		this.chaNameText.text = this.character.name;

		this.curSkillLevelValueText.text = string.Format( "{0}{1}", LRLocalize.GetText( LRLanguage.TextType.WORD_LV ), this.character.skillLevel );
		// The bonus grows by SKILL_STATE_WEIGHT×100 percent per level above 1. Level 1 shows +0%
		// and level 3 shows +2×(weight×100)%. The next-level text below multiplies by skillLevel
		// itself, so it is one step higher.
		this.curAbilityValueText.text = string.Format( "+{0}%", ( this.character.skillLevel-1 ) * ( LRCharacter.SKILL_STATE_WEIGHT * 100f ) );
		this.nextSkillLevelValueText.text = string.Format( "{0}{1}", LRLocalize.GetText( LRLanguage.TextType.WORD_LV ), ( this.character.skillLevel + 1 ) );
		this.nextAbilityValueText.text = string.Format( "+{0}%", this.character.skillLevel * ( LRCharacter.SKILL_STATE_WEIGHT * 100f ) );
	}

	private void SetStar()
	{
		// Destroy is deferred to the end of the frame, so children keep their indexes while this
		// loop walks them, and the old stars disappear only after the new ones have been added.
		for( int i = 0; i < this.curStars.transform.childCount; i++ )
		{
			Destroy( this.curStars.transform.GetChild( i ).gameObject );
		}

		for( int i = 0; i < this.nextStars.transform.childCount; i++ )
		{
			Destroy( this.nextStars.transform.GetChild( i ).gameObject );
		}

		// There are always five stars, and the first skillLevel of them are lit. Level 2 gives two
		// lit and three dimmed, and the next row below then gives three lit. At level 5 or above
		// both rows are fully lit.
		for (int i = 0; i < 5; ++i)
		{
			GameObject item	= Instantiate( ( i < this.character.skillLevel ) ? this.starPrefab : this.starDimedPrefab ) as GameObject;
			// Scale and position are reset after parenting so the grid lays out each star at
			// prefab size, whatever transform it had when it was instantiated.
			item.GetComponent<RectTransform>().SetParent( this.curStars.transform );
			item.GetComponent<RectTransform>().localScale = Vector3.one;
			item.GetComponent<RectTransform>().localPosition = Vector3.zero;
		}

		for (int i = 0; i < 5; ++i)
		{
			GameObject item	= Instantiate( ( i < this.character.skillLevel + 1) ? this.starPrefab : this.starDimedPrefab ) as GameObject;
			item.GetComponent<RectTransform>().SetParent( this.nextStars.transform );
			item.GetComponent<RectTransform>().localScale = Vector3.one;
			item.GetComponent<RectTransform>().localPosition = Vector3.zero;
		}
	}
	#endregion
}
