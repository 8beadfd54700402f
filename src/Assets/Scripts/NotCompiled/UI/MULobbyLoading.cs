/*
 * Fades a lobby loading screen in over 0.4 s and runs the caller's delegate once the screen is
 * opaque. It then waits another 0.4 s, fades out over 0.4 s and destroys itself, about 1.2 s in
 * all. The object survives scene loads, so the delegate can switch scenes beneath it.
 */
using UnityEngine;

public class MULobbyLoading : MonoBehaviour 
{
	public delegate void OnCompleteShowDelegate();

	public CanvasGroup background;
	
	TweenLerp<float> alphaTweenValue;
	
	SimpleTweener alphaTweener = new SimpleTweener();
	
	OnCompleteShowDelegate onCompleteShowDelegate;

    float tweenDuration = 0.4f;

	public static void ShowLoading(OnCompleteShowDelegate onCompleteShowDelegate)
	{
		LRUIManager.GetInstantiateComponent<MULobbyLoading>(UIComponents.MENU_LOADING_LOBBY).Show(onCompleteShowDelegate);
	}
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Start () 
	{
	}

	
	// Update is called once per frame
	void Update () 
	{
		if(!alphaTweener.Completed)
		{
			alphaTweener.Update(Time.deltaTime);
			background.alpha = alphaTweenValue.Value;
		}
	}
	
	public void Show(OnCompleteShowDelegate onCompleteShowDelegate)
	{
		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
		this.onCompleteShowDelegate = onCompleteShowDelegate;
	}
	
	public void Hide()
	{
		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteHide, null);
		alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
	}
	
	public void DestroyDontDestory()
	{
		Destroy(gameObject);
	}
	
	void OnCompleteShow(object[] onCompleteParms)
	{
		if (onCompleteShowDelegate != null)
		{
			onCompleteShowDelegate();
		}
		// Invoke finds Hide by its name, so renaming Hide breaks this call without a compile
		// error.
		Invoke("Hide", tweenDuration);
	}
	
	void OnCompleteHide(object[] onCompleteParms)
	{
		Destroy(gameObject);
		LRSceneManager.UnloadAssets();
		// The hide event is raised only after the fade-out ends.
		UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.OnCompleteHideLoading);
	}
}
