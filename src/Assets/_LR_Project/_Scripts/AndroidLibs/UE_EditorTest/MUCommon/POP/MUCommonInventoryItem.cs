/*
 * Draws one material cell, used both in the inventory grid and in the sell popup, and opens the
 * sell popup for its material when tapped. Setting Treasure or calling UpdateData redraws the
 * cell, and a null material hides it by fading its CanvasGroup to 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class MUCommonInventoryItem : UEListComponent
{
	[SerializeField]
	private Image treasureIcon;
	[SerializeField]
	private Image bgImage;
	[SerializeField]
	private Image coverImage;
	[SerializeField]
	private Image typeImage;
	[SerializeField]
	private Text countText;
	[SerializeField]
	private Sprite[] bgSprites;
	[SerializeField]
	private Sprite[] coverSprites;
	[SerializeField]
	private Sprite[] typeSprites;
	[SerializeField]
	private GameObject[] allTextImages;
	private LRMaterial material;
	private CanvasGroup bodyCanvasGroup;
	public void OnClick()
	{
		MUCommonInventorySellPop.ShowPop(this.material.itemId);
	}
	public void UpdateData()
	{
		this.SetData();
	}
	public LRMaterial Treasure
	{
		set
		{
			this.material = value;
			this.SetData();
		}
	}
	private void SetData()
	{
		// The CanvasGroup is looked up once, on the first redraw, and then cached.
		if (this.bodyCanvasGroup == null)
		{
			this.bodyCanvasGroup = base.GetComponent<CanvasGroup>();
		}
		if (this.material == null)
		{
			this.bodyCanvasGroup.alpha = 0f;
		}
		else
		{
			this.bodyCanvasGroup.alpha = 1f;
			this.treasureIcon.sprite = MUMaterialSpriteManager.GetSprite(this.material.itemId);
			this.treasureIcon.SetNativeSize();
			// grade is 1-based and indexes bgSprites, coverSprites and allTextImages; for example,
			// grade 1 uses index 0.
			this.bgImage.sprite = this.bgSprites[this.material.grade - 1];
			this.bgImage.SetNativeSize();
			this.coverImage.sprite = this.coverSprites[this.material.grade - 1];
			this.coverImage.SetNativeSize();
			// Materials usable by all types hide the type badge and instead activate the text
			// object for their grade. Each of the four specific character types picks its own
			// typeSprites entry.
			this.typeImage.enabled = (this.material.characterType != LRCharacterType.ALL);
			switch (this.material.characterType)
			{
			case LRCharacterType.ALL:
				this.allTextImages[this.material.grade - 1].SetActive(true);
				break;
			case LRCharacterType.BROWN:
				this.typeImage.sprite = this.typeSprites[0];
				break;
			case LRCharacterType.CONY:
				this.typeImage.sprite = this.typeSprites[1];
				break;
			case LRCharacterType.JESSICA:
				this.typeImage.sprite = this.typeSprites[2];
				break;
			case LRCharacterType.LEONARD:
				this.typeImage.sprite = this.typeSprites[3];
				break;
			}
			this.typeImage.SetNativeSize();
			// countText is optional, and the count is written only when one is assigned.
			if (this.countText != null)
			{
				this.countText.text = this.material.amount.ToString();
			}
		}
	}
}
