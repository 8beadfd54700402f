/*
 * Test panel for logging in by a typed mid and sending a made-up game result. Login chains server
 * login and game info into ShowHackMenu, which caches the current theme, refreshes the level gauge
 * and reveals the play panel. OnClickPlay starts a game and fills InGameParameters from the input
 * fields. It optionally marks every mission complete, then posts the result, refreshing user info
 * and opening party or mission popups as the response asks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MURushHack : MonoBehaviour
{
	[SerializeField]
	private InputField	inputText;
	[SerializeField]
	private GameObject 	loginPanel;
	[SerializeField]
	private GameObject 	logoutPanel;

	[SerializeField]
	private GameObject 	topState;
	[SerializeField]
	private Image 		gauge;
	[SerializeField]
	private Text 		level;
	[SerializeField]
	private MUURLImage	thumb;

	[SerializeField]
	private Toggle 		missionToggle;

	[SerializeField]
	private GameObject 	playGamePanel;
	[SerializeField]
	private InputField 	distanceText;
	[SerializeField]
	private InputField 	coinText;
	[SerializeField]
	private InputField 	scoreText;

	[SerializeField]
	private MURushHackTutorialPop	tutorialPop;

	/// <summary>
	/// Set only in ShowHackMenu; OnClickPlay reads its missions, so login must finish first.
	/// </summary>
	private LRTheme theme;

	void Start()
	{
		bool a = true, b = true;
		int c = 2, d = 2;

		Debug.Log(a.CompareTo(b));
		Debug.Log(c.CompareTo(d));

		b = false;

		Debug.Log(a.CompareTo(b));

		string mid = MUPreference.GetUserMid();
		if(!string.IsNullOrEmpty(mid))
		{
			inputText.text = mid;
		}

		loginPanel.gameObject.SetActive(true);

		// started on its own, without the title scene: the LINE sign-in gives the server's address
		if (string.IsNullOrEmpty(LineManager.GAME_SERVER_URL))
		{
			LineManager.StartConnect(ready => LineManager.LineLogin());
		}
	}

	public void OnClickLogin()
	{
		string text = inputText.text;
		if (string.IsNullOrEmpty (text)) 
		{
			return;
		}

		string mid = MUPreference.SetUserMid(text);
		LRServerAPI.Login(mid, (ResLogin resp) =>
		                  {
			RequestGameInfo();
		}, false);
	}

	public void OnClickLogout()
	{
		loginPanel.SetActive(true);
		logoutPanel.SetActive(false);
		playGamePanel.SetActive(false);
	}

	public void OnClickPlay()
	{
		float distance = 0;
		int coin = 0, score = 0;

		// Empty fields stay 0; distance is parsed as an int and widened to float.
		if (!string.IsNullOrEmpty (distanceText.text)) { distance = int.Parse (distanceText.text); }
		if (!string.IsNullOrEmpty (coinText.text)) { coin = int.Parse (coinText.text); }
		if (!string.IsNullOrEmpty (scoreText.text)) { score = int.Parse (scoreText.text); }

		LRServerAPI.StartGame(0, null, (ResGameStart resp) =>
		                      {
			InGameParameters.SetPlayInfo(new List<LRCharacter>{new LRCharacter(250000)}, null, 0);
			InGameParameters.SetThemeInfo(LRThemeNo.GARDEN, 0, 0, null);
			InGameParameters.distanceIGP = distance;
			InGameParameters.coinObjectIGP = coin;
			InGameParameters.scoreIGP = score;
			// Gold is given the same value as the coin count.
			InGameParameters.goldIGP = coin;

			if (missionToggle.isOn)
			{
				// Each non-null mission on the cached theme itself is marked complete with point
				// at maxPoint before the result is sent.
				for (int i = 0; i < theme.missions.Count; i++)
				{
					if (theme.missions[i] != null)
					{
						theme.missions[i].complete = true;
						theme.missions[i].point = theme.missions[i].maxPoint;
					}
				}
			}

			LRServerAPI.GameResult(InGameParameters.ThemeId, GameResultDataUtil.GetBoosterIds(), InGameParameters.GetEndCondition(), null, theme.missions, null, (ResGameDataUpdate resultResp) => {

				UpdateUserInfo();

				if(resultResp.openParty)
				{
					LRServerAPI.OpenParty((ResOpenParty openPartyResp) => 
					                      {
						MUPartyTimeOpenPop.ShowPop();
					});
				}		

				if(missionToggle.isOn)
				{
					MUEpisodeMissionPop.ShowPop(GameInfoManager.ThemeNo);
				}
			});
		});
	}
	
	public void OnClickTutorial()
	{
		tutorialPop.Show(0.3f, true);
	}

	void RequestGameInfo()
	{
		LRServerAPI.GameInfo((ResGameInfo resp) =>
		                     {
			ShowHackMenu();
		});
	}
	
	void ShowHackMenu()
	{
		theme = GameInfoManager.GetCurrentTheme();
		// Unity's bool conversion skips this when the reference is unassigned or destroyed.
		if (topState)
		{
			topState.SetActive(true);
		}

		UpdateUserInfo();
		loginPanel.SetActive(false);
		logoutPanel.SetActive(true);
		playGamePanel.SetActive(true);
		playGamePanel.GetComponent<CanvasGroup>().alpha = 0;
		playGamePanel.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
	}

	void UpdateUserInfo()
	{
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.UpdateCurrencyState);

		int currentLV = GameInfoManager.GetAccountLevel();
		int currentEXP = GameInfoManager.GetAccountExp();
		int nextLevelEXP = GameInfoManager.GetUserLevelList()[currentLV].exp;
		// At level 3 with list[2].exp 100, list[3].exp 300 and 200 exp, the gauge fills
		// (200-100)/(300-100) = 0.5. Level 1 counts from 0.
		int currentLevelEXP = currentLV == 1 ? 0 : GameInfoManager.GetUserLevelList()[currentLV-1].exp;

		thumb.SetImageURL( GameInfoManager.GetAccountImgUrl() );
		level.text = currentLV.ToString();

		int v1 = currentEXP - currentLevelEXP;
		int v2 = nextLevelEXP - currentLevelEXP;
		gauge.fillAmount = v1 / (float)v2;
	}

}
