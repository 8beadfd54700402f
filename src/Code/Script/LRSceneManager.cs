/*
 * Keeps app-wide scene control in one persistent singleton. The back key (Escape on Android, Q
 * elsewhere) opens popups or changes scenes. Losing focus pauses a running game. Regaining focus
 * checks whether the login token still verifies and how long the app was away. Scene loads and
 * restarts flush analytics first. Restart tears down shared state, singletons and persistent
 * objects, clears asset bundles, and then loads scene 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LRSceneManager : GameObjectSingleton<LRSceneManager> {
	const float PAUSE_TIME_SCALE = 0.0000000001f;
	/// <summary>
	/// Both limits are 30 × 60 = 1800 seconds, compared against Time.realtimeSinceStartup.
	/// </summary>
	const float FOCUS_OFF_LIMIT = 30f * 60f;
	const float FOCUS_OFF_LIMIT_INGMAE = 30f * 60f;

	/// <summary>
	/// Zero means focus has never been lost, and CheckValidate returns early in that state.
	/// </summary>
	float lastPauseTime = 0;

	// Use this for initialization
	void Start ()
	{
		lastPauseTime = 0;
	}

	// Update is called once per frame
	void Update () 
	{
		if( Application.platform == RuntimePlatform.Android )
		{
			if (Input.GetKeyDown(KeyCode.Escape)) {
				OnBackPressed();
			}
		}
		else
		{
			if (Input.GetKeyDown(KeyCode.Q)) {
				OnBackPressed();
			}
		}
	}

	// input block
	void OnApplicationFocus(bool focusStatus) 
	{
		if (focusStatus) {
			StartCoroutine( CheckValidate() );
		} else {
			// Real time is used because Time.realtimeSinceStartup keeps counting regardless of
			// Time.timeScale, so the game pause below does not distort the measured absence.
			lastPauseTime = Time.realtimeSinceStartup;

			if (Application.loadedLevel == (int)LRSceneType.INGAME || Application.loadedLevel == (int)LRSceneType.RACE) {
				if (InGameManager.IsGamePlaying) {
					InGameManager.GamePause(true);
				}
			}
		}
	}

	public static AsyncOperation LoadLevelAsync(LRSceneType type)
	{
		LRGrowthyManager.FlushAllEvents ();
		return Application.LoadLevelAsync ((int)type);
	}

	public static void Restart() {
		LRGrowthyManager.FlushAllEvents ();

		// Time scale is reset to 1 so the reloaded scenes do not start paused or slowed.
		Time.timeScale = 1.0f;
		LRSceneManager._inst.StartCoroutine (LRSceneManager._inst.RestartCoroutine ());
	}

	public static void UnloadAssets() {
		LRSceneManager._inst.StartCoroutine (LRSceneManager._inst.UnloadCoroutine ());
	}

	IEnumerator CheckValidate()
	{
		if (Application.isEditor) {
			yield break;
		}

		if (lastPauseTime == 0)
			yield break; 

		// Skipped when there is no verify token or the EXIT scene is loaded. If verification
		// fails, finish never becomes true, so the loop yields every frame. In that case the
		// timeout check below is reached only after a successful verification.
		if( !string.IsNullOrEmpty( LineManager.VerifyToken ) && Application.loadedLevel != (int)LRSceneType.EXIT )
		{
			bool finish = false;

			LRServerAPI.LineVerify( LineManager.AccessToken, LineManager.VerifyToken, LineManager.CountryCode, delegate(ResBase resp){
				LineManager.PostVerify((result)=>{
					if( result )
					{
						finish = true;
					}
					else
					{
						MUCommonPopup.ShowPop (LRLocalize.GetText(LRLanguage.TextType.ERROR_VERIFY_FAIL), ()=>{
							LRSceneManager.Restart();
						});
					}
				});
			});

			while (!finish) 
			{
				yield return null;
			}
		}

		// Example: focus lost at 100 s and regained at 2000 s gives 1900 s. That is over the 1800
		// s limit, so the restart popup is shown.
		float pastTime = Time.realtimeSinceStartup - lastPauseTime;

		float limit = 0;
		if (Application.loadedLevel == (int)LRSceneType.INGAME || Application.loadedLevel == (int)LRSceneType.RACE) {
			limit = FOCUS_OFF_LIMIT_INGMAE;
		} else {
			limit = FOCUS_OFF_LIMIT;
		}

		if( pastTime > limit ) {
			string msg = LRLocalize.GetText(LRLanguage.TextType.ERROR_LONGTIME_NO_ACTION);

			UEPopup pop = MUCommonPopup.ShowPop ( msg, ()=>{
				LRSceneManager.Restart();
			});

			// When the game popup cannot be shown, a native dialog carries the same message and
			// also restarts when it completes.
			if (pop == null) {
				MobileNativeMessage dialog = new MobileNativeMessage("ERROR", msg);
				dialog.OnComplete  = delegate() {
					LRSceneManager.Restart();
				};
			}
		}
	}

	/// <summary>
	/// Waits for the end of the current frame and does nothing else.
	/// </summary>
	IEnumerator UnloadCoroutine() {
		yield return new WaitForEndOfFrame();
		yield break;
	}

	/// <summary>
	/// Static managers are reset first. Each optional singleton or persistent object is then
	/// handled in its own try block, so one failure is logged and the rest still run. Asset bundles
	/// are cleared last, just before scene 0 loads.
	/// </summary>
	IEnumerator RestartCoroutine() {
		UEPopup.HideAllForReset();
		LRGrowthyManager.StopGrowthy ();
		GameInfoManager.Reset ();
		LRSpriteLoadManager.ClearCache ();
		DBConnection.Reset ();
		MUTutorialPopBase.Reset ();
		MULobbyUI.Reset ();
		MUThemeUI.Reset ();
		MUCommonReadyPop.Reset ();
		LineManager.Reset ();

		try {
			if (GameObjectSingleton<InGameManager>.Instance != null) {
				InGameManager.Reset ();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if( GameObjectSingleton<GlobalAudioListener>.Instance != null )
			{
				GlobalAudioListener.ResetParent();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if( GameObjectSingleton<SoundManager>.Instance != null )
			{
				GameObjectSingleton<SoundManager>.Instance.StopAll();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }


		try {
			if (FindObjectOfType<DontDestroyOnLoad>() != null) {
				FindObjectOfType<DontDestroyOnLoad>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if (FindObjectOfType<MUMenuLoading>() != null) {
				FindObjectOfType<MUMenuLoading>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if (FindObjectOfType<MUIngameToLobbyLoading>() != null) {
				FindObjectOfType<MUIngameToLobbyLoading>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }
			
		try {
			if (FindObjectOfType<MUInGameLoading>() != null) {
				FindObjectOfType<MUInGameLoading>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if (FindObjectOfType<MULobbyLoading>() != null) {
				FindObjectOfType<MULobbyLoading>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		try {
			if (FindObjectOfType<MUMainUI>() != null) {
				FindObjectOfType<MUMainUI>().DestroyDontDestory();
			}
		} catch (System.Exception e) { CommonDebugLog.Log (e.StackTrace); }

		// unload
		AssetBundleManager assetBundleManager = GameObjectSingleton<AssetBundleManager>.Instance;
		assetBundleManager.ClearAll ();

		yield return Application.LoadLevelAsync(0) ;
		yield break;
	}

    private void OnBackPressed()
	{
		// Any open popup blocks the back key, so repeated presses cannot stack popups.
		UEPopup oldPop = FindObjectOfType<UEPopup> ();
		if (oldPop != null) {
			return;
		}

		// On MAIN the back key asks whether to quit and loads EXIT on confirm. The menu scenes go
		// back to the lobby. In game the key only pauses a running game.
		if (Application.loadedLevel == (int)LRSceneType.MAIN) {
			string msg = LRLocalize.GetText (LRLanguage.TextType.MSG_QUIT_GAME);
			MUCommonPopup.ShowPop (msg, () => {
				LRSceneManager.LoadLevelAsync (LRSceneType.EXIT);
			}, () => {});
		} else if (Application.loadedLevel == (int)LRSceneType.LOBBY || Application.loadedLevel == (int)LRSceneType.ACHIEVEMENT || Application.loadedLevel == (int)LRSceneType.GALLERY || Application.loadedLevel == (int)LRSceneType.MYPAGE) {
			MUMenuLoading.ShowLoading (LRSceneType.LOBBY);
		} else if (Application.loadedLevel == (int)LRSceneType.INGAME || Application.loadedLevel == (int)LRSceneType.RACE) {
			if (InGameManager.IsGamePlaying) {
				InGameManager.GamePause (true);
			}
		}
    }
}
