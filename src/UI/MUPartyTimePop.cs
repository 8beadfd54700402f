/*
 * A party time popup with two tabs, the player's own party and friends' parties. Show asks the
 * server for the player's party info first, and only in the response tweens the popup in, selects
 * the tab and fills the own-party content. SetPage keeps the tab buttons, content panels, friends
 * new-mark and coin-up event banner in step with currentType, and shows guests a login panel
 * instead of the friends list. The new-mark is also refreshed whenever UpdatePartyTimeState is
 * raised, for as long as the popup exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPartyTimePop : UEPopup
{
	[SerializeField]
	private MUTabButton myTab;
	[SerializeField]
	private MUTabButton friendsTab;
	[SerializeField]
	private GameObject friendsNewMark;
	[SerializeField]
	private MUPartyTimePopMyParty myContent;
	[SerializeField]
	private GameObject friendsContent;
	[SerializeField]
	private GameObject guestLogin;
	
	[SerializeField]
	private GameObject coinUpEventObject;
	
	[SerializeField]
	private Text coinUpRateText;
	
	private MUPartyTimeTabType currentType;
	
	public static UEPopup ShowPop(MUPartyTimeTabType tabType = MUPartyTimeTabType.MY)
	{
		MUPartyTimePop obj = LRUIManager.GetInstantiateComponent<MUPartyTimePop>(UIComponents.MENU_PT_POP);
		obj.Show(tabType);
		return obj;
	}
	
	// Use this for initialization
	void Start () 
	{
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdatePartyTimeState, UpdatePartyTimeState);
	}
	
	void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdatePartyTimeState, UpdatePartyTimeState);
	}
	
	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);
		
		if (LRTutorialManager.CheckTutorial (LRTutorialType.MENU_COND_PARTYTIME_MYPARTY)) 
		{
			LRTutorialManager.ShowTutorialPop (LRTutorialType.MENU_COND_PARTYTIME_MYPARTY);
		}
	}
	
	/// <summary>
	/// Clicking the tab that is already selected does nothing, so SetPage is not run again.
	/// </summary>
	public void OnClickMyParty()
	{
		if (currentType == MUPartyTimeTabType.MY)
			return;
		
		SetPage(MUPartyTimeTabType.MY);
	}
	
	public void OnClickFriendsParty()
	{
		if (currentType == MUPartyTimeTabType.FRIENDS)
			return;
		
		SetPage(MUPartyTimeTabType.FRIENDS);
	}
	
	public void OnClickClose()
	{
		Hide(DEFAULT_TWEEN_DURATION, true);
	}
	
	public void Show(MUPartyTimeTabType tabType)
	{
		// The body stays transparent and scaled to zero until the server responds, so nothing
		// appears during the request.
		popBody.GetComponent<CanvasGroup>().alpha = 0f;
		popBody.localScale = Vector3.zero;
		
		LRServerAPI.GetMyPartyInfo(resp =>
		{
			base.Show(DEFAULT_TWEEN_DURATION, true);
				
			SetPage(tabType);
			
			// The own-party content is filled after SetPage has activated or deactivated its
			// GameObject.
			myContent.SetInfo(resp.me);
			myContent.ShowList();
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_partytime_popup));
		});
	}
	
	private void SetPage(MUPartyTimeTabType type)
	{
		currentType = type;
		
		myTab.OnOff(currentType == MUPartyTimeTabType.MY);
		friendsTab.OnOff(currentType == MUPartyTimeTabType.FRIENDS);
		
		myContent.gameObject.SetActive(currentType == MUPartyTimeTabType.MY);
		// The friends panel only appears for non-guest accounts; guests see the guestLogin panel
		// instead.
		if(currentType == MUPartyTimeTabType.FRIENDS)
		{
			if(GameInfoManager.IsGuestLogin)
			{
				guestLogin.SetActive(true);
				friendsContent.SetActive(false);
			}
			else
			{
				guestLogin.SetActive(false);
				friendsContent.SetActive(true);
			}
		}
		else
		{
			friendsContent.SetActive(false);
			guestLogin.SetActive(false);
		}
		
		friendsNewMark.SetActive(GameInfoManager.PartyTimeMsgCount > 0);
		
		// 이벤트
		coinUpEventObject.SetActive (GameInfoManager.IsGameEventOn (GameEventCategory.PARTY_GAME_COIN));
		// PARTY_COIN_RATE is a fraction turned into a rounded percentage, e.g. 0.2 is shown as
		// "20%".
		coinUpRateText.text = string.Format("{0:n0}%", LRGameEvent.PARTY_COIN_RATE * 100.0f);
	}
	
	private void UpdatePartyTimeState(UIEventManager.EVENTTYPE type, params EventParam[] pars)
	{
		friendsNewMark.SetActive(GameInfoManager.PartyTimeMsgCount > 0);
	}

}
