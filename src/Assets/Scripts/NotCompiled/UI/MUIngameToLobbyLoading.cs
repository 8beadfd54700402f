/*
 * A full-screen loading overlay carries the game into another scene. ShowLoading instantiates it,
 * and Show fades its background in over 0.4 seconds while it shows a random grade-3 character with
 * that character's skill. When the fade-in ends, a coroutine clears the sprite cache, loads asset
 * bundles, waits for the rank list and loads the target scene asynchronously. Hide then fades the
 * overlay out, and on completion it destroys itself, unloads assets and raises
 * OnCompleteHideLoading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MUIngameToLobbyLoading : MonoBehaviour 
{
	public delegate void OnCompleteShowDelegate();

	[SerializeField]
	CanvasGroup background;
	
	[SerializeField] Image chaThumb;
	[SerializeField] Text chaNameText;
	[SerializeField] Image chaSkillThumb;
	[SerializeField] Text chaSkillNameText;
	[SerializeField] Text chaSkillDescText;

	TweenLerp<float> alphaTweenValue;
	
	SimpleTweener alphaTweener = new SimpleTweener();
	
	LRSceneType scene;

    float tweenDuration = 0.4f;

	public static void ShowLoading(LRSceneType scene)
	{
		LRUIManager.GetInstantiateComponent<MUIngameToLobbyLoading>(UIComponents.MENU_LOADING_INGAME_TO_LOBBY).Show(scene);
	}
	
	void Awake()
	{
		// Keeps the overlay and its running coroutine alive through the scene load it triggers.
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () 
	{
		if(!alphaTweener.Completed)
		{
			alphaTweener.Update(Time.deltaTime);
			// Alpha changes only while a tween runs. Once the tween completes, the last value
			// stays.
			background.alpha = alphaTweenValue.Value;
		}
	}
	
	public void Show(LRSceneType scene)
	{
		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
		this.scene = scene;

        SetRandomCharacter();
    }

	public void Hide()
	{
		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteHide, null);
		// Starts from 1 regardless of the current alpha, so calling Hide mid-fade-in jumps to
		// opaque.
		alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
	}
	
	public void DestroyDontDestory()
	{
		Destroy(gameObject);
	}

	void OnCompleteShow(object[] onCompleteParms)
	{
    	StartCoroutine(LoadScene(scene));
	}
	
	void OnCompleteHide(object[] onCompleteParms)
	{
		Destroy(gameObject);
		LRSceneManager.UnloadAssets();

		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.OnCompleteHideLoading);
	}
	
	IEnumerator LoadScene(LRSceneType scene)
	{
		if (scene == LRSceneType.LOBBY)
		{
			MULobbyUI.EpisodeMissionAutoPoped = false;
		}

		LRSpriteLoadManager.ClearCache();

		Application.backgroundLoadingPriority = ThreadPriority.High;
		
		yield return StartCoroutine(GameObjectSingleton<AssetBundleManager>.Instance.LoadAssetBlock(false));

		bool done = false;
		LRServerAPI.GetRankList(0, true,
		resp =>
		{
			if (resp != null)
			{
				CommonDebugLog.Log("resp.rankingList "+ resp.rankingList);
				GameInfoManager.ScoreRanking = resp.rankingList;
			}
			// Set whether or not resp is null, so a failed request still lets loading continue.
			done = true;
		});

		while (!done)
		{
			yield return null;
		}

		yield return LRSceneManager.LoadLevelAsync(scene);		
		
        // Runs only after the level finishes loading, so the fade-out reveals the new scene.
        Hide();

        Application.backgroundLoadingPriority = ThreadPriority.Normal;
		
		yield break;
	}

	void SetRandomCharacter()
	{
		List<LRCharacter> setChas = new List<LRCharacter>();
		foreach(LRCharacter awakedCha in GameInfoManager.GetAccount().characters)
		{
			if(awakedCha.grade == 3)
			{
				setChas.Add(awakedCha);
			}
		}

		if(setChas.Count == 0)
		{
			// With no grade-3 characters, the panel keeps its prefab's sprites and texts.
			return;
		}

		// The integer Range excludes its max: with Count 3 it picks index 0, 1 or 2.
		LRCharacter selectedCha = setChas[Random.Range(0, setChas.Count)];

		chaThumb.overrideSprite = MUCharacterSpriteManager.GetSprite(selectedCha.itemId);
		chaThumb.SetNativeSize();
		chaNameText.text = selectedCha.name;

		chaSkillThumb.overrideSprite = MUCharacterSkillSpriteManager.GetSprite(selectedCha.itemId, false);
		chaSkillThumb.SetNativeSize();
		chaSkillNameText.text = selectedCha.skill.name;
		chaSkillDescText.text = selectedCha.skill.skillDesc1 + selectedCha.skill.skillDesc2;
	}
}
