/*
 * Handles a relay runner slot on the ready screen, adding lock and unlock handling for RELAY_1 and
 * RELAY_2 to the character info base. A slot is locked below its unlock level or while its runner
 * id in GameInfoManager is -1; clicks then show the level toast or open MUCommonOpenSlotPop.
 * Unlocked slots open character selection, write the choice into SecondRunner or ThirdRunner, swap
 * any slot that already held that character, redraw and send the set to the server. An
 * UpdateUnlockSlotState event for this position plays the unlock sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// 준비창 계주러너 정보.
public class MUCommonReadyPopRelayInfo : MUCommonReadyPopCharacterInfo {
	[SerializeField]
	private GameObject plusImage;
	[SerializeField]
	private LRRunPosition position;
	[SerializeField]
	private GameObject lockedImage;
	[SerializeField]
	private Animator unlockAnimator;
	[SerializeField]
	private ParticleSystem unlockParticle;
	[SerializeField]
	private Text levelConditionText;
	
	
	// Methods -----------------------------------------------------
	public override void OnClickChange() {
		// The level check comes before the -1 check, so an under-level player gets the level toast
		// rather than the open-slot popup.
		if (position == LRRunPosition.RELAY_1) {
			if (GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_SECOND_RUNNER_SLOT) {
				MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_MSG_FIRST_RELAY_UNLOCK_CONDITION), GameInfoManager.UNLOCK_LEVEL_SECOND_RUNNER_SLOT), 1.5f);
				return;
			}

			if (GameInfoManager.SecondRunner == -1) {
				MUCommonOpenSlotPop.ShowPop(position);
				return;
			}
		} else if (position == LRRunPosition.RELAY_2) {
			if (GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT) {
				MUCommonToast.ShowToast(string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_MSG_SECOND_RELAY_UNLOCK_CONDITION), GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT), 1.5f);
				return;
			}

			// RELAY_2 cannot be opened before RELAY_1, hence the SecondRunner check here.
			if (GameInfoManager.SecondRunner == -1) {
				MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.CH_AFTER_OPEN_FIRST_SLOT), 1.5f);
				return;
			}

			if (GameInfoManager.ThirdRunner == -1) {
				MUCommonOpenSlotPop.ShowPop(position);
				return;
			}
		}

		// An empty slot passes 0 as the current id; the same 0 is written to the runner fields
		// when no character is chosen.
		var currentChaId = character == null ? 0 : character.itemId;
		MUCommonCharacterSelectPop.ShowPop(currentChaId, (LRCharacter character) => {
			this.character = character;
			// Picking a character already used in another slot swaps it: that slot receives this
			// slot's previous character, or 0 if this slot was empty.
			if (position == LRRunPosition.RELAY_1) {
				GameInfoManager.SecondRunner = this.character == null ? 0 : this.character.itemId;

				if (this.character != null && this.character.itemId == GameInfoManager.Runner) {
					GameInfoManager.Runner = currentChaId;
				}
				if (this.character != null && this.character.itemId == GameInfoManager.ThirdRunner) {
					GameInfoManager.ThirdRunner = currentChaId;
				}
			}

			if (position == LRRunPosition.RELAY_2) {
				GameInfoManager.ThirdRunner = this.character == null ? 0 : this.character.itemId;

				if (this.character != null && this.character.itemId == GameInfoManager.SecondRunner) {
					GameInfoManager.SecondRunner = currentChaId;
				}
				if (this.character != null && this.character.itemId == GameInfoManager.Runner) {
					GameInfoManager.Runner = currentChaId;
				}
			}

			UpdateCharacter ();
			// Saves the whole runner set to the server; the response is ignored.
			LRServerAPI.SetCharacterSet((ResBase resp) => {});	// 캐릭터 셋팅.
		}, this.character == null ? false : true);
	}

	private void Start() {
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateUnlockSlotState, UpdateUnlockSlotState);
	}

	private void OnDestroy() {
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateUnlockSlotState, UpdateUnlockSlotState);
	}

	// 정보 갱신.
	protected override void SetData() {
		// Positions other than RELAY_1 and RELAY_2 keep locked as true.
		var locked = true;
		if (position == LRRunPosition.RELAY_1) {
			locked = GameInfoManager.SecondRunner == -1 || GameInfoManager.UNLOCK_LEVEL_SECOND_RUNNER_SLOT > GameInfoManager.GetAccount().level;
		} else if (position == LRRunPosition.RELAY_2) {
			locked = GameInfoManager.ThirdRunner == -1 || GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT > GameInfoManager.GetAccount().level;
		}

		// Locked slots hide the grade, plus sign, character and effects, clear stars and show the
		// required level as LV. followed by the unlock level.
		if (locked) {
			gradeIconImage.gameObject.SetActive(false);
			plusImage.SetActive(false);
			lockedImage.SetActive (true);
			characterRenderTarget.gameObject.SetActive(false);
			onEffectObject.SetActive(false);
			lvValueText.text = string.Empty;
			ClearStar();

			if (position == LRRunPosition.RELAY_1) {
				levelConditionText.text = string.Format("LV.{0}", GameInfoManager.UNLOCK_LEVEL_SECOND_RUNNER_SLOT);
			}

			if (position == LRRunPosition.RELAY_2) {
				levelConditionText.text = string.Format("LV.{0}", GameInfoManager.UNLOCK_LEVEL_THIRD_RUNNER_SLOT);
			}
		} else {
			// Unlocked slots draw through the base, then show the plus sign when empty or the on
			// effect when filled.
			base.SetData();
			lockedImage.SetActive (false);
			plusImage.SetActive(character == null);
			onEffectObject.SetActive(character != null);
		}
	}

	/// <summary>
	/// Redraws, plays the equip effect, animation and sound only when a character is set, then
	/// fires UpdateCharacterState for other listeners.
	/// </summary>
	protected override void UpdateCharacter(){
		SetData ();
		if (character != null) {
			selectEffect.Play (true);
			selectAnimator.Play ("Select");
			GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundUI.ui_ready_character_equip));
		}
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
	}

	// 슬롯 개방 이벤트가 진행됐음을 확인하는 이벤트.
	private void UpdateUnlockSlotState(UIEventManager.EVENTTYPE type, params EventParam[] pars) {
		// The first event parameter must carry the LRRunPosition of the opened slot; other slots
		// ignore the event.
		var position = pars[0].GetObject<LRRunPosition>();
		if (position == this.position) {
			StartCoroutine(PlayUnlock());
		}
	}
	
	/// <summary>
	/// Blocks input for about 2.5 seconds while the open animation, condition text clear and
	/// particles play, then shows the plus sign, checks the MENU_COND_OPEN_SECOND_SLOT tutorial and
	/// unblocks; it does not call SetData.
	/// </summary>
	private IEnumerator PlayUnlock() {
		// 입력 이벤트 블럭.
		MUCommonEventBlockPop.ShowPop();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_relay_unlock));

		unlockAnimator.Play("Open");
		yield return new WaitForSeconds(0.5f);

		if (levelConditionText != null) {
			levelConditionText.text = string.Empty;
		}
		
		unlockParticle.Play(true);
		yield return new WaitForSeconds(2f);

		plusImage.SetActive(true);

		// 튜토리얼 체크.
		LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_OPEN_SECOND_SLOT);

		// 입력 이벤트 블럭 삭제.
		MUCommonEventBlockPop.HidePop();
	}
}
