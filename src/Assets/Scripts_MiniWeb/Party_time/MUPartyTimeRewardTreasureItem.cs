/*
 * Draws one reward material: its sprite, plus a background and cover chosen by grade, with each
 * image sized to its sprite when Material is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeRewardTreasureItem : MonoBehaviour
{
	[SerializeField]
	private Image treasureImage;

	[SerializeField]
	private Image bgImage;

	[SerializeField]
	private Image coverImage;

	[SerializeField]
	private Sprite[] bgSprites;

	[SerializeField]
	private Sprite[] coverSprites;

	private LRMaterial material;

	public LRMaterial Material
	{
		set
		{
			this.material = value;
			this.SetData();
		}
	}

	private void SetData()
	{
		this.treasureImage.sprite = MUMaterialSpriteManager.GetSprite(this.material.itemId);
		this.treasureImage.SetNativeSize();
		// grade is 1-based, so grade 2 uses index 1 of both sprite arrays.
		this.bgImage.sprite = this.bgSprites[this.material.grade - 1];
		this.bgImage.SetNativeSize();
		this.coverImage.sprite = this.coverSprites[this.material.grade - 1];
		this.coverImage.SetNativeSize();
	}
}
