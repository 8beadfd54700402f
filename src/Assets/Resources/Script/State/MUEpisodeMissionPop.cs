/*
 * Shows a popup listing one theme's episode missions, its best score and its mission progress.
 * ShowPop creates the popup and calls Show, which loads the theme, builds one row per mission slot
 * and may trigger a tutorial. Every other method reads the theme field, so Show must run first.
 * Both buttons ask for confirmation while any completed mission is still listed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUEpisodeMissionPop : UEPopup
{
	[SerializeField]
	private GameObject[] titleImages;
	[SerializeField]
	private GameObject nomoreMissionPanel;
	[SerializeField]
	private Transform missionItemParent;
	[SerializeField]
	private GameObject missionItemPrefab;
	[SerializeField]
	private Text bestScoreText;
	[SerializeField]
	private Text stateText;

	/// <summary>
	/// Re-fetched from GameInfoManager by themeNo whenever fresh data is needed.
	/// </summary>
	private LRTheme theme;

	public static UEPopup ShowPop(LRThemeNo themeNo)
	{
		MUEpisodeMissionPop pop = LRUIManager.GetInstantiateComponent<MUEpisodeMissionPop>(UIComponents.MENU_EPISODE_MISSION_POP);
		pop.Show(themeNo);
		return pop;
	}

	protected override void Start() {
		base.Start();
		// Paired with the unregister in OnDestroy so the manager keeps no handler for a destroyed
		// popup.
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState);
	}

	private void OnDestroy() {
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.UpdateThemeState, UpdateThemeState);
	}

	new public void Show(LRThemeNo themeNo)
	{
		base.Show(DEFAULT_TWEEN_DURATION, true);
		// Must be set before Initialize and HasCompleteMission, which both read it.
		theme = GameInfoManager.GetTheme((int)themeNo);
		Initialize();
		if(HasCompleteMission())
		{
			LRTutorialManager.CheckAndShow(LRTutorialType.MENU_COND_CLEAR_EP_MISSION);
		}
	}

	public void CheckList(){
		theme = GameInfoManager.GetTheme(theme.themeNo);
		// Stays true when missions is null, empty or holds only null entries, and in those cases
		// the no-mission panel is shown.
		bool isNoMission = true;
		if(theme.missions != null)
		{
			for(int i=0; i<theme.missions.Count; ++i)
			{
				if(theme.missions[i] != null)
				{
					isNoMission = false;
				}
			}
		}

		if(isNoMission)
		{
			nomoreMissionPanel.SetActive(true);
		}
		else
		{
			nomoreMissionPanel.SetActive(false);
		}
	}

	public void OnClickClose()
	{
		// Clicks are ignored until the opening tween has finished.
		if(!CompleteShow)
		{
			return;
		}

		if(HasCompleteMission()){
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.LOBBY_MSG_MISSION_CLOSE_WITHOUT_GET),
				()=>{
				Hide(DEFAULT_TWEEN_DURATION, true);
			}, ()=>{}
			);
		}else{
			Hide(DEFAULT_TWEEN_DURATION, true);
		}
	}

	public void OnClickStart()
	{
		if(HasCompleteMission()){
			MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.LOBBY_MSG_MISSION_CLOSE_WITHOUT_GET),
				()=>{
				MUCommonReadyPop.ShowPop(theme.themeNo);
				Hide(DEFAULT_TWEEN_DURATION, true);
			}, ()=>{}
			);
		}else{
			MUCommonReadyPop.ShowPop(theme.themeNo);
			Hide(DEFAULT_TWEEN_DURATION, true);
		}
	}

	private void Initialize()
	{
		// Assumes four title images, and the one whose index equals themeNo is the only one shown.
		titleImages[0].SetActive(theme.themeNo == 0);
		titleImages[1].SetActive(theme.themeNo == 1);
		titleImages[2].SetActive(theme.themeNo == 2);
		titleImages[3].SetActive(theme.themeNo == 3);

		// The "n0" format adds group separators and no decimals, so 12345 shows as "12,345" in an
		// English culture.
		bestScoreText.text = theme.bestScore.ToString("n0");
		stateText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TP_EPISODE_STATE), theme.missionCount, theme.missionTotalCount);

		bool isNoMission = true;
		if(theme.missions != null)
		{
			for(int i=0; i<theme.missions.Count; ++i)
			{
				var episodeMission = theme.missions[i];
				// A row is created even for a null slot, and Index keeps the slot's position in
				// the list.
				GameObject obj = Instantiate(missionItemPrefab) as GameObject;
				obj.transform.SetParent(missionItemParent);
				obj.transform.localScale = Vector3.one;
				obj.GetComponent<MUEpisodeMissionItem>().Mission = episodeMission;
				obj.GetComponent<MUEpisodeMissionItem>().Index = i;

				if(theme.missions[i] != null)
				{
					isNoMission = false;
				}
			}
		}

		if(isNoMission)
		{
			nomoreMissionPanel.SetActive(true);
		}
		else
		{
			nomoreMissionPanel.SetActive(false);
		}
	}

	private void UpdateThemeState(UIEventManager.EVENTTYPE type, params EventParam[] pars) {
		// Only the progress text is refreshed here, and the mission rows stay as built.
		theme = GameInfoManager.GetTheme(theme.themeNo);
		stateText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.TP_EPISODE_STATE), theme.missionCount, theme.missionTotalCount);
	}

	private bool HasCompleteMission()
	{
		if(theme.missions == null)
		{
			return false;
		}
		foreach(var mission in theme.missions)
		{
			// Returns on the first completed mission and skips null slots.
			if(mission != null && mission.complete)
			{
				return true;
			}
		}

		return false;
	}
}
