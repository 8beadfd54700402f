/*
 * Shows a popup listing up to three places where a given character or material can be obtained,
 * and sends the player to one when its row is tapped. A static ShowPop creates the popup, sets its
 * camera depth and calls Show with exactly one of character or material. Show starts the open
 * tween, and SetData fills the icon, the title and one row per entry in that item's getInfos. Each
 * OnClickButtonN passes the matching getInfos entry to MoveToGetSpace, which branches on the
 * source type: a theme goes through a confirmation popup and the lobby loader, party time opens
 * its own popup, and any other type loads the gacha scene.
 */
#define COMMON_DEBUG_LOG
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MUCommonGetInfoPopup : UEPopup
{
    [SerializeField]
	private Image treasureIcon;

    [SerializeField]
	private Image characterIcon;

	[SerializeField]
	private GameObject sameChaGuide;
    
    [SerializeField]
	private Text titleText;
	
	[SerializeField]
	private CanvasGroup[] buttons;
	
	[SerializeField]
	private Image[] themeicons;
	
	[SerializeField]
	private Image[] gachaIcons;
	
	[SerializeField]
	private Text[] nameTexts;
	
	[SerializeField]
	private Sprite[] themeIconSprites;
	
	[SerializeField]
	private Sprite[] gachaIconSprites;

    [SerializeField]
    private Sprite[] eventIconSprites;

	private LRCharacter character;
	private LRMaterial material;
	private List<LRGetInfo> getInfos;
	/// <summary>
	/// Popup body height for each number of sources, indexed by count minus one: one source gives
	/// 380, two give 460 and three give 542.
	/// </summary>
	private readonly float[] heightForItemCount = new float[]
	{
		380f,
		460f,
		542f
	};
	/// <summary>
	/// The default camera depth is 21. Passing null for material means SetData runs only the
	/// character branch.
	/// </summary>
	public static void ShowPop(LRCharacter character, float cameraDepth = 21f)
	{
		MUCommonGetInfoPopup instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonGetInfoPopup>(UIComponents.MENU_CM_GET_INFO_POP);
		instantiateComponent.SetCameraDepth(cameraDepth);
		instantiateComponent.Show(character, null);
	}
	public static void ShowPop(LRMaterial material, float cameraDepth = 21f)
	{
		MUCommonGetInfoPopup instantiateComponent = LRUIManager.GetInstantiateComponent<MUCommonGetInfoPopup>(UIComponents.MENU_CM_GET_INFO_POP);
		instantiateComponent.SetCameraDepth(cameraDepth);
		instantiateComponent.Show(null, material);
	}
	/// <summary>
	/// The tween starts before the fields are set, so SetData runs while the popup is already
	/// opening. If both arguments were non-null, the material branch runs second in SetData, and
	/// its title and getInfos replace the character's.
	/// </summary>
	public void Show(LRCharacter character, LRMaterial material)
	{
		base.Show(UEPopup.DEFAULT_TWEEN_DURATION, true);
		this.character = character;
		this.material = material;
		this.SetData();
	}
	public void OnClickClose()
	{
		base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
	}
	/// <summary>
	/// Buttons 1 to 3 map to getInfos indexes 0 to 2. The count guard ignores taps on rows without
	/// a source, because hidden rows are only faded to alpha 0.
	/// </summary>
	public void OnClickButton1()
	{
		if (this.getInfos.Count < 1)
		{
			return;
		}
		this.MoveToGetSpace(this.getInfos[0]);
	}
	public void OnClickButton2()
	{
		if (this.getInfos.Count < 2)
		{
			return;
		}
		this.MoveToGetSpace(this.getInfos[1]);
	}
	public void OnClickButton3()
	{
		if (this.getInfos.Count < 3)
		{
			return;
		}
		this.MoveToGetSpace(this.getInfos[2]);
	}
	private void InitUI()
	{
		this.treasureIcon.enabled = false;
		this.characterIcon.enabled = false;
		for (int i = 0; i < this.buttons.Length; i++)
		{
			this.buttons[i].alpha = 0f;
			this.themeicons[i].enabled = false;
			this.gachaIcons[i].enabled = false;
		}
	}
	private void SetData()
	{
		this.characterIcon.enabled = (this.character != null);
		this.treasureIcon.enabled = (this.material != null);
		if (this.character != null)
		{
			this.characterIcon.overrideSprite = MUCharacterSpriteManager.GetSprite(this.character.itemId);
			this.characterIcon.SetNativeSize();
			this.titleText.text = this.character.name;
			this.getInfos = this.character.getInfos;
			// The same-character guide shows only when the player already has this character, and
			// the material branch turns it off.
			this.sameChaGuide.SetActive(this.character.having);
		}
		if (this.material != null)
		{
			this.treasureIcon.overrideSprite = MUMaterialSpriteManager.GetSprite(this.material.itemId);
			this.treasureIcon.SetNativeSize();
			this.titleText.text = this.material.name;
			this.getInfos = this.material.getInfos;
            this.sameChaGuide.SetActive(false);
        }
		// The width is fixed at 566. getInfos must hold one to three entries here, because its
		// count minus one indexes the three-entry height table; for example, a count of 2 picks
		// 460.
		this.popBody.sizeDelta = new Vector2(566f, this.heightForItemCount[this.getInfos.Count - 1]);
		for (int i = 0; i < this.buttons.Length; i++)
		{
			// Rows past the source count are faded out. Rows within it get either a theme icon or
			// a gacha-style icon, never both.
			if (i < this.getInfos.Count)
			{
				LRGetInfo getInfo = this.getInfos[i];
				this.buttons[i].alpha = 1f;
				if (getInfo.getType == LRGetType.THEME)
				{
					this.gachaIcons[i].enabled = false;
					this.themeicons[i].enabled = true;
					// getInfo.id directly indexes themeIconSprites, so theme numbers must fall
					// within that array. The row name comes from the account theme whose themeNo
					// equals the id, and the lookup expects that theme to exist.
					this.themeicons[i].sprite = this.themeIconSprites[getInfo.id];
					this.themeicons[i].SetNativeSize();
					this.nameTexts[i].text = GameInfoManager.GetAccount().themes.Find((LRTheme theme) => theme.themeNo == getInfo.id).name;
				}
                else if(getInfo.getType == LRGetType.PARTY_TIME)
                {
                    this.themeicons[i].enabled = false;
                    this.gachaIcons[i].enabled = true;
                    // Party time uses a single event icon, so the sprite is always
                    // eventIconSprites[0] whatever the id.
                    this.gachaIcons[i].sprite = this.eventIconSprites[0];
                    this.gachaIcons[i].SetNativeSize();
                    this.nameTexts[i].text = LRLocalize.GetText(LRLanguage.TextType.PT_TYPE_PARTY_TIME);
				} else {
					this.themeicons[i].enabled = false;
					this.gachaIcons[i].enabled = true;
					// For gacha sources the id both indexes gachaIconSprites and is cast to
					// LRGachaType. An id outside the three listed cases leaves the row's name text
					// as it was before.
					this.gachaIcons[i].sprite = this.gachaIconSprites[getInfo.id];
					this.gachaIcons[i].SetNativeSize();
					switch ((LRGachaType)getInfo.id){
						case LRGachaType.BROWN_EPISODE:
							this.nameTexts[i].text = LRLocalize.GetText(LRLanguage.TextType.GA_TYPE_NORMAL_GACHA);
							break;
						case LRGachaType.PREMIUM:
							this.nameTexts[i].text = LRLocalize.GetText(LRLanguage.TextType.GA_TYPE_PREMIUM_GACHA);
							break;
						case LRGachaType.MAIZE:
							this.nameTexts[i].text = LRLocalize.GetText(LRLanguage.TextType.GA_TYPE_MATERIAL_GACHA);
							break;
					}
				}
			}
			else
			{
				this.buttons[i].alpha = 0f;
			}
		}
		for (int i = 0; i < this.getInfos.Count; i++)
		{
			this.buttons[i].alpha = 1f;
		}
	}
	/// <summary>
	/// Decides where a source leads. The theme and party time branches check a requirement first
	/// and, when it fails, show a 1.5 second toast instead of moving.
	/// </summary>
	private void MoveToGetSpace(LRGetInfo getInfo)
	{
        if (getInfo.getType == LRGetType.THEME)
        {
            // A theme number missing from the account counts as locked; see IsThemeLocked.
            if (this.IsThemeLocked(getInfo.id))
			{
				MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.THEME_IS_LOCKED), 1.5f);
				return;
			}
			LRTheme targetTheme = GameInfoManager.GetTheme(getInfo.id);
			// Picking the theme the player is already on shows a toast instead of reloading it.
			if (targetTheme.themeNo == (int)GameInfoManager.ThemeNo)
			{
				MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.GET_MSG_SAME_EPISODE), 1.5f);
				return;
			}
			// The move happens only after the player confirms. The cancel delegate is empty, so
			// declining does nothing here.
			MUCommonPopup.ShowPop(string.Format(LRLocalize.GetText(LRLanguage.TextType.GET_MSG_MOVE_TO_EPISODE), targetTheme.name), delegate
			{
				// ThemeNo is changed locally before SetTheme is sent. The lobby load starts
				// without waiting for the server callback, which only logs.
				if (GameInfoManager.ThemeNo != (LRThemeNo)targetTheme.themeNo)
				{
					GameInfoManager.ThemeNo = (LRThemeNo)targetTheme.themeNo;
					LRServerAPI.SetTheme(delegate
					{
						CommonDebugLog.Log("SetTheme " + GameInfoManager.ThemeNo);
					});
				}
				MUMenuLoading.ShowLoading(LRSceneType.LOBBY);
			}, delegate
			{
			});
		}
        else if (getInfo.getType == LRGetType.PARTY_TIME)
        {
            // Below the unlock level a toast is shown. Otherwise HideAll runs first and the party
            // time popup then opens on its MY tab.
            if (GameInfoManager.GetAccount().level < GameInfoManager.UNLOCK_LEVEL_PARTYTIME)
            {
                MUCommonToast.ShowToast(LRLocalize.GetText(LRLanguage.TextType.MSG_NOT_OPENED_CONTENTS), 1.5f);
                return;
            }
            HideAll();
            MUPartyTimePop.ShowPop(MUPartyTimeTabType.MY);
        }
		else
		{
			// MUGachaUI.gachaGuideType is static, so the value set here outlives this popup and is
			// in place when the gacha scene loads. Ids outside the three cases leave its previous
			// value.
			switch ((LRGachaType)getInfo.id)
			{
				case LRGachaType.BROWN_EPISODE:
					MUGachaUI.gachaGuideType = MUGachaGuideType.NORMAL;
					break;
				case LRGachaType.PREMIUM:
					MUGachaUI.gachaGuideType = MUGachaGuideType.PREMIUM;
					break;
				case LRGachaType.MAIZE:
					MUGachaUI.gachaGuideType = MUGachaGuideType.MATERIAL;
					break;
			}
			MUMenuLoading.ShowLoading(LRSceneType.GACHA);
			base.Hide(UEPopup.DEFAULT_TWEEN_DURATION, true);
		}
	}
	/// <summary>
	/// Scans the account's themes for a matching number and returns that theme's locked flag. A
	/// number with no match returns true, so unknown themes are treated as locked.
	/// </summary>
	private bool IsThemeLocked(int themeNo)
	{
		foreach (LRTheme current in GameInfoManager.GetAccount().themes)
		{
			if (current.themeNo == themeNo)
			{
				return current.locked;
			}
		}
		return true;
	}
}
