/*
 * Drives the title scene from launch to the lobby. The Start coroutine shows the intro popup and
 * removes the splash. It then waits for the LINE connection, allows skipping, and waits for the
 * intro to hide. Next it shows the title, waits for the singleton managers, applies sound
 * preferences, asks for a language if none is saved, and starts LINE login. The result arrives as
 * a LineLoginResult event; on success it downloads asset bundles and chains server login, game
 * info and ranking requests before loading the lobby. It then hands off to a tutorial or the lobby
 * loading screen. OnClickOkay offers a second path that logs in by a typed mid.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MUMainUI : MonoBehaviour
{
	[SerializeField]
	private GameObject blackFront;
	[SerializeField]
	private InputField inputText;
	[SerializeField]
	private Button okayButton;

	[SerializeField]
	private MUMainProgress progress;

	[SerializeField]
	private Text serverURL;
	[SerializeField]
	private Text cdnURL;
	[SerializeField]
	private Text buildVersion;

	[SerializeField]
	STweenGroup titleTweenGroup;

	void Awake()
	{
		// Survives the lobby scene load, so LoadLobbyScene can continue past it and call
		// HideMainUI, which destroys this object.
		DontDestroyOnLoad( gameObject );
	}
		
	IEnumerator Start()
	{
		// Added before LineManager.LineLogin is called at the end of Start, so the result event
		// reaches this listener.
		UIEventManager.RegisterListener(UIEventManager.EVENTTYPE.LineLoginResult, LineLoginResult);
		MUIntroPop introPop = MUIntroPop.ShowPop();

		Input.multiTouchEnabled = false;

		MUSplashUI splashUI = FindObjectOfType<MUSplashUI>();
		if(splashUI != null)
		{
			Destroy(splashUI.gameObject);
		}

		// 라인 서버 연결. 준비 될 동안 yield
		bool lineStarted = false;
		LineManager.StartConnect((bool success) =>	{
			// Only a true result ends the wait below.
			lineStarted = success;
		});
		while(lineStarted == false) yield return null;

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SPLASH);

		// One frame passes before the skip button is enabled.
		yield return null;
		introPop.SetCanSkip();

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.INTRO_S);
		// CompleteHide is reached after either the full cut scene or a skip.
		while(!introPop.CompleteHide)
		{
			yield return null;
		}
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.INTRO_E);

		blackFront.SetActive(false);

		yield return null;
		titleTweenGroup.Begin();
		
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_splash));

		progress.gameObject.SetActive(true);
		inputText.gameObject.SetActive(false);
		okayButton.gameObject.SetActive(false);

		MATManager.StartMatSetting();

		// Waits until all three singletons report loaded before their settings are applied below.
		while( GameObjectSingleton<LineManager>.Loaded == false ||
		      GameObjectSingleton<UIEventManager>.Loaded == false ||
		      GameObjectSingleton<SoundManager>.Loaded == false )
		{
			yield return null;
		}

		GameObjectSingleton<SoundManager>.Instance.IsMusicPlay = MUPreference.GetSoundBGM();
		GameObjectSingleton<SoundManager>.Instance.IsEffectPlay = MUPreference.GetSoundFX();

		yield return null;

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.LANG_SEL_S);
		// With no saved language, the language popup is shown and Start waits for it to close
		// before LINE is given the language.
		if(!MUPreference.HasLanguageSet())
		{
			var settingLanguagePop = MUSettingLanguagePop.ShowPop(true);
			while (!settingLanguagePop.CompleteHide)
			{
				yield return null;
			}
		}

		bool languageSet = false;
		LineManager.SetLanguage((bool success) =>
		                        {
			languageSet = success;
		});
		
		while(languageSet == false) yield return null;
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.LANG_SEL_E);
		
		MATSDK.MATBinding.SetDelegate( true );
		MATSDK.MATBinding.MeasureSession();

		// Does not wait; the outcome comes back through the LineLoginResult listener.
		LineManager.LineLogin();

		progress.SetMessage ( LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOGIN_TO_LINE) );
	}

	void OnDestroy()
	{
		UIEventManager.UnregisterListener(UIEventManager.EVENTTYPE.LineLoginResult, LineLoginResult);
	}

	public void OnClickOkay()
	{
		StartCoroutine( StartLoginProgress() );
	}

	public void DestroyDontDestory()
	{
		Destroy( gameObject );
	}

	public void OnChangeInputString( string value )
	{
		// Lowercases every edit to the typed mid.
		inputText.text = value.ToLower();
	}

	void Initialize()
	{
		LRSpriteLoadManager.PreLoad();

		serverURL.text = GameObjectSingleton<NetManager>.Instance.URL;
		cdnURL.text = LineManager.CDN_SERVER_URL;
		buildVersion.text = LRVersionManager.BuildVersion;
	}

	IEnumerator DownLoadAssetBundle ()
	{
		progress.gameObject.SetActive(true);

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.CDN_DOWNLOAD_S);
		// Waits for the whole download coroutine before checking its success flag.
		yield return StartCoroutine( GameObjectSingleton<AssetBundleManager>.Instance.processAssetbundleDownload() );
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.CDN_DOWNLOAD_E);

		// On failure, an error popup is shown, or a native dialog when MUCommonPopup returns null.
		// After it is dismissed the scene restarts, and yield break keeps LoadAssetBlock from
		// running.
		if(GameObjectSingleton<AssetBundleManager>.Instance.success == false)
		{
			bool done = false;
			UEPopup pop = MUCommonPopup.ShowPop(LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_ASSETBUNDLE_ERROR), () => { done = true; });
			if(pop == null) // 팝업을 못띄우는 상황이면	
			{
				MobileNativeMessage dialog = new MobileNativeMessage("ERROR", LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_ASSETBUNDLE_ERROR) );
				dialog.OnComplete = () => { done = true;};
			}
			while(done == false) yield return null;

			LRSceneManager.Restart();
			yield break;
		}


		yield return StartCoroutine( GameObjectSingleton<AssetBundleManager>.Instance.LoadAssetBlock(false) );
	}

	void ReadyEditorLogin()
	{
		string mid = MUPreference.GetUserMid();
		if(!string.IsNullOrEmpty(mid))
		{
			inputText.text = mid;
		}

		inputText.gameObject.SetActive(true);
		okayButton.gameObject.SetActive(true);
	}

	void RequestServerLogin( string mid )
	{
		// Typed-mid path: login, then RequestGameInfo, RequestRankingInfo and LoadLobbyScene, each
		// started from the previous response.
		progress.SetMessage ( LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOGIN_TO_SERVER) );

		LRServerAPI.Login(mid, (ResLogin resp) =>
		                  {
			RequestGameInfo();
		}, false);
	}

	void RequestServerLoginUsingLine( string accessToken, string verifyToken, string countryCode )
	{
		Debug.Log("RequestServerLoginUsingLine");
		progress.SetMessage ( LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOGIN_TO_SERVER) );
		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_VERIFY_S);

		// LINE path: same chain as RequestServerLogin, with tracking events around the token
		// check.
		LRServerAPI.LineLogin(accessToken, verifyToken, countryCode,
		                  (ResLogin resp) =>
		                  {
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_VERIFY_E);
			RequestGameInfo();
		},
		                  false);
	}

	void RequestGameInfo()
	{
		Debug.Log("RequestGameInfo");
		progress.SetMessage ( LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_GET_USER_INFO) );

		LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.GAME_LOGIN_S);
		LRServerAPI.GameInfo((ResGameInfo resp) =>
		                    {
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.GAME_LOGIN_E);
			RequestRankingInfo();
		});
	}

	void RequestRankingInfo()
	{
		Debug.Log("RequestRankingInfo");
		LRServerAPI.GetRankList(0, true, (ResGameRanking resp) =>
		                        {
			// Stores the ranking list before the lobby scene starts loading.
			GameInfoManager.ScoreRanking = resp.rankingList;
			StartCoroutine(LoadLobbyScene());
		});
	}

	
	IEnumerator LoadLobbyScene()
	{
		Debug.Log("LoadLobbyScene");
		progress.SetMessage ( LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOADING_RESOURCE) );
		
		MULobbyUI.ShownRanking = false;
		yield return LRSceneManager.LoadLevelAsync( LRSceneType.LOBBY );
		
		// Runs only after the async load completes.
		HideMainUI();
	}

	IEnumerator StartLoginProgress()
	{
		string inputMid = inputText.text;
		if(!string.IsNullOrEmpty(inputMid))
		{
			string currentMid = MUPreference.GetUserMid();
			// A mid that differs from the saved one clears all PlayerPrefs before the new mid is
			// saved.
			if(!currentMid.Equals(inputMid))
			{
				PlayerPrefs.DeleteAll();
			}

			progress.gameObject.SetActive(true);
			inputText.gameObject.SetActive(false);
			okayButton.gameObject.SetActive(false);
			
			// The returned mid is the one used for login.
			string mid = MUPreference.SetUserMid( inputMid );
			RequestServerLogin(mid);
		}
		yield break;
	}

	void LineLoginResult( UIEventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// On success (ival 0), pars[1] to pars[5] carry the mid, access token, verify token,
		// language code and country code. Otherwise pars[1] is error text, and dismissing its
		// popup restarts the scene.
		int result = pars[0].ival;
		if(result == 0)
		{
			StartCoroutine(HandleLineLoginResult( pars[1].strval, pars[2].strval, pars[3].strval, pars[4].strval, pars[5].strval ));
		}
		else
		{
			string error = pars[1].strval;
			UEPopup popup = MUCommonPopup.ShowPop( error, () => { LRSceneManager.Restart(); } );
			if(popup == null)
			{
				MobileNativeMessage dialog = new MobileNativeMessage(LRLocalize.GetText(LRLanguage.TextType.WORD_ERROR), error );
				dialog.OnComplete = () => { LRSceneManager.Restart();};
			}
		}
	}

	IEnumerator HandleLineLoginResult( string mid, string accessToken, string verifyToken, string languageCode, string countryCode )
	{
		// Assets are downloaded before Initialize preloads sprites and before the server login.
		yield return StartCoroutine( DownLoadAssetBundle() );
		Initialize ();

		RequestServerLoginUsingLine( accessToken, verifyToken, countryCode );
	}

	void HideMainUI()
	{
		// The first type in this order that CheckTutorial accepts decides the hand-off. This
		// object is then destroyed after one second and the method returns. If neither type is
		// accepted, the lobby loading screen destroys the object when it completes.
		LRTutorialType[] tutoTypes =
		{
			LRTutorialType.INGAME_TUTORIAL_INITIAL,
			LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY
		};

		foreach(LRTutorialType type in tutoTypes)
		{
			if(LRTutorialManager.CheckTutorial(type))
			{
				if(type == LRTutorialType.INGAME_TUTORIAL_INITIAL)
				{
					LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO_S);

					MATManager.CheckAndMeasureEvent( LRPreferType.MAT_REGISTRATION, MAT_EVENT.registration, 1, -1, 0, string.Empty );
					LRServerAPI.TutorialStartGame(
						0,
						new List<int>(),
						(ResGameStart resp) =>
						{
							MUInGameLoading.ShowLoading(type, LRLocalize.GetText(LRLanguage.TextType.MAIN_PROGRESS_MSG_LOADING_TUTORIAL) );
						});
				}
				else if(type == LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY)
				{
					MULobbyStartButton lobbyStart = FindObjectOfType<MULobbyStartButton>();
					
					if(lobbyStart != null)
					{
						lobbyStart.ShowArrow();
					}
				}
				else
				{
					LRServerAPI.TutorialStartGame(
						0,
						new List<int>(),
						(ResGameStart resp) =>
						{
							MUInGameLoading.ShowLoading(type, resp.gameTips);
						});

				}

				Destroy( gameObject, 1f );
				return;
			}
		}

		MULobbyLoading.ShowLoading( () => { Destroy( gameObject ); } );
	}
}
