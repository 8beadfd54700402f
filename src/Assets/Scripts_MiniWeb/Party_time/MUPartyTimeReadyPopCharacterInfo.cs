/*
 * Shows the character chosen as party time runner on the ready screen: its render, level, star
 * row, grade icon and a change button. Assigning Character with the same item id refreshes only
 * level and stars. Any other assignment rebuilds everything through SetData. Picking a new
 * character writes its id to GameInfoManager.PartyRunner and raises UpdateCharacterState so other
 * UI can react. With no character, SetData falls back to character 200004 and publishes that as
 * the runner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimeReadyPopCharacterInfo : MonoBehaviour
{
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

	public LRCharacter Character
	{
		set
		{
			// The same item id means the same character with possibly new level or skill level, so
			// the render target and grade icon are not touched.
			if (this.character != null && value != null && this.character.itemId == value.itemId)
			{
				this.character = value;
				this.UpdateData();
			}
			else
			{
				this.character = value;
				this.SetData();
			}
		}
	}

	/// <summary>
	/// An empty slot opens the selection popup; a filled one opens the detail popup for that
	/// character.
	/// </summary>
	public virtual void OnClickSelect()
	{
		if (this.character == null)
		{
			this.OnClickChange();
		}
		else
		{
			MUCharacterPop.ShowPop(this.character, false, false);
		}
	}

	public virtual void OnClickChange()
	{
		// 0 is passed as the current id when nothing is selected yet.
		int num = (this.character == null) ? 0 : this.character.itemId;
		MUCommonCharacterSelectPop.ShowPop(num, delegate(LRCharacter character)
		{
			this.character = character;
			GameInfoManager.PartyRunner = this.character.itemId;
			this.UpdateCharacter();
		}, false, true);
	}

	public void HideCharacter()
	{
		this.characterRenderTarget.gameObject.SetActive(false);
	}

	/// <summary>
	/// Virtual so subclasses can change it. The base version rebuilds the display, then plays the
	/// select particle, the "Select" animation and the equip sound, and raises
	/// UpdateCharacterState.
	/// </summary>
	protected virtual void UpdateCharacter()
	{
		this.SetData();
		this.selectEffect.Play(true);
		this.selectAnimator.Play("Select");
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ready_character_equip));
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState, new EventParam[0]);
	}

	protected virtual void SetData()
	{
		if (this.character == null)
		{
			// Fallback when nothing is assigned. The result of GetCharacter is used without a null
			// check, so that character must exist for the account.
			this.character = GameInfoManager.GetCharacter(200004);
			GameInfoManager.PartyRunner = this.character.itemId;
			UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState, new EventParam[0]);
		}
		this.characterRenderTarget.gameObject.SetActive(true);
		this.characterRenderTarget.SetCharacter(this.character.itemId, LRPopCharacterLayer.POP_CHA_READY_LAYER);
		this.SetStar(this.character.skillLevel);
		this.lvValueText.text = string.Format("LV. {0}", this.character.level);
		this.gradeIconImage.gameObject.SetActive(true);
		// grade is 1-based: grade 1 uses gradeIcons[0], so the array needs as many entries as the
		// highest grade.
		this.gradeIconImage.sprite = this.gradeIcons[this.character.grade - 1];
		this.gradeIconImage.SetNativeSize();
		this.changeButton.SetActive(true);
	}

	protected void ClearStar()
	{
		for (int i = 0; i < this.stars.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(this.stars.transform.GetChild(i).gameObject);
		}
	}

	private void UpdateData()
	{
		this.SetStar(this.character.skillLevel);
		this.lvValueText.text = string.Format("LV. {0}", this.character.level);
	}

	/// <summary>
	/// Rebuilds the star row by clearing the children, then creating MAX_STAR_COUNT stars: filled
	/// for indices below count, empty for the rest. If MAX_STAR_COUNT were 5 and count 2, that
	/// gives two filled and three empty.
	/// </summary>
	private void SetStar(int count)
	{
		// Destroy is deferred to the end of the frame, so childCount does not shrink during this
		// loop, and the old stars stay children until then.
		for (int i = 0; i < this.stars.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(this.stars.transform.GetChild(i).gameObject);
		}
		for (int j = 0; j < LRCharacter.MAX_STAR_COUNT; j++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate((j >= count) ? this.starEmptyPrefab : this.starPrefab) as GameObject;
			// Scale and position are reset after reparenting so the grid lays each star out at
			// unit size.
			gameObject.GetComponent<RectTransform>().SetParent(this.stars.transform);
			gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
			gameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
		}
	}
}
