/*
 * Shows where to get a character through gacha. The panel is visible when the character is not
 * owned or has a free chance. It reads the first GACHA_CHARACTER entry from getInfos, where id 0
 * means normal gacha and any other id means premium, and clicking opens the gacha scene with the
 * matching guide.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPopGetInfo : MonoBehaviour
{
	#region Inspector Variables

	[SerializeField]
	private Image normalGachaImage;
	[SerializeField]
	private Image premiumGachaImage;
	[SerializeField]
	private GameObject getInfoButtonObject;
	[SerializeField]
	private Text titleText;

	#endregion

	#region Private Variables

	private LRCharacter character;
	private LRGetInfo getInfo;

	#endregion

	#region Public functions

	public void OnClick()
	{
		if(getInfo != null)
		{
			// Sets the static guide type before the gacha scene loads so that the scene can open
			// on the right gacha.
			MUGachaUI.gachaGuideType = getInfo.id == 0 ? MUGachaGuideType.NORMAL : MUGachaGuideType.PREMIUM;
			MUMenuLoading.ShowLoading(LRSceneType.GACHA);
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
		gameObject.SetActive(!character.having || character.freeChance );

		// 가챠 인포 캐릭터
		getInfo = character.getInfos.Find(info=> info.getType == LRGetType.GACHA_CHARACTER);

		// getInfo is the first gacha entry found, or null. When it is null the button is hidden
		// and OnClick does nothing.
		if(getInfo != null)
		{
			getInfoButtonObject.SetActive(true);
			normalGachaImage.enabled = (getInfo.id == 0);
			premiumGachaImage.enabled = (getInfo.id == 1);
			titleText.text = (getInfo.id == 0 ? LRLocalize.GetText(LRLanguage.TextType.GA_TYPE_NORMAL_GACHA) : LRLocalize.GetText(LRLanguage.TextType.GA_TYPE_PREMIUM_GACHA));
		}
		else
		{
			getInfoButtonObject.SetActive(false);
		}
	}

	#endregion
}
