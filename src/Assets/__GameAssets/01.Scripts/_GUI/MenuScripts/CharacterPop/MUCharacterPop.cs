/*
 * Runs the main character detail popup. SetData hands one LRCharacter to four child panels and
 * sets up the buttons and the free-chance countdown. A 3D model is shown through a render target.
 * A static ShowPop either reuses an open popup or creates one. The popup then refreshes by
 * reloading the character from GameInfoManager after server or tutorial level-ups and on the
 * UpdateCharacterState event. Update refreshes the free-chance text once per second for as long as
 * the event is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUCharacterPop : UEPopup
{
	#region Constant

	/// <summary>
	/// Reference screen size and field of view that SetData uses to scale the character camera's
	/// FOV to the current screen shape.
	/// </summary>
	private const float STD_WIDTH = 640f;
	private const float STD_HEIGHT = 1136f;
	private const float STD_FOV = 45f;

	#endregion

	#region Inspector Variables

	[SerializeField] private Color lightColor;
	[SerializeField]
	private MUCharacterSelectEffect selectEffect;
	[SerializeField]
	private ParticleSystem levelUpEffect;
	[SerializeField]
 	private MUCharacterRenderTarget characterRenderTarget;

	[SerializeField]
	private MUCharacterPopCharacter characterInfo;
	[SerializeField]
	private MUCharacterPopLevelUp characterLevelUp;
	[SerializeField]
	private MUCharacterPopSkill skillInfo;
	[SerializeField]
	private MUCharacterPopGetInfo getInfo;

	[SerializeField]
	private Camera characterCamera;
	[SerializeField]
	private GameObject setButtonObj;
	[SerializeField]
	private GameObject chaListButtonObj;
	[SerializeField]
	private GameObject freeChanceButtonObj;
	[SerializeField]
	private Text freeChanceGuideText;

	#endregion

	#region Private variables

	private LRCharacter character;
	private bool showSetButton;
	private bool showListButton;
	/// <summary>
	/// Set in SetData when the character has a free event. UpdateEventData clears it once the event
	/// is outside its time window, which stops the per-second refresh in Update.
	/// </summary>
	private bool isFreeChance;
	/// <summary>
	/// The whole second of timeSinceLevelLoad at the last refresh. Comparing against it makes the
	/// refresh run at most once per second.
	/// </summary>
	private int lastSecond;

	#endregion

	#region Public functions

	/// <summary>
	/// If a popup is already open, only the character is swapped, and the button flags passed here
	/// are ignored in favour of the ones stored earlier.
	/// </summary>
	public static void ShowPop(LRCharacter cha, bool showSetButton = false, bool showListButton = false)
	{
		MUCharacterPop findPop = GameObject.FindObjectOfType<MUCharacterPop>();
		if( findPop != null )
		{
			findPop.SetCharacter(cha);
		}
		else
		{
			MUCharacterPop pop = LRUIManager.GetInstantiateComponent<MUCharacterPop>(UIComponents.MENU_CHARACTER_POP);
	
			pop.Show(cha, showSetButton, showListButton);
		}
	}
	#endregion

	#region Unity hooks

	/// <summary>
	/// Tints the global directional light for this popup and subscribes to character-state updates.
	/// OnDestroy removes the subscription.
	/// </summary>
	protected override void Start ()
	{
		GlobalDirLight.globalDirectionLight.color = lightColor;

		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
	}

	private void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
	}

	protected override void Update()
	{
		base.Update();

		// The cast drops the fraction, so 12.3 and 12.9 both give 12, and the refresh runs only
		// when the second changes.
		if(isFreeChance && (int)Time.timeSinceLevelLoad != lastSecond)
		{
			UpdateEventData();
			lastSecond = (int)Time.timeSinceLevelLoad;
		}
	}

	/// <summary>
	/// Sets up the render target again once the show tween completes. Show has already done this
	/// once.
	/// </summary>
	protected override  void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(null);

		ShowCharacter();
	}


	#endregion

	#region Public functions

	public void Show(LRCharacter character, bool showSetButton, bool showListButton)
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);

		this.character = character;
		this.showSetButton = showSetButton;
		this.showListButton = showListButton;

		SetData();

		ShowCharacter();
	}

	/// <summary>
	/// Replaces the character and refreshes the panels. It does not change the 3D model on the
	/// render target.
	/// </summary>
	public void SetCharacter(LRCharacter character)
	{
		this.character = character;

		SetData();
	}

	public void OnClickClose()
	{
		// Turns the render target off at once, so the model does not linger while the hide tween
		// plays.
		characterRenderTarget.gameObject.SetActive(false);

		Hide(DEFAULT_TWEEN_DURATION, true);
	}

	public void OnClickSet()
	{
		MUCharacterSetPop.ShowPop(character);
	}
	
	public void OnClickList()
	{
		MUMenuLoading.ShowLoading(LRSceneType.CHARACTER);
	}

	public void OnClickFreeChance()
	{
		if(character.freeEvent != null)
		{
			// After the server starts the free game, the in-game loading screen is shown. The
			// event for this character is then removed from GameInfoManager.FreeEvents by matching
			// itemId.
			LRServerAPI.StartFreeGame(0, character.itemId, (resp)=>
			{
				MUInGameLoading.ShowLoading(character.freeEvent, resp.gametip);

				GameInfoManager.FreeEvents.RemoveAt(GameInfoManager.FreeEvents.FindIndex(ev=> ev.itemId == character.itemId));
			});
		}
	}

	public void RequestLevelUp()
	{
		LRServerAPI.CharacterLevelUp(character.itemId, (resp)=>
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_character_levelup));

			// The character is reloaded from GameInfoManager so that the panels show the
			// post-level-up record, not the instance held before the request.
			character = GameInfoManager.GetCharacter(character.itemId);

			SetData();

			// 연출
			levelUpEffect.Play(true);
			characterRenderTarget.CharacterController.ShopUpgradeCharacterShow();
            characterInfo.PlayLevelUpEffect();

			// The new level is compared against the open levels themselves. Only the level-up that
			// reaches an open level exactly shows the skill-open popup.
			if(character.level == LRCharacter.ADD_SKILL_1_OPEN_LEVEL)
			{
				MUCharacterSkillOpenPop.ShowPop(character.addSkills[0]);
			}

			if(character.level == LRCharacter.ADD_SKILL_2_OPEN_LEVEL)
			{
				MUCharacterSkillOpenPop.ShowPop(character.addSkills[1]);
			}
		});
	}

	public void RequestLevelUpForTutorial()
	{
		// Levels up locally with no server call. afterCoin is computed before the level is raised,
		// so the price charged is the one for the old level. Each material that is found is
		// reduced by its required maxAmount and stored back.
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_character_levelup));
		// 돈 깎고
		int afterCoin = GameInfoManager.GetAccount().coin - character.levelUpPrice;

		// 재료 깎고
		foreach(LRCharacterLevelUpMaterialInfo info in character.lvUpMatList)
		{
			LRMaterial mat = GameInfoManager.GetMaterialById(info.itemId);
			if(mat != null)
			{
				mat.amount -= info.maxAmount;
				GameInfoManager.SetMaterial(mat, LRG_ITEM_RSN.NONE, string.Empty);
			}
		}

		// 레벨업
		character.level = character.level +1;
		// The coin total and the raised level are written to GameInfoManager. The character is
		// then reloaded, which lets SetData show the stored record.
		GameInfoManager.SetCoin(afterCoin);
		GameInfoManager.SetCharacter(character, GachaType.NONE, true);

		character = GameInfoManager.GetCharacter(character.itemId);

		SetData();

		// 연출
		levelUpEffect.Play(true);
		characterRenderTarget.CharacterController.ShopUpgradeCharacterShow();
		characterInfo.PlayLevelUpEffect();
	}

	#endregion

	#region Private functions

	/// <summary>
	/// Handler for UpdateCharacterState. It reloads the same itemId and refreshes every panel.
	/// </summary>
	private void UpdateCharacterState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		character = GameInfoManager.GetCharacter(character.itemId);

		SetData();
	}

	/// <summary>
	/// Assigning Character on each child panel triggers that panel's own SetData. The camera FOV is
	/// 45 × (640 / width) × (height / 1136). At 640×1136 it stays 45. At 1080×1920 it is about
	/// 45.07. At 1080×2160 it is about 50.7, so taller screens get a wider vertical view.
	/// </summary>
	private void SetData()
	{
		characterInfo.Character = character;
		characterLevelUp.Character = character;
		skillInfo.Character = character;
		getInfo.Character = character;

		setButtonObj.SetActive(showSetButton);
		chaListButtonObj.SetActive(showListButton);

		isFreeChance = (character.freeEvent != null);
		freeChanceButtonObj.SetActive(isFreeChance);

		UpdateEventData();

		// 카메라 fov 조정
		characterCamera.fieldOfView = (MUCharacterPop.STD_WIDTH / Screen.width * Screen.height / MUCharacterPop.STD_HEIGHT) * MUCharacterPop.STD_FOV;
	}

	private void ShowCharacter()
	{
		// Loads the character's model into the render target on the popup's character layer.
		characterRenderTarget.SetCharacter(character.itemId, LRPopCharacterLayer.POP_CHA_INFO_LAYER);
	}

	private void UpdateSetInfo()
	{
		selectEffect.PlayEffect();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_c_selected));

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCharacterState);
	}

	/// <summary>
	/// The guide text is shown only while the free event exists and GameInfoManager.OnTime accepts
	/// its start and end. Otherwise the text is cleared and the free-chance button and refresh are
	/// switched off.
	/// </summary>
	private void UpdateEventData()
	{
		// 프리찬스 상태면 
		if(character.freeEvent != null && GameInfoManager.OnTime(character.freeEvent.pStart, character.freeEvent.pEnd))
		{
			// The guide has two lines: the localized guide with the character name, then the
			// event-time label followed by the remaining time until pEnd.
			freeChanceGuideText.text = string.Format("{0}\n{1} {2}",
				string.Format(LRLocalize.GetText(LRLanguage.TextType.CH_INFO_FREE_CHANCE_GUIDE), character.name),
				LRLocalize.GetText(LRLanguage.TextType.EV_ATTEND_EVENT_TIME), StringUtil.GetLeftTimeText(character.freeEvent.pEnd));
		}
		// 아닐 때
		else
		{
			freeChanceGuideText.text = string.Empty;
			isFreeChance = false;
			freeChanceButtonObj.SetActive(false);
		}
	}

	#endregion
}
