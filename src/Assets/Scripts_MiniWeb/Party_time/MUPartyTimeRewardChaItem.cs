/*
 * Shows a character sprite for a reward entry: setting CharacterId looks up the sprite and sizes
 * the image to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeRewardChaItem : MonoBehaviour
{
	[SerializeField]
	private Image characterImage;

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
		this.characterImage.sprite = MUCharacterSpriteManager.GetSprite(this.characterId);
		this.characterImage.SetNativeSize();
	}
}
