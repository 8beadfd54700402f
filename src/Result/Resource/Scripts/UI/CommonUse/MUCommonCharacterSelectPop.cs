/*
 * A popup that lists the account's characters so one can be chosen. ShowPop sets the static
 * selectType read by each cell, creates the popup and calls Show, which stores the current
 * character, the callback and the release option. The stage overload first copies the stage's
 * character type and recommended ids. The list is built only after the show tween completes:
 * characters are filtered, sorted and padded with empty cells. Cells change SelectedId, OnClickSet
 * passes the selection to the callback, and ReleaseCharacter passes null.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 캐릭터 선택 팝업
/// </summary>
public class MUCommonCharacterSelectPop : UEPopup {

	public enum SelectType {
		EPISODE,
		STAGE,
        PARTYTIME
	}
	
	[SerializeField]
	private UEListContainer listContainer;
	[SerializeField]
	private Text hpValueText;
	[SerializeField]
	private Text powerValueText;
	[SerializeField]
	private Text scoreValueText;
	[SerializeField]
	private Text skillDescText;

	private List<LRCharacter> characterList;
	private LRCharacter character;
	private List<int> recommandList;
	/// <summary>
	/// NONE means no stage filter, and only SetStageInfo changes it.
	/// </summary>
	private LRCharacterType characterType = LRCharacterType.NONE;
	
	private OnChangeCharacter onChange;
	
	public delegate void OnChangeCharacter(LRCharacter selectedCharacter);
	
	private bool useRelease;
	
	/// <summary>
	/// Static so every cell can read it. Each ShowPop overload overwrites it, so the last popup
	/// opened decides which marks cells draw.
	/// </summary>
	public static SelectType selectType = SelectType.EPISODE;
	
	public static UEPopup ShowPop(int characterId, OnChangeCharacter onChange, bool useRelease = false, bool isPartyTime = false) {
		selectType = isPartyTime ? SelectType.PARTYTIME : SelectType.EPISODE;
		MUCommonCharacterSelectPop popup = LRUIManager.GetInstantiateComponent<MUCommonCharacterSelectPop>(UIComponents.MENU_CM_CHARACTER_SELECT_POP);
		popup.Show(characterId, onChange, useRelease);
		return popup;
	}
	
	public static UEPopup ShowPop(int characterId, LRStageInfo stageInfo, OnChangeCharacter onChange, bool useRelease = false) {
		selectType = SelectType.STAGE;
		MUCommonCharacterSelectPop popup = LRUIManager.GetInstantiateComponent<MUCommonCharacterSelectPop>(UIComponents.MENU_CM_CHARACTER_SELECT_POP);

		// Must run before Initialize, which reads characterType and recommandList once the show
		// tween ends.
		popup.SetStageInfo(stageInfo);
		popup.Show(characterId, onChange, useRelease);

		return popup;
	}
	
	protected override void OnCompleteShow(object[] onCompleteParms) {
		base.OnCompleteShow(onCompleteParms);
		Initialize();
	}
	
	public void SetStageInfo(LRStageInfo stageInfo) {
		characterType = stageInfo.characterType;
		recommandList = stageInfo.recommandList;
	}
	
	public void Show(int characterId, OnChangeCharacter onChange, bool useRelease) {
		// 팝업 기본 속성
		base.Show(DEFAULT_TWEEN_DURATION, true);
		
		this.character = GameInfoManager.GetCharacter(characterId);
		this.onChange = onChange;
		this.useRelease = useRelease;
	}
	
	public void OnClickClose() {
		// Clicks are ignored while CompleteShow is false, which also keeps Set from firing before
		// the list exists.
		if(!CompleteShow) {
			return;
		}

		Hide(DEFAULT_TWEEN_DURATION, true);
	}
	
	public void OnClickSet() {
		if(!CompleteShow) {
			return;
		}

		// 캐릭터가 다른 상황이 발생했을 경우 콜백
		if(onChange != null) {
			// Called on every Set press with the current selection, whether or not it changed.
			onChange(character);
		}

		Hide(DEFAULT_TWEEN_DURATION, true);
	}
	
	/// <summary>
	/// 선택된 캐릭터 이이디
	/// </summary>
	public int SelectedId {
		get {
			// 0 stands for no selection.
			return character == null ? 0 : character.itemId;
		}
		set {
			character = GameInfoManager.GetCharacter(value);
			
			// Every cell is redrawn so the selected frame and STAGE run mark follow the new
			// choice.
			listContainer.RefreshAll();
			SetCharacterInfo();
		}
	}
	
	public void ReleaseCharacter() {
		if(onChange != null) {
			onChange(null);
		}

		Hide(DEFAULT_TWEEN_DURATION, true);
	}
	
	public void SelectFirstCharacter() {
		// Needs at least one listed character, and characterList exists only after Initialize has
		// run.
		SelectedId = characterList[0].itemId;
	}

	private void Initialize() {
		characterList = new List<LRCharacter>();
		foreach(LRCharacter item in GameInfoManager.GetAccount().characters) {
			// 스테이지에 설정된 캐릭터 타입인 경우, 러너가 나오지 않는 임시 처방
			if(characterType == LRCharacterType.NONE) {
				// Without a stage type, the current runner is left out only while nothing is
				// selected. With a stage type, only characters of that type are kept.
				if(SelectedId == 0 && item.itemId == GameInfoManager.Runner) {
					continue;
				}
			} else {
				if(characterType != item.characterType) {
					continue;
				}
			}

			// The flag is written onto the account's own character objects, which the cells and
			// the comparer then read.
			item.recommanded = GetRecommanded(item.itemId);
			
			// 추천을 받았거나, 소유한 경우에만 추가
			if(item.recommanded || item.having) {
				characterList.Add(item);
			}
		}
		
		// 계급순 정렬 
		characterList.Sort(CharacterStartComparer);

		// 해제(마지막이 초기화) + 캐릭터 + 마지막 (5의 배수로 넣기 위해)
		int totalCount = characterList.Count + (useRelease ? 2 : 3);
		listContainer.InitListData(totalCount, (int index, GameObject item) => {
			// With release on, cell 0 gets null to become the release entry and characters shift
			// up by one index.
			if(useRelease) {
				if(index == 0) {
					item.GetComponent<MUCommonCharacterSelectItem>().Character = null;
				} else if(index - 1 < characterList.Count) {
					item.GetComponent<MUCommonCharacterSelectItem>().Character = characterList[index - 1];
				} else {
					item.GetComponent<MUCommonCharacterSelectItem>().Character = null;
				}
			} else {
				if(index < characterList.Count) {
					item.GetComponent<MUCommonCharacterSelectItem>().Character = characterList[index];
				} else {
					item.GetComponent<MUCommonCharacterSelectItem>().Character = null;
				}
			}
		});

		SetCharacterInfo();
	}
	
	private void SetCharacterInfo() {
		if(character == null) {
			hpValueText.text = string.Empty;
			powerValueText.text = string.Empty;
			scoreValueText.text = string.Empty;
			skillDescText.text = string.Empty;
		} else {
			hpValueText.text = character.TotalHP.ToString("00");
			powerValueText.text = character.TotalPower.ToString("00");
			scoreValueText.text = string.Format("x{0:0.0}", character.TotalScore);
			skillDescText.text = character.skill.skillDesc1 + character.skill.skillDesc2;
		}
	}
	
	private bool GetRecommanded(int chaId) {
		// Null when no stage info was set, so no character counts as recommended.
		if(recommandList == null) {
			return false;
		}
		
		foreach(int id in recommandList) {
			if(id == chaId) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Sorts descending on recommended, grade, skill level and level, in that order, then ascending
	/// on sort. Two unrecommended grade 3 characters with skill levels 2 and 1 put the skill 2 one
	/// first.
	/// </summary>
	private static int CharacterStartComparer(LRCharacter a, LRCharacter b) {
		// 추천 받은 아이템 (true가 가장 먼저 선택된다, bool이 현제 exp를 지원을 안함)
		int recommandResult = b.recommanded.CompareTo(a.recommanded);
		if(recommandResult != 0) {
			return recommandResult;

		} else {
			// 계급
			int gradeResult = b.grade.CompareTo(a.grade);
			if(gradeResult != 0) {
				return gradeResult;

			} else {
				// 스킬 단계
				int skillResult = b.skillLevel.CompareTo(a.skillLevel);
				if(skillResult != 0) {
					return skillResult;

				} else {
					// 캐릭터 레벨
					int levelResult = b.level.CompareTo(a.level);
					if(levelResult != 0) {
						return levelResult;

					} else {
						// 도감 정렬 순서
						return a.sort.CompareTo(b.sort);
					}
				}
			}
		}
	}
} // end class
