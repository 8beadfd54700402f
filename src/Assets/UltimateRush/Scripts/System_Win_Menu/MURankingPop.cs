/*
 * Ranking popup with trophy, score and invite tabs. ShowPop flags the lobby, builds the popup and
 * opens it on the requested tab. currentType NONE marks the popup as closed: Show does nothing
 * while a tab is set, and Hide resets it. Tab clicks switch highlight and content at once, but the
 * first content appears only after the open tween ends, possibly after a one-time guide popup.
 * Guest logins see a login panel instead of any content.
 */
using UnityEngine;
using UnityEngine.UI;

public class MURankingPop : UEPopup {
	[SerializeField]
	private MUTabButton trophyTab;
	[SerializeField]
	private MUTabButton scoreTab;
	[SerializeField]
	private MUTabButton inviteTab;

	[SerializeField]
	private GameObject trophyContent;
	[SerializeField]
	private GameObject scoreContent;
	[SerializeField]
	private GameObject inviteContent;
	
	[SerializeField]
	private GameObject guestLogin;
	
	[SerializeField]
	private GameObject inviteEvent;
	
	private MURankingTabType currentType;
	
	public static UEPopup ShowPop (MURankingTabType type = MURankingTabType.SCORE, float cameraDepth = 45f) {
		MULobbyUI.ShownRanking = true;
		MURankingPop popup = LRUIManager.GetInstantiateComponent<MURankingPop>(UIComponents.MENU_RANKING_POP);
		popup.Show(type);
		popup.SetCameraDepth(cameraDepth);
		return popup;
	}
	
	public void OnClickClose () {
		Hide();
	}
	
	public void Show(MURankingTabType type){
		// A second Show while the popup is open keeps the current tab. The body starts transparent
		// and at scale zero so the open tween grows it in.
		if(currentType == MURankingTabType.NONE){
			popBody.GetComponent<CanvasGroup>().alpha = 0;
			popBody.localScale = Vector3.zero;
			currentType = type;
			SetTab();
			base.Show(DEFAULT_TWEEN_DURATION);
		}		
	}
	
	public void Hide(){
		base.Hide(DEFAULT_TWEEN_DURATION);
		currentType = MURankingTabType.NONE;
	}

	protected override void OnCompleteShow(object[] onCompleteParms) {
		base.OnCompleteShow(onCompleteParms);
		
		// The guide flag is stored before the guide opens, so the guide appears only once, and the
		// page is filled only after the guide is dismissed.
		if (false == GameInfoManager.IsGuestLogin && false == MUPreference.GetBool(LRPreferType.SHOW_LINE_FRIEND_NAME_GUIDE)) {
			MUPreference.SetBool(LRPreferType.SHOW_LINE_FRIEND_NAME_GUIDE, true);
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MSG_LINE_FRIEND_NAME_IS_PROFILE_NAME),
				() =>{
					SetPage();
				}, null);
		} else {
			SetPage();
		}
	}

	protected override void OnCompleteHide(object[] onCompleteParms) {
		base.OnCompleteHide(onCompleteParms);
		// The cached trophy ranking is dropped on close.
		GameInfoManager.TrophyRanking = null;
	}
	
	public void OnClickTrophy(){
		// Clicking the tab that is already active does nothing, so its content is not rebuilt.
		if(currentType == MURankingTabType.TROPHY)
			return;
				
		currentType = MURankingTabType.TROPHY;
		
		SetTab();
		SetPage();
	}
	
	public void OnClickScore(){
		if(currentType == MURankingTabType.SCORE)
			return;

		currentType = MURankingTabType.SCORE;
		
		SetTab();
		SetPage();
	}
	
	public void OnClickInvite(){		
		if(currentType == MURankingTabType.INVITE)
			return;

		currentType = MURankingTabType.INVITE;
		
		SetTab();
		SetPage();
	}
	
	private void SetTab(){
		trophyTab.OnOff(currentType == MURankingTabType.TROPHY);
		scoreTab.OnOff(currentType == MURankingTabType.SCORE);
		inviteTab.OnOff(currentType == MURankingTabType.INVITE);
	}
	
	private void SetPage(){				
		if(GameInfoManager.IsGuestLogin){
			guestLogin.SetActive(true);
			trophyContent.SetActive(false);
			scoreContent.SetActive(false);
			inviteContent.SetActive(false);
			inviteEvent.SetActive(false);
		}else{
			guestLogin.SetActive(false);
			
			trophyContent.SetActive(currentType == MURankingTabType.TROPHY);
			scoreContent.SetActive(currentType == MURankingTabType.SCORE);
			inviteContent.SetActive(currentType == MURankingTabType.INVITE);
			
			// The invite event banner shows on every tab while the event is on.
			inviteEvent.SetActive(GameInfoManager.IsGameEventOn(GameEventCategory.INVITE_EVENT));
		}
	}
}
