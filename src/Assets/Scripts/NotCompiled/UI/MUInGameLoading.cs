/*
 * Moves the player from the menus into gameplay. It fades in a loading screen, fills the
 * InGameParameters statics with the run's characters, theme, boosts, events and mode, loads the
 * asset block and the game scene, and fades out once the game reports it is ready. Each static
 * ShowLoading gets an instance from the UI prefab and calls one Show variant, which stores its
 * arguments in fields and starts a 0.2-second fade-in. The fade-in's completion callback reads
 * those fields: OnCompleteShow for normal, party, stage and free-character runs, and
 * OnCompleteShowTutorial for tutorials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MUInGameLoading : MonoBehaviour 
{
	/// <summary>
	/// Fade-in length for every Show variant; Hide fades out over a shorter 0.1 seconds.
	/// </summary>
	private const float TWEEN_DURATION = 0.2f;
	[SerializeField]
	CanvasGroup background;

	[SerializeField]
	Text tipText;

	[SerializeField]
	GameObject[] tutorialLoadings;

	/// <summary>
	/// SetData indexes this array 0 to 3 for GARDEN, SPACE, WEST and FOREST, and stageLoadings uses
	/// the same order.
	/// </summary>
	[SerializeField]
	GameObject [] themeLoadings;

	[SerializeField]
	GameObject [] stageLoadings;

	[SerializeField]
	GameObject [] specialLoadings;

	/// <summary>
	/// GetThemeTitleSprite maps indexes 0 to 4 to GARDEN, SPACE, WEST, FOREST and PARTY_TIME;
	/// ShowTutorial always takes element 0.
	/// </summary>
	[SerializeField]
	GameObject[] themeTitleSprites;

	TweenLerp<float> alphaTweenValue;

	SimpleTweener alphaTweener = new SimpleTweener();

	/// <summary>
	/// The Show variants write the fields from here on, and SetData, PlayGame or
	/// OnCompleteShowTutorial read them, PlayGame only after the fade-in completes.
	/// </summary>
	LRTheme theme;
	List<LRBoostItem> boostItems;

	AsyncOperation asyncScene;

	/// <summary>
	/// When set, partyInfo takes precedence over stageInfo, and stageInfo over freeEvent, in both
	/// SetData and PlayGame.
	/// </summary>
	LRPartyBaseInfo partyInfo;

	LRStageBaseInfo stageInfo;
    LRFreeExperienceEvent freeEvent;

    List<LRCharacter> characters;
    string tip;

	float rps;

	LRTutorialType tutorialType;

	public static void ShowLoading(LRTheme theme, List<LRCharacter> characters, string tip, List<LRBoostItem> boostItems, LRPartyBaseInfo partyInfo = null)
	{
		LRUIManager.GetInstantiateComponent<MUInGameLoading>(UIComponents.MENU_LOADING_INGAME).Show(theme, characters, tip, boostItems, partyInfo);
	}

	public static void ShowLoading(float rps, LRTheme theme, List<LRCharacter> characters, string tip, List<LRBoostItem> boostItems, LRStageBaseInfo stageInfo)
	{
		LRUIManager.GetInstantiateComponent<MUInGameLoading>(UIComponents.MENU_LOADING_INGAME).Show(rps, theme, characters, tip, boostItems, stageInfo);
	}

	public static void ShowLoading(LRTutorialType tutorialType, string tip)
	{
		LRUIManager.GetInstantiateComponent<MUInGameLoading>(UIComponents.MENU_LOADING_INGAME).ShowTutorial(tutorialType, tip);
    }

    public static void ShowLoading(LRFreeExperienceEvent freeEvent, string tip)
    {
        LRUIManager.GetInstantiateComponent<MUInGameLoading>(UIComponents.MENU_LOADING_INGAME).ShowFreeGame(freeEvent, tip);
    }

    /// <summary>
    /// Kept across scene loads so the screen can cover the switch and fade out in the new scene.
    /// </summary>
    void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

    /// <summary>
    /// The alpha is read after the tween advances, so the frame that completes the tween writes its
    /// final value.
    /// </summary>
    void Update () 
	{
		if(!alphaTweener.Completed)
		{
			alphaTweener.Update(Time.deltaTime);
			background.alpha = alphaTweenValue.Value;
		}
	}

    public void ShowFreeGame(LRFreeExperienceEvent freeEvent , string tip)
    {

        this.freeEvent = freeEvent;

        // Free-character runs always use the GARDEN theme, no boosts, and exactly one character,
        // the one whose id is freeEvent.itemId.
        theme = GameInfoManager.GetTheme(LRThemeNo.GARDEN);

        characters = new List<LRCharacter>();
        characters.Add(GameInfoManager.GetCharacter(this.freeEvent.itemId));

        this.tipText.text = tip;
        boostItems = null;

        alphaTweener.Reset(TWEEN_DURATION, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
        alphaTweenValue = alphaTweener.CreateTween(0f, 1f);

        SetData();
    }

    public void ShowTutorial(LRTutorialType tutorialType, string tip)
    {
        // OnCompleteShowTutorial overwrites this theme with GARDEN before it is used.
        theme = GameInfoManager.GetCurrentTheme();

        alphaTweener.Reset(TWEEN_DURATION, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShowTutorial, null);
        alphaTweenValue = alphaTweener.CreateTween(0f, 1f);

        // Tutorial art is enabled here directly instead of through SetData: always the first title
        // sprite and the first tutorial loading.
        this.themeTitleSprites[0].SetActive(true);
        this.tipText.text = tip;
        this.tutorialType = tutorialType;

        this.tutorialLoadings[0].SetActive(true);

    }

	public void Show(LRTheme theme, List<LRCharacter> characters, string tip, List<LRBoostItem> boostItems, LRPartyBaseInfo partyInfo = null)
	{
		this.theme = theme;
		this.tipText.text = tip;
		this.characters = characters;
		this.boostItems = boostItems;
		this.partyInfo = partyInfo;

		// SetData runs right after the fade starts, so the chosen art is visible while the screen
		// fades in.
		alphaTweener.Reset(TWEEN_DURATION, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);

		SetData();
    }

	public void Show(float rps, LRTheme theme, List<LRCharacter> characters, string tip, List<LRBoostItem> boostItems, LRStageBaseInfo stageInfo)
	{
		this.rps = rps;
		this.theme = theme;
		this.tipText.text = tip;
		this.characters = characters;
		this.boostItems = boostItems;
		this.stageInfo = stageInfo;
		
		alphaTweener.Reset(TWEEN_DURATION, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
		
		SetData();
	}

    /// <summary>
    /// LoadScene calls this once the game is ready; after 0.1 s OnCompleteHide destroys the object
    /// and unloads assets.
    /// </summary>
    public void Hide()
    {
		alphaTweener.Reset(0.1f, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteHide, null);
		alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
    }

	public void DestroyDontDestory()
	{
		Destroy(gameObject);
	}

	void SetData()
	{
		// GetThemeTitleSprite returns null for themes outside its five cases, so theme.themeNo
		// must be one of them.
		GetThemeTitleSprite(theme.themeNo).SetActive(true);

		// Marks the run as non-tutorial; only ShowTutorial sets a real tutorial type.
		tutorialType = LRTutorialType.NONE;

		if (partyInfo != null)
		{
            specialLoadings[0].SetActive(true);
        }
		else if (stageInfo != null)
		{
			// Only the four named themes have stage art; any other value, PARTY_TIME included,
			// enables nothing.
			switch ((LRThemeNo)theme.themeNo)
			{
			case LRThemeNo.GARDEN : stageLoadings[0].SetActive(true); break;
			case LRThemeNo.SPACE : stageLoadings[1].SetActive(true); break;
			case LRThemeNo.WEST : stageLoadings[2].SetActive(true); break;
			case LRThemeNo.FOREST : stageLoadings[3].SetActive(true); break;
			}
        }
		else
		{
			switch ((LRThemeNo)theme.themeNo)
			{
				case LRThemeNo.GARDEN : themeLoadings[0].SetActive(true); break;
				case LRThemeNo.SPACE : themeLoadings[1].SetActive(true); break;
				case LRThemeNo.WEST : themeLoadings[2].SetActive(true); break;
				case LRThemeNo.FOREST : themeLoadings[3].SetActive(true); break;
			}
        }
    }

	void OnCompleteShow(object[] onCompleteParms)
	{
		// Raycasts are blocked only once the screen is fully shown, and input behind it stays
		// blocked until the object is destroyed.
		background.blocksRaycasts = true;
		PlayGame();
	}

	void PlayGame()
	{
		// Each account effect with one of these three item ids sets the matching bonus to its
		// descValue; a later duplicate overwrites an earlier one, and a bonus with no matching
		// effect keeps its previous value.
		foreach(LRUserEffect effect in GameInfoManager.GetAccount().userEffects)
		{
			if (effect.itemId == 300000) InGameParameters.ScoreBonus = effect.descValue;
			if (effect.itemId == 300001) InGameParameters.CherryBonus = effect.descValue;
			if (effect.itemId == 300002) InGameParameters.HpBonus = effect.descValue;
		}

		// Clears game events before the checks below may set new ones for this run.
		InGameParameters.ClearGameEvent();

		InGameParameters.SetPlayInfo(characters, boostItems, (int)GameInfoManager.GetAccount().reviveTicket);
		InGameParameters.SetThemeInfo((LRThemeNo)theme.themeNo, theme.ratePerSecond, theme.bestScore, theme.missions);
		InGameParameters.SetTutorial(false, false);
		InGameParameters.TutorialNumber = 0;
		

		LRGameEvent reviveSaleGameEvent = GameInfoManager.GetGameEvent(GameEventCategory.REVIVE_SALE);
		// The revive sale applies only if the event exists and OnTime accepts its start and end.
		if(reviveSaleGameEvent != null && GameInfoManager.OnTime(reviveSaleGameEvent.pStart, reviveSaleGameEvent.pEnd))
		{
			InGameParameters.SetReviveEvent(GameEventCategory.REVIVE_SALE);
		}

		// Looked up by GameInfoManager.ThemeNo, not by this run's theme field.
		LRCompetitionEvent compEvent = GameInfoManager.GetCompetitionEvent(GameInfoManager.ThemeNo);
		if(compEvent != null)
		{
			InGameParameters.SetCompetitionEvent(compEvent);
		}

		if (partyInfo != null)
		{
			// Party runs take the revive popup flag from the revive tutorial check, pass the
			// party-time tutorial check to SetMode, and add the coin event only while it is on.
			bool showRevivePopup = LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE);
            InGameParameters.SetCondition(true, showRevivePopup, true, false);
			InGameParameters.SetMode(LRInGameMode.INGAME_MODE_PARTYTIME, partyInfo, LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_PARTYTIME));

			if(GameInfoManager.IsGameEventOn(GameEventCategory.PARTY_GAME_COIN))
			{
				InGameParameters.SetGameEvent(GameEventCategory.PARTY_GAME_COIN);
			}
		}
		else if (stageInfo != null)
		{
			bool showRevivePopup = LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE);
            InGameParameters.SetCondition(true, showRevivePopup, true, false);
            // Stage runs also pass rps and the stage tutorial check to SetMode.
            InGameParameters.SetMode(rps, LRInGameMode.INGAME_MODE_STAGEMISSION, stageInfo, LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_STAGE));
        }
		else
		{
            // Free-character runs skip the coin events; a normal run gets both COIN_30 and COIN_50
            // if both are in their time windows for this theme.
            if (this.freeEvent != null)
            {
                InGameParameters.SetMode(LRInGameMode.INGAME_MODE_FREECHARACTER);
                InGameParameters.SetFreeEventId(this.freeEvent.eventId);
            }
            else
            {
                InGameParameters.SetMode(LRInGameMode.INGAME_MODE_NORMAL);

                LRGameEvent coinEvent30 = GameInfoManager.GetGameEvent(GameEventCategory.COIN_30, theme.themeNo);
                if (coinEvent30 != null && GameInfoManager.OnTime(coinEvent30.pStart, coinEvent30.pEnd))
                {
                    InGameParameters.SetGameEvent(GameEventCategory.COIN_30);
                }

                LRGameEvent coinEvent50 = GameInfoManager.GetGameEvent(GameEventCategory.COIN_50, theme.themeNo);
                if (coinEvent50 != null && GameInfoManager.OnTime(coinEvent50.pStart, coinEvent50.pEnd))
                {
                    InGameParameters.SetGameEvent(GameEventCategory.COIN_50);
                }
            }
			

			// Free-character and normal runs are the only ones that get best-score info and the
			// four condition flags below.
			InGameParameters.SetBestScoreInfo(GameInfoManager.GetAccount().bestScore, (LRThemeNo)GameInfoManager.GetAccount().bestTheme);

            bool unlockEpiodeMission = LRTutorialManager.IsDoneTutorial(LRTutorialType.MENU_LOBBY_UNLOCK_EP_MISSION);
            bool showRevivePopup = LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_REVIVE);
            bool showRecordStartEffect = LRTutorialManager.IsDoneTutorial(LRTutorialType.INGAME_TUTORIAL_RECORD);
            bool showRecordEffectTutorial = LRTutorialManager.CheckTutorial(LRTutorialType.INGAME_TUTORIAL_RECORD);
			InGameParameters.SetCondition(
                unlockEpiodeMission, 
                showRevivePopup, 
                showRecordStartEffect, 
                showRecordEffectTutorial
            ); 
        }

		GameObjectSingleton<SoundManager>.Instance.StopBGM();
		GameObjectSingleton<SoundManager>.Instance.StopAll();

		// false selects the INGAME scene; only OnCompleteShowTutorial passes true.
		StartCoroutine(LoadAssetAndScene(false));
	}


	/// <summary>
	/// The asset block must finish loading before the scene load begins.
	/// </summary>
	IEnumerator LoadAssetAndScene(bool tutorialFlag)
	{
		yield return StartCoroutine(GameObjectSingleton<AssetBundleManager>.Instance.LoadAssetBlock(true));

		if(tutorialFlag)
		{
			yield return StartCoroutine(LoadScene(LRSceneType.TUTORIAL));			
		}
		else
		{
			yield return StartCoroutine(LoadScene(LRSceneType.INGAME));
		}
	}

	void OnCompleteShowTutorial(object[] onCompleteParms)
	{
		background.blocksRaycasts = true;

		// Tutorials always run with the current runner as the only character, no boosts and the
		// GARDEN theme. The second SetTutorial flag is true only for the item-sally tutorial.
		List<LRCharacter> characters = new List<LRCharacter>();
		characters.Add(GameInfoManager.GetCharacter(GameInfoManager.Runner));
		theme = GameInfoManager.GetTheme(LRThemeNo.GARDEN);

		InGameParameters.SetPlayInfo(characters, null, (int)GameInfoManager.GetAccount().reviveTicket);
		InGameParameters.SetThemeInfo((LRThemeNo)theme.themeNo, theme.ratePerSecond, theme.bestScore, theme.missions);
		InGameParameters.SetTutorial(true, tutorialType == LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY);
		InGameParameters.TutorialNumber = (int)tutorialType;


		GameObjectSingleton<SoundManager>.Instance.StopBGM();
		GameObjectSingleton<SoundManager>.Instance.StopAll();

		if(tutorialType == LRTutorialType.INGAME_TUTORIAL_INITIAL)
		{
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO1_01_PLAY_S);
		}
		else if(tutorialType == LRTutorialType.INGAME_TUTORIAL_ITEM_SALLY)
		{
			LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.TUTO6_02_PLAY_S);
		}


		StartCoroutine(LoadAssetAndScene(true));
	}

	void OnCompleteHide(object[] onCompleteParms)
	{
		// Destroy is deferred, so UnloadAssets still runs in this frame.
		Destroy(gameObject);
		LRSceneManager.UnloadAssets();
	}

	/// <summary>
	/// Clears the sprite cache and raises the background loading priority. It then requests each
	/// ranked user's profile image, one per frame, and loads the scene. Finally it polls
	/// InGameManager.ReadyProgress every frame until it reaches 1 before it fades out; until then
	/// the screen stays up.
	/// </summary>
	IEnumerator LoadScene(LRSceneType type)
	{
		LRSpriteLoadManager.ClearCache();

		Application.backgroundLoadingPriority = ThreadPriority.High;

		if (InGameParameters.RankUsers != null)
		{
			foreach (LRGameRanking item in InGameParameters.RankUsers)
			{
				GameObjectSingleton<LRProfileCache>.Instance.LoadCache(item.imageUrl);
				yield return null;
			}
		}

		yield return LRSceneManager.LoadLevelAsync(type);

		while (InGameManager.ReadyProgress < 1.0f)
		{
			yield return null;
		}

		Application.backgroundLoadingPriority = ThreadPriority.Normal;
		Hide();

		yield break;
	}

	GameObject GetThemeTitleSprite(int themeNo)
	{
		LRThemeNo no = (LRThemeNo)themeNo;
		switch(no)
		{
		case LRThemeNo.GARDEN: return themeTitleSprites[0];
		case LRThemeNo.SPACE: return themeTitleSprites[1];
		case LRThemeNo.WEST: return themeTitleSprites[2];
		case LRThemeNo.FOREST: return themeTitleSprites[3];
		case LRThemeNo.PARTY_TIME: return themeTitleSprites[4];
		default: return null;
		}
	}
}
