/*
 * Draws one cell of the character select list. Setting Character finds the parent select popup
 * once and redraws the cell. A null character in the first cell becomes the release option, and a
 * null in any later cell is hidden padding. A real character shows its thumbnail, level, stars,
 * grade, recommendation and run marks. Characters not owned are greyed out, and clicking one opens
 * an info popup instead of selecting it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 캐릭터 선택 아이템
/// </summary>
public class MUCommonCharacterSelectItem : UEListComponent {

	/// <summary>
	/// Camera depth given to the info popup for characters that are not owned.
	/// </summary>
	private const float GETINFO_POP_CAMERA_DEPTH = 36f;

	[SerializeField]
	private CanvasGroup releaseCanvas;
	[SerializeField]
	private Text releaseText;
	[SerializeField]
	private CanvasGroup normalCanvas;
	[SerializeField]
	private Image thumbImage;
	[SerializeField]
	private Text levelText;
	[SerializeField]
	private CanvasGroup selected;
	[SerializeField]
	private Image[] stars;
	[SerializeField]
	private Sprite starOn;
	[SerializeField]
	private Sprite starOff;
	[SerializeField]
	private Image recommandImage;
	[SerializeField]
	private Image gradeIconImage;
	[SerializeField]
	private GameObject runMarkObejct;
    [SerializeField]
    private GameObject relayMarkObejct;

    [SerializeField]
	private Sprite[] gradeIconSprites;

	private LRCharacter character;
	/// <summary>
	/// Created on first use and reused for every character this cell shows.
	/// </summary>
	private Material material;
	private MUCommonCharacterSelectPop selectPop;

	public LRCharacter Character {
		get {
			return character;
		}
		set {
			character = value;
			// Cached after the first lookup. The cell must sit under a MUCommonCharacterSelectPop
			// for clicks and the selected frame to work.
			if(selectPop == null) {
				selectPop = GetComponentInParent<MUCommonCharacterSelectPop>();
			}
			SetData();
		}
	}
	

	public void OnClick() {
		if(character == null) {
			// 첫번째 아이템만 사용안함
			if(TotalIndex == 0) {
				selectPop.ReleaseCharacter();
			}
			return;
		}

		if(character.having) {
			// Setting SelectedId makes the popup refresh every cell and its stats panel.
			selectPop.SelectedId = character.itemId;
		} else {
			MUCommonGetInfoPopup.ShowPop(character, GETINFO_POP_CAMERA_DEPTH);
		}
	}
	
	
	public void UpdateData() {
		SetData();
	}
	
	
	private void SetData() {
		// 초기화 - 마지막이었겠지?
		if(character == null) {
			if(TotalIndex == 0) {
				releaseCanvas.alpha = 1f;
				releaseText.text = LRLocalize.GetText(LRLanguage.TextType.WORD_RELEASE);
				normalCanvas.alpha = 0f;
			} else {
				// Padding cells are hidden through their CanvasGroup rather than deactivated, so
				// they still take up grid space.
				GetComponent<CanvasGroup>().alpha = 0f;
			}
			return;
		}

		releaseCanvas.alpha = 0f;
		normalCanvas.alpha = 1f;
		// The whole-cell alpha is reset because a reused cell may have been hidden as padding
		// before.
		GetComponent<CanvasGroup>().alpha = 1f;
		
	
		if(material == null) {
			material = new Material(Shader.Find("Sprites/GrayScale"));
			thumbImage.material = material;
		}
		
		thumbImage.sprite = MUCharacterSpriteManager.GetMaskedSprite(character.itemId);
		
		// Owned characters get full colour with effect 0, and others a grey tint with effect 0.75.
		// Both property names must exist on the grayscale shader.
		if(character.having) {
			material.SetColor("_Color", Color.white);
			material.SetFloat("_EffectAmount", 0f);
			thumbImage.material = material;
		} else {
			material.SetColor("_Color", Color.gray);
			material.SetFloat("_EffectAmount", 0.75f);
			thumbImage.material = material;
		}

		thumbImage.SetNativeSize();
		levelText.text = string.Format("LV.{0}", character.level);
		selected.alpha = character.itemId == selectPop.SelectedId ? 1f : 0f;
		
		SetStar(character.skillLevel);
		
		// Grade starts at 1, so grade 1 uses element 0 and gradeIconSprites needs one sprite per
		// grade.
		gradeIconImage.sprite = gradeIconSprites[character.grade - 1];
		// 높이를 일정하게 할려고 아이콘 원래 사이즈로 다시 계산
		gradeIconImage.SetNativeSize();

		recommandImage.enabled = character.recommanded;

		// 선택된거에 따라 마크를 표시한다.
		if(MUCommonCharacterSelectPop.selectType == MUCommonCharacterSelectPop.SelectType.EPISODE) {
			// In EPISODE mode the run mark means the main runner and the relay mark the second or
			// third runner. PARTYTIME marks only the party runner, and STAGE marks the current
			// selection.
			runMarkObejct.SetActive(character.itemId == GameInfoManager.Runner);
			relayMarkObejct.SetActive(character.itemId == GameInfoManager.SecondRunner || character.itemId == GameInfoManager.ThirdRunner);

        } else if(MUCommonCharacterSelectPop.selectType == MUCommonCharacterSelectPop.SelectType.PARTYTIME) {
            runMarkObejct.SetActive(character.itemId == GameInfoManager.PartyRunner);
            relayMarkObejct.SetActive(false);

        } else if(MUCommonCharacterSelectPop.selectType == MUCommonCharacterSelectPop.SelectType.STAGE) {
            runMarkObejct.SetActive(character.itemId == selectPop.SelectedId);
            relayMarkObejct.SetActive(false);
        }

	}
	
	
	private void SetStar(int count) {
		for(int i = 0; i < stars.Length; i++) {
			// With count 2 and three stars, the stars read on, on, off.
			stars[i].sprite = i < count ? starOn : starOff;
			stars[i].SetNativeSize();
		}
	}
}
