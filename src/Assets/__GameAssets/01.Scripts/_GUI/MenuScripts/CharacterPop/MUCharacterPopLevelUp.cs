/*
 * Shows the level-up area for an owned character: the price, the material slots and either the
 * level-up button or the max-level button. Clicking asks for confirmation through
 * MUCharacterLevelUpPop, unless the character is already at max level, in which case a toast
 * appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPopLevelUp : MonoBehaviour 
{
	#region Inspector Variables

	[SerializeField]
	private MUCharacterPopMaterialItem[] materialItems;
	[SerializeField]
	private Text levelUpPriceText;
	[SerializeField]
	private GameObject priceLayout;
	[SerializeField]
	private GameObject levelUpButton;
	[SerializeField]
	private GameObject maxLevelButton;

	#endregion

	#region Private Variables

	private LRCharacter character;

	#endregion

	#region Public functions

	/// <summary>
	/// Max level is checked again at click time, so a toast is shown instead of opening the
	/// confirmation popup.
	/// </summary>
	public void OnClickLevelUp()
	{
		if(character.IsMaxLevel())
		{	
			MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_REACH_MAX_LEVEL), 1.5f);
		}
		else
		{
			MUCharacterLevelUpPop.ShowPop(character);
		}
	}

	public LRCharacter Character
	{
		set
		{
			character = value;
			SetData();
		}
	}

	#endregion

	#region Private functions

	private void SetData()
	{
		// The whole panel hides for characters that are not owned, and the fields below are then
		// left as they were.
		gameObject.SetActive(character.having);

		// 있을 때
		if(character.having)
		{
			bool isMaxLevel = character.IsMaxLevel();

			levelUpPriceText.text = character.levelUpPrice.ToString("n0");
			// At max level the price, its layout and the level-up button hide and the max-level
			// button appears. Exactly one of the two buttons is visible.
			levelUpPriceText.gameObject.SetActive(!isMaxLevel);
			levelUpButton.SetActive(!isMaxLevel);
			priceLayout.SetActive(!isMaxLevel);
			maxLevelButton.SetActive(isMaxLevel);

			// 타일 개수 초기화
			for(int i = 0; i < materialItems.Length; ++i)
			{
				// Slots past the end of lvUpMatList are cleared to null, which makes them render
				// as empty.
				if(i >= character.lvUpMatList.Count)
				{
					materialItems[i].MaterialInfo = null;
				}
				else
				{
					materialItems[i].MaterialInfo = character.lvUpMatList[i];
				}
			}
		}
	}

	#endregion
}
