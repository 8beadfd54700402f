/*
 * Renders one level-up material slot. Assigning MaterialInfo looks up the player's owned material
 * by itemId and draws its grade background and frame, its thumbnail, and an owned/required count.
 * The count goes in one of two text fields depending on whether the amount is enough. A slot with
 * no info, or whose material cannot be found, shows as an empty background.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPopMaterialItem : MonoBehaviour
{
	#region Inspector Variables

	[SerializeField]
	private Image backgroundImage;
	[SerializeField]
	private Image frameImage;
	[SerializeField]
	private Image materialThumbImage;
	[SerializeField]
	private Image enoughEffectImage;
	[SerializeField]
	private Text notEnoughValueText;
	[SerializeField]
	private Text enoughValueText;
	[SerializeField]
	private Sprite[] backgroundSprites;
	[SerializeField]
	private Sprite[] tierFrameSprites;

	#endregion

	#region Private Variables

	/// <summary>
	/// The requirement: which material and how many (maxAmount).
	/// </summary>
	private LRCharacterLevelUpMaterialInfo info;
	/// <summary>
	/// The player's own record for that material, or null. OnClick uses it to open the info popup.
	/// </summary>
	private LRMaterial matInfo;

	#endregion

	#region Public functions

	public LRCharacterLevelUpMaterialInfo MaterialInfo
	{
		set
		{
			info = value;

			SetData();
		}
	}

	public void OnClick()
	{
		if(matInfo != null)
		{
			MUCommonGetInfoPopup.ShowPop(matInfo, 21f);
		}
	}

	#endregion

	#region Private functions

	private void SetData()
	{
		// A null requirement and an unknown material both give null here and take the empty
		// branch.
		matInfo = info != null ? GameInfoManager.GetMaterialById(info.itemId) : null;

		// 없을 때
		if(matInfo == null)
		{
			// backgroundSprites[0] is the empty-slot background. Material grades start at index 1
			// of the same array.
			backgroundImage.sprite = backgroundSprites[0];
			backgroundImage.SetNativeSize();
			frameImage.enabled = false;
			materialThumbImage.enabled = false;
			notEnoughValueText.text = string.Empty;
			enoughValueText.text = string.Empty;
		}
		// 재료 있을 때
		else
		{
			// The background is indexed by grade directly and the frame by grade - 1. A grade-2
			// material uses backgroundSprites[2] and tierFrameSprites[1].
			backgroundImage.sprite = backgroundSprites[matInfo.grade];
			backgroundImage.SetNativeSize();
			frameImage.enabled = true;
			frameImage.sprite = tierFrameSprites[matInfo.grade - 1];
			frameImage.SetNativeSize();
			materialThumbImage.enabled = true;
			materialThumbImage.sprite = MUMaterialSpriteManager.GetSprite(info.itemId);
			materialThumbImage.SetNativeSize();

			// 재료 갯수 안 채워져있을 때
			if(matInfo.amount < info.maxAmount)
			{
				// An amount below the requirement goes in the not-enough text, for example 3 of 5
				// as "3/5". 5 of 5 or 7 of 5 goes in the enough text instead. The other field is
				// always cleared.
				notEnoughValueText.text = string.Format("{0}/{1}", matInfo.amount, info.maxAmount);
				enoughValueText.text = string.Empty;
			}
			// 채워져있을 때
			else
			{
				enoughValueText.text = string.Format("{0}/{1}", matInfo.amount, info.maxAmount);
				notEnoughValueText.text = string.Empty;
			}
		}
	}

	#endregion
}
