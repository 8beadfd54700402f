/*
 * Shows one theme treasure. Assigning TreasureId loads the material icon. When GameInfoManager
 * finds the material, the item also picks background, cover and character-type art from its grade
 * and type.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUThemeSelectTreasureItem : MonoBehaviour
{
	[SerializeField]
	private Image		treasureIcon;
	[SerializeField]
	private Image		bgImage;
	[SerializeField]
	private Image		coverImage;
	[SerializeField]
	private Image		typeImage;
	[SerializeField]
	private Sprite[]	bgSprites;
	[SerializeField]
	private Sprite[]	coverSprites;
	[SerializeField]
	private Sprite[]	typeSprites;
	[SerializeField]
	private GameObject[]allTextImages;
	
	private int			treasureId;

	public int TreasureId
	{
		set
		{
			this.treasureId = value;
			this.SetData();
		}
	}

	private void SetData ()
	{
		this.treasureIcon.sprite = MUMaterialSpriteManager.GetSprite( this.treasureId );
		this.treasureIcon.SetNativeSize();

		LRMaterial m = GameInfoManager.GetMaterialById( this.treasureId );
		if ( m != null )
		{
			// Grade is 1-based, so grade 1 uses index 0 of bgSprites, coverSprites and
			// allTextImages. Each of these arrays needs one entry per grade.
			this.bgImage.sprite = this.bgSprites[ m.grade - 1 ];
			this.bgImage.SetNativeSize();
			this.coverImage.sprite = this.coverSprites[ m.grade - 1 ];
			this.coverImage.SetNativeSize();
			// Materials for all characters hide the type icon and instead turn on that grade's
			// text image. The four named types use typeSprites 0 to 3.
			this.typeImage.enabled = m.characterType != LRCharacterType.ALL;
			switch ( m.characterType )
			{
				case LRCharacterType.ALL		: this.allTextImages[ m.grade - 1 ].SetActive( true ); break;
				case LRCharacterType.BROWN		: this.typeImage.sprite = this.typeSprites[0]; break;
				case LRCharacterType.CONY		: this.typeImage.sprite = this.typeSprites[1]; break;
				case LRCharacterType.JESSICA	: this.typeImage.sprite = this.typeSprites[2]; break;
				case LRCharacterType.LEONARD	: this.typeImage.sprite = this.typeSprites[3]; break;
			}

			this.typeImage.SetNativeSize();
		}
	}
}
