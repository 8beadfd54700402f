/*
 * A pre-game popup for a party run that shows the target party's name, mission icon and progress,
 * the party runner character and the selectable boost items, then starts the game. Show stores
 * partyInfo before Initialize reads it, so a non-null value is needed despite the default. Playing
 * the player's own party needs no ticket; any other party needs a party ticket, or the recharge
 * popup opens. PlayGame records the checked boosters in a static history, sends the start request
 * and opens the in-game loading screen with the server's tip. The next time the popup opens, that
 * history decides which boost items start preselected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MUPartyTimeReadyPop : UEPopup
{
	// UI기준 해상도
	private const float STD_WIDTH  = 640.0f;
	private const float STD_HEIGHT = 1136.0f;
	private const float STD_FOV    = 45.0f;
	
	[SerializeField]
	private MUPartyTimeReadyPopCharacterInfo characterInfo;
	
	[SerializeField]
	private Text boostDescText;
	[SerializeField]
	private MUCommonReadyPopBoostItem[] items;
	
	[SerializeField]
	private Text partyTimeNameText;
	[SerializeField]
	private Text partyTimeTitleText;
	[SerializeField]
	private Image partyTimeMissionTypeImage;
	[SerializeField]
	private Image partyTimeProgressBar;
	[SerializeField]
	private Text partyTimeCurValueText;
	[SerializeField]
	private Text partyTimeMaxValueText;
	
	[SerializeField]
	private Camera characterCamera;
	[SerializeField]
	private GameObject aboveChaCanvas;
	
	[SerializeField]
	private GameObject myPartyTitle;
	[SerializeField]
	private GameObject friendsPartyTitle;
	
	[SerializeField]
	private GameObject arrowObject;
	
	private LRTheme theme;
	
	private string tip;

	private LRPartyBaseInfo partyInfo;
	
	/// <summary>
	/// Static, so it is shared by every instance and outlives a destroyed popup, letting one run's
	/// booster choice carry into the next popup.
	/// </summary>
	private static 	List<LRBoosterType> boostItemHistoryPartyTime = new List<LRBoosterType>();

	public static void ShowPop(LRPartyBaseInfo partyInfo = null)
	{
		LRUIManager.GetInstantiateComponent<MUPartyTimeReadyPop>(UIComponents.MENU_PT_READY_POP)
				   .Show(partyInfo);
	}
	
	// Use this for initialization
	protected override void Start () 
	{
		base.Start();
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
	}
	
	void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateCharacterState, UpdateCharacterState);
	}
	
	public void Show(LRPartyBaseInfo partyInfo = null)
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);
		
		this.partyInfo = partyInfo;
		
		Initialize();
	}
	
	public void OnClickClose()
	{
		// Clicks are ignored until the show tween has completed.
		if(!CompleteShow)
			return;
		
		characterInfo.HideCharacter();
		aboveChaCanvas.SetActive(false);
		Hide(DEFAULT_TWEEN_DURATION, true);
	}
	
	public void ClearSelect()
	{
		foreach(MUCommonReadyPopBoostItem chkItem in items)
		{
			chkItem.ClearSelect();
		}
	}
	
	public void OnClickPlay()
	{
		if(!CompleteShow)
			return;
		
		// For the player's own party this is true without checking the account's ticket count.
		bool hasTicket = partyInfo.myParty || GameInfoManager.GetAccount().partyTicket > 0;
	
		// 티켓이 있는 경우
		if(hasTicket)
		{
			MUCommonEventBlockPop.ShowPop();
			PlayGame();
		}
		// 없는 경우
		else
		{
			MUPartyTimeRechargePop.ShowPop();
		}
	}
	
	public void ShowArrow()
	{
		if(arrowObject != null)
		{
			arrowObject.SetActive(true);
		}
	}

	private void Initialize()
	{
		theme = GameInfoManager.GetTheme(partyInfo.themeId);
		
		for(int i = 0; i < items.Length; ++i)
		{
			items[i].Init(boostDescText, GetIsAutoSet(items[i].BoosterType));
		}
		
		myPartyTitle.SetActive(partyInfo.myParty);
		friendsPartyTitle.SetActive(!partyInfo.myParty);
		
		characterInfo.Character = GameInfoManager.GetCharacter(GameInfoManager.PartyRunner);
		
		if(partyInfo.myParty)
		{
			partyTimeNameText.text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_MY_PARTY);
		}
		else
		{
			partyTimeNameText.text = StringUtil.Cutting (partyInfo.userName, 10);
		}
		
		partyTimeTitleText.text = string.Format(partyInfo.desc, partyInfo.maxPoint);
		
		partyTimeMissionTypeImage.sprite = MUMissionSpriteManager.GetSprite(partyInfo.category);
		partyTimeMissionTypeImage.SetNativeSize();

		// Fill is the fraction of the goal reached, e.g. 300 of 1000 gives 0.3; with maxPoint 0
		// the float division gives infinity or NaN rather than throwing.
		partyTimeProgressBar.fillAmount  = (float)partyInfo.point / (float)partyInfo.maxPoint;
		partyTimeCurValueText.text = partyInfo.point.ToString("n0");
		partyTimeMaxValueText.text = string.Format("/{0:n0}", partyInfo.maxPoint);
		
		// Scales the 45-degree field of view by the screen's height-to-width ratio relative to
		// 1136:640, so the reference aspect keeps 45; e.g. 1536x2048 gives
		// (640/1536)*2048/1136*45, about 33.8.
		characterCamera.fieldOfView = (STD_WIDTH / Screen.width) * (float)Screen.height / STD_HEIGHT * STD_FOV;
	}
	
	private void PlayGame()
	{
		// Cleared and rebuilt on each play, so the history holds only the most recent run's
		// selection.
		boostItemHistoryPartyTime.Clear ();
		
		List<LRBoostItem> checkedItems = new List<LRBoostItem>();
		List<int> partyBoostIds = new List<int>();
		foreach(MUCommonReadyPopBoostItem chkItem in items)
		{
			if(chkItem.Checked)
			{
				checkedItems.Add(chkItem.BoostItem);
				// 파티타임에서는 맥스 아이디를 사용하지 않음.
				partyBoostIds.Add(chkItem.BoostItem.itemId);
				chkItem.Restore();
				
				boostItemHistoryPartyTime.Add (chkItem.BoostItem.boosterType);
			}
		}
		
		// The loading screen waits for the server's response, which also provides the tip it
		// shows.
		LRServerAPI.PartyGameStart(
				partyInfo,
				theme.themeNo, partyBoostIds,
				resp => 
			{	
				tip = resp.gameTips;
				
				ShowIngameLoading(checkedItems);
			});
	}
	
	private void ShowIngameLoading(List<LRBoostItem> checkedItems)
	{
		List<LRCharacter> charactersForLoading = new List<LRCharacter>();
		charactersForLoading.Add(GameInfoManager.GetCharacter(GameInfoManager.PartyRunner));

		// 로딩팝업은 인게임장면을 로드하고, 실제 인게임장면에 진입하기전까지 보여집니다. 이후에 사라집니다.
		MUInGameLoading.ShowLoading(theme, 
			                        charactersForLoading, 
									tip, 
									checkedItems,
									partyInfo);
	}
	
	/// <summary>
	/// A booster starts preselected only if it was picked in the last run and that whole selection
	/// is still affordable. Any booster in the history priced 0 returns true at once without
	/// summing the rest; e.g. history [A at 300, B at 500] with 700 coins totals 800 and gives
	/// false.
	/// </summary>
	private bool GetIsAutoSet(LRBoosterType type)
	{
		if(boostItemHistoryPartyTime.Count == 0)
			return false;
		
		if(!boostItemHistoryPartyTime.Contains(type))
			return false;
		
		int totalPrice = 0;
		foreach(LRBoosterType et in boostItemHistoryPartyTime)
		{
			int price = GetPrice(et);
			if(price == 0)
			{
				return true;
			}
			
			totalPrice += price;
		}
		
		if(totalPrice > GameInfoManager.GetAccount().coin)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Gives 0 when the account still owns some of the booster or has no entry for the type, and
	/// otherwise its coin price.
	/// </summary>
	private int GetPrice(LRBoosterType type)
	{
		foreach(LRBoostItem boostItem in GameInfoManager.GetAccount().boostItems)
		{
			if(type == boostItem.boosterType)
			{
				if(boostItem.amount > 0)
					return 0;
				
				return boostItem.price;
			}
		}
		return 0;
	}
	
	private void UpdateCharacterState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		characterInfo.Character = GameInfoManager.GetCharacter(GameInfoManager.PartyRunner);
	}
}
