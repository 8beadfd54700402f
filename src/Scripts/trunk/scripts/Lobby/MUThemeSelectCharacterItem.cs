/*
 * Shows one character thumbnail. Assigning CharacterId stores the id and immediately loads its
 * sprite at native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUThemeSelectCharacterItem : MonoBehaviour
{
	[SerializeField]
	private Image characterThumb;

	private int characterId;

	public int CharacterId
	{
		set
		{
			this.characterId = value;
			this.SetData();
		}
	}

	private void SetData()
	{
		this.characterThumb.sprite = MUCharacterSpriteManager.GetSprite( this.characterId );
		this.characterThumb.SetNativeSize ();
	}
}
