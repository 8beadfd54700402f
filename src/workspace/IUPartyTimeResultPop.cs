/*
 * Party-time result popup. Show fills the profile and mission fields with zeroed counters,
 * requests the party result from the server, and opens the popup only inside the reply. When a
 * tutorial update is pending, it opens only after that update returns as well. Once the opening
 * tween completes, a coroutine counts the coin, event coin and contribution values up in
 * one-second stages. When the counting ends, the score sound stops and the okay button appears,
 * which returns to the lobby. The server response is stored before the popup opens because the
 * counting coroutine reads its gift point, gain and contribution fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class IUPartyTimeResultPop : UEPopup
{
	private const float TWEEN_DURATION = 0.4f;
	private const float VALUE_TWEEN_DURATION = 1f;

	[SerializeField]
	private MUURLImage thumb;
	[SerializeField]
	private Image badgeIcon;
	[SerializeField]
	private Text levelText;

	[SerializeField]
	private Image missionTypeImage;

	[SerializeField]
	private Text partyFriendText;
	[SerializeField]
	private Text titleText;

	[SerializeField]
	private Text coinRewardText;
	[SerializeField]
	private GameObject coinEventIconImage;
	[SerializeField]
	private Text coinCollectedText;

	[SerializeField]
	private Image smallMissionTypeImage;
	[SerializeField]
	private Text contributionText;

	[SerializeField]
	private CanvasGroup giftPointCanvas;
	[SerializeField]
	private Text giftPointText;

	[SerializeField]
	private GameObject okayButton;

	private ResPartyGameUpdate serverResp;

	private AudioObject scoreSound;

	private float coinValue;
	private float totlaCoinValue;

	public static void ShowPop()
	{
		LRUIManager.GetInstantiateComponent<IUPartyTimeResultPop>(UIComponents.INGAME_RESULT_PARTYTIME).Show();
	}

	/// <summary>
	/// Reports false to UEPopup's Closeable check, so the okay button is the way out of this popup.
	/// </summary>
	public override bool Closeable { get { return false; } }

	protected override void Start()
	{
		base.Start();

		// Loads the result sound component when the popup starts, ahead of the sounds that the
		// counting plays.
		GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.INGAME_UI_RESULT);
	}

	/// <summary>
	/// 파티 결과 팝업
	/// </summary>
	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(null);

		GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_ui_result));

		StartCoroutine(StartScoreTween());
	}

	public void Show()
	{
		// Init runs before the server call, so the fields and coin targets are ready before the
		// reply opens the popup.
		Init();

		LRServerAPI.PartyGameResult(InGameParameters.PartyInfo.partyKey, InGameParameters.PartyInfo.messageKey,
		                            InGameParameters.GetEndCondition()[0], InGameParameters.RebirthCondition.GetEndCondition(false),
		                            (ResPartyGameUpdate resp) =>
		                            {
			// The response is stored before the popup opens, because StartScoreTween reads
			// serverResp once OnCompleteShow starts it.
			this.serverResp = resp;
			SendGrowthyPlayEnd(resp);
			
			LRGrowthyManager.SendLog(new LRSocialLogData(LRG_SOCIAL_TAG.SOCIAL, LRG_SOCIAL_RSN.HELP_FRIEND));

			/// PARTY PLAY count
			MATManager.CheckAndMeasureEvent(LRPreferType.MAT_PARTYMODE_3TIME, MAT_EVENT.play_partymode_3rd, 3);

			if (InGameParameters.IsPartyTimeTutorial)
			{
				LRTutorialManager.DoneTutorial(LRTutorialType.INGAME_TUTORIAL_PARTYTIME);
			}
			
			// When a tutorial state update is pending, the popup waits for the server to confirm
			// it. The after-party tutorial popup is shown only on that path.
			if(GameInfoManager.TutorialUpdate)
			{
				LRServerAPI.UpdateTutorialState((ResUpdateTutorialState res) =>
				                                {
					Show(TWEEN_DURATION, true);

					if (InGameParameters.IsPartyTimeTutorial)
					{
						LRTutorialManager.ShowTutorialPop(LRTutorialType.INGAME_MENU_AFTER_PARTYTIME);
					}
				});
			}
			else
			{
				Show(TWEEN_DURATION, true);
			}
		});
	}

	public void OnClickOkay()
	{
		// Stops and releases the score sound if it is still held, so it does not keep playing
		// after the player leaves for the lobby.
		if (scoreSound != null)
		{
			scoreSound.Stop();
			scoreSound = null;
		}
		InGameManager.GoToLobby();
	}

	void Init()
	{
		int stepValue = 0;

		// On the player's own party, the profile comes from the account. On a friend's party, it
		// comes from the party info and the name is shortened to 10 characters.
		if(InGameParameters.PartyInfo.myParty)
		{
			thumb.SetImageURL(GameInfoManager.GetAccount().imageUrl);

			badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite( GameInfoManager.GetBadge((int)GameInfoManager.GetAccount().trophy).id );
			badgeIcon.SetNativeSize();

			levelText.text = string.Format("LV.{0}", GameInfoManager.GetAccountLevel());

			partyFriendText.text = LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_MY_PARTY);
		}
		else
		{
			thumb.SetImageURL(InGameParameters.PartyInfo.img);

			badgeIcon.sprite = MUBadgeSpriteManger.GetProfileSprite( GameInfoManager.GetBadge(InGameParameters.PartyInfo.tc).id );
			badgeIcon.SetNativeSize();

			levelText.text = string.Format("LV.{0}", InGameParameters.PartyInfo.userLevel);

			partyFriendText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.PT_CONTENT_FRIENDS_PARTY), StringUtil.Cutting(InGameParameters.PartyInfo.userName, 10));
		}

		// The party description serves as the format string, with maxPoint as its argument.
		titleText.text = string.Format(InGameParameters.PartyInfo.desc, InGameParameters.PartyInfo.maxPoint);
		missionTypeImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.PartyInfo.category);
		missionTypeImage.SetNativeSize();

		smallMissionTypeImage.sprite = MUMissionSpriteManager.GetSprite(InGameParameters.PartyInfo.category);
		smallMissionTypeImage.SetNativeSize();

		// Every counter starts at "0" and the okay button stays hidden until the counting
		// coroutine finishes.
		coinRewardText.text = stepValue.ToString();
		coinCollectedText.text = stepValue.ToString();

		contributionText.text = stepValue.ToString();

		giftPointText.text = stepValue.ToString();
		// The gift point group is hidden on the player's own party and shown on a friend's party.
		giftPointCanvas.alpha = InGameParameters.PartyInfo.myParty ? 0f : 1f;

		okayButton.SetActive(false);

		// The two totals differ only in the last flag passed to CalcTotalGoldAmount. The counting
		// runs from coinValue up to totlaCoinValue only during the coin event.
		coinValue = InGameParameters.CalcTotalGoldAmount(true, true, false);
		totlaCoinValue = InGameParameters.CalcTotalGoldAmount(true, true, true);
	}

	IEnumerator StartScoreTween()
	{
		scoreSound = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_score));

		giftPointText.text = serverResp.giftPoint.ToString("n0");

		float t = 0f;

		// t grows by each frame's deltaTime and is clamped to 1, so each stage takes about one
		// second and always ends exactly on its target value.
		while (t < 1f)
		{
			t += Time.deltaTime;
			
			if (t > 1f)
			{
				t = 1f;
			}
			
			float value = Mathf.Lerp(0f, coinValue, t);
			
			coinRewardText.text = value.ToString("n0");
			
			coinCollectedText.text = value.ToString("n0");

			yield return null;
		}
		
		// During the party coin event, the icon appears and both coin texts keep counting from
		// coinValue up to totlaCoinValue.
		if (InGameParameters.GameEvent == GameEventCategory.PARTY_GAME_COIN)
		{
			if (!coinEventIconImage.activeSelf)
				coinEventIconImage.SetActive(true);
			t = 0f;
			while (t < 1f)
			{
				t += Time.deltaTime;
				
				if (t > 1f)
				{
					t = 1f;
				}
				
				float value = Mathf.Lerp(coinValue, totlaCoinValue, t);
				
				coinRewardText.text = value.ToString("n0");
				
				coinCollectedText.text = value.ToString("n0");
				
				yield return null;
			}
		}
		
		t = 0f;
		
		while (t < 1f)
		{
			t += Time.deltaTime;
			
			if (t > 1f)
			{
				t = 1f;
			}
			
			float value = Mathf.Lerp(0f, serverResp.contributeCoin, t);
			float rateValue = Mathf.Lerp(0f, serverResp.contributeRate, t);
			
			// The reward text counts from gainCoin up to gainCoin plus contributeCoin.
			coinRewardText.text = (serverResp.gainCoin + value).ToString("n0");
			// The rate is divided by 100 and shown with one decimal, so a contributeRate of 1234
			// ends as "12.3%".
			contributionText.text = string.Format("{0:0.0}%", rateValue / 100f);
			
			yield return null;
		}
		
		if (scoreSound != null)
		{
			scoreSound.Stop();
			scoreSound = null;
		}
		okayButton.SetActive(true);
	}

	/// <summary>
	/// Builds the play-end log for a party run, with the outcome always WIN and the account level
	/// added at the end.
	/// </summary>
	void SendGrowthyPlayEnd(ResPartyGameUpdate resp)
	{
		LRPlayEndLogData data = new LRPlayEndLogData(
			LRG_PLAYEND_TAG.PLAYEND,
			LRG_PLAYEND_GMOD.PARTY,
			LRG_PLAYEND_PWIN.WIN,
			string.Format("{0:0}", 0),
			System.Convert.ToInt64(InGameParameters.CalcTotalScoreAmount(true)),
			System.Convert.ToInt64(InGameParameters.GetTotalPlayValuef(CONDITION_FLOAT.pTimeIGP))
			)
			.Coin((int)InGameParameters.CalcTotalGoldAmount(true, true, true))
			.Characters(InGameParameters.RunnerList)
			.Items(InGameParameters.BoostItemList)
			.ModeDetail(InGameParameters.PartyInfo.myParty ? LRG_PLAYEND_STR1.MYPARTY : LRG_PLAYEND_STR1.FRIEND_PARTY)
			.PartyId(InGameParameters.PartyInfo.partyKey);

		// A revive is logged only when the rebirth condition has covered some distance.
		if(InGameParameters.RebirthCondition.distanceIGP > 0f)
			data.Revive();
		data.UserLevel((int)GameInfoManager.GetAccount().level);

		LRGrowthyManager.SendLog(data);
	}
}
