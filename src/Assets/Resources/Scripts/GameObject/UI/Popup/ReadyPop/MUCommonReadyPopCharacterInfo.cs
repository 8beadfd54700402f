/*
 * Shows one character slot of the ready popup: the rendered model, the level text, a grade icon
 * and a row of filled and empty stars that is rebuilt on each refresh. Assigning Character picks a
 * light refresh when the slot keeps the same itemId, and a full rebuild through SetData otherwise.
 * Selecting an empty slot opens the character selection popup. Choosing a character there writes
 * the runner ids into GameInfoManager on the client, refreshes the slot with effects and sound,
 * and then sends the set to the server.
 */
using UnityEngine;
using UnityEngine.UI;

// 준비창 캐릭터 정보.
public class MUCommonReadyPopCharacterInfo : MonoBehaviour {
	// Instance Variables ------------------------------------------
	[SerializeField]
	protected Text lvValueText;
	[SerializeField]
	protected GridLayoutGroup stars;
	[SerializeField]
	protected Animator selectAnimator;
	[SerializeField]
	protected ParticleSystem selectEffect;
	[SerializeField]
	protected GameObject onEffectObject;
	[SerializeField]
	protected MUCharacterRenderTarget characterRenderTarget;
	[SerializeField]
	protected Image gradeIconImage;
	[SerializeField]
	protected GameObject changeButton;
	[SerializeField]
	protected GameObject starPrefab;
	[SerializeField]
	protected GameObject starEmptyPrefab;
	[SerializeField]
	protected Sprite[] gradeIcons;
	protected LRCharacter character;
	

	// Properties --------------------------------------------------
	public LRCharacter Character {
		set {
			// Same itemId means the model and grade icon are unchanged, so only the stars and the
			// level are redrawn; a null on either side forces a full SetData.
			if (character != null && value != null && character.itemId == value.itemId) {
				character = value;
				UpdateData();
			} else {
				character = value;
				SetData();
			}
		}
	}
	
	
	// Methods -----------------------------------------------------
	// 선택 버튼을 클릭했을 경우 호출.
	public virtual void OnClickSelect() {
		if (character == null) {
			OnClickChange();
		} else {
			MUCharacterPop.ShowPop(character, false);
		}
	}
	
	public virtual void OnClickChange() {
		// An empty slot passes 0 as the current id.
		MUCommonCharacterSelectPop.ShowPop(character != null ? character.itemId : 0, (LRCharacter character) => {
			var prevId = this.character != null ? this.character.itemId : 0;
			this.character = character;
			// 서버 전송 시 응답이 느려 캐릭터가 선택되지 않은 듯 한 느낌을 주어 클라이언트에서 직접 변경 해줌.
			GameInfoManager.Runner = this.character.itemId;
			// The new runner is removed from the other slots by swapping in the previous id: with
			// Runner 5 and SecondRunner 7, choosing 7 leaves Runner 7 and SecondRunner 5.
			if (this.character.itemId == GameInfoManager.SecondRunner) {
				GameInfoManager.SecondRunner = prevId;
			}
			if (this.character.itemId == GameInfoManager.ThirdRunner) {
				GameInfoManager.ThirdRunner = prevId;
			}

			UpdateCharacter();
			// The response is ignored because the client state was already changed above.
			LRServerAPI.SetCharacterSet((ResBase resp) => {});	// 캐릭터 셋팅.
		});
	}

	public void HideCharacter() {
		characterRenderTarget.gameObject.SetActive(false);
	}
	
	protected virtual void UpdateCharacter() {
		SetData();
		selectEffect.Play(true);
		selectAnimator.Play("Select");
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_character_equip));
		
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
	}

	// 정보 갱신.
	protected virtual void SetData() {
		if (character == null) {
			characterRenderTarget.gameObject.SetActive(false);

			ClearStar();
			lvValueText.text = string.Empty;
			gradeIconImage.gameObject.SetActive(false);
			changeButton.SetActive(true);
		} else {
			characterRenderTarget.gameObject.SetActive(true);
			characterRenderTarget.SetCharacter(character.itemId, LRPopCharacterLayer.POP_CHA_READY_LAYER);
			
			SetStar(character.skillLevel);
			lvValueText.text = string.Format("LV. {0}", character.level);
			gradeIconImage.gameObject.SetActive(true);
			// Grade is 1-based, so grade 1 uses gradeIcons[0]; a grade of 0 or one above the array
			// length throws.
			gradeIconImage.sprite = gradeIcons[character.grade - 1];
			gradeIconImage.SetNativeSize();
			changeButton.SetActive(true);
		}
	}

	// 스타 정보 갱신.
	protected void ClearStar() {
		for (int i = 0; i < stars.transform.childCount; ++i) {
			// Destroy takes effect at the end of the frame, so childCount stays fixed during the
			// loop and indexing by i reaches every child.
			Destroy(stars.transform.GetChild(i).gameObject);
		}
	}
	
	// 응답으로 받아온 정보를 최신화시킨다.
	private void UpdateData() {
		SetStar(character.skillLevel);
		lvValueText.text = string.Format("LV. {0}", character.level);
	}
	
	private void SetStar(int count) {
		for (int i = 0; i < stars.transform.childCount; ++i) {
			Destroy(stars.transform.GetChild(i).gameObject);
		}
		
		// The row always holds MAX_STAR_COUNT stars, with the first count filled; a count of 2 out
		// of 5 gives 2 filled and 3 empty.
		for (int i = 0; i < LRCharacter.MAX_STAR_COUNT; ++i) {
			var star = Instantiate(i < count ? starPrefab : starEmptyPrefab) as GameObject;
			star.GetComponent<RectTransform>().SetParent(stars.transform);
			star.GetComponent<RectTransform>().localScale = Vector3.one;
			star.GetComponent<RectTransform>().localPosition = Vector3.zero;
		}
	}

}
