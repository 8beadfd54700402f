/*
 * Covers a scene change with cloud animations. Show plays the closing clip; when Update sees it
 * has stopped, the async scene load starts, and the end of the load calls Hide, which plays the
 * opening clip. When that clip stops, the object is destroyed and assets are unloaded.
 * currentClipName is the only state that links the two phases, and null means no clip is awaited.
 */
using UnityEngine;
using System.Collections;

public class MUMenuLoading : MonoBehaviour 
{
	public delegate void OnCompleteShowDelegate();

    public CanvasGroup background;

    public Animation cloudAnimation;

    string currentClipName;

    private const string CLIPNAME_CLOUD_OPEN = "Loading_Cloud_Open";
    private const string CLIPNAME_CLOUD_CLOSE = "Loading_Cloud_Close";

    LRSceneType sceneType;

    public static void ShowLoading(LRSceneType sceneType)
	{
		LRUIManager.GetInstantiateComponent<MUMenuLoading>(UIComponents.MENU_LOADING_MENU).Show(sceneType);
    }
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Polled every frame; clearing the name after the callback runs means each clip's end is
        // handled once.
        if (this.currentClipName != null && !this.cloudAnimation.IsPlaying(currentClipName))
        {
            if (this.currentClipName.Equals(CLIPNAME_CLOUD_OPEN))
            {
                OnCompleteHide();
            }
            else if (this.currentClipName.Equals(CLIPNAME_CLOUD_CLOSE))
            {
                OnCompleteShow();
            }

            this.currentClipName = null;
        }
    }
	
	public void Show(LRSceneType sceneType)
	{
        this.sceneType = sceneType;

        this.currentClipName = CLIPNAME_CLOUD_CLOSE;
        this.cloudAnimation.Play(this.currentClipName);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_cloud_close));
    }

    public void Hide()
    {
        this.currentClipName = CLIPNAME_CLOUD_OPEN;
        this.cloudAnimation.Play(this.currentClipName);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_cloud_open));

        // The event fires as the opening clip starts, before the clouds have finished opening.
        UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.OnCompleteHideLoading);
    }
	
	public void DestroyDontDestory()
	{
		Destroy(gameObject);
	}
	
	void OnCompleteShow()
	{
		StartCoroutine(LoadLevel());
	}
	
	void OnCompleteHide()
	{
		StopAllCoroutines();
		Destroy(gameObject);
		LRSceneManager.UnloadAssets();
	}
	
	IEnumerator LoadLevel()
	{
		// Hide runs only after the scene load finishes.
		yield return LRSceneManager.LoadLevelAsync(sceneType);

        Hide();

		yield break;
		
	}
}
