/*
 * Shows a full-screen loading overlay by fading a CanvasGroup from 0 to 1 over 0.1 seconds, and on
 * Hide fades it back out and destroys it. The static helpers find the live instance with
 * FindObjectOfType, and only ShowProgress creates one from the UI prefab when none exists. A Hide
 * that arrives during the fade-in is stored in shouldHide, and OnCompleteShow starts the fade-out
 * once the overlay is fully shown.
 */
using UnityEngine;

public class MUCommonLoading : MonoBehaviour 
{
	public static MUCommonLoading instance;

	public CanvasGroup canvasGroup;

	private TweenLerp<float> alphaTweenValue;

	private SimpleTweener		alphaTweener	= new SimpleTweener();

	private bool shouldHide;

	private float tweenDuration = 0.1f;

	public static void ShowProgress()
	{
		MUCommonLoading loader = FindObjectOfType<MUCommonLoading>();
		if(loader == null)
		{
			loader = LRUIManager.GetInstantiateComponent<MUCommonLoading>(UIComponents.MENU_LOADING_COMMON);
		}

		loader.Show();
	}

	public static void HideProgress()
	{
		MUCommonLoading loader = FindObjectOfType<MUCommonLoading>();
		if(loader != null)
		{
			loader.Hide();
		}
	}

	public static bool IsShowing()
	{
		MUCommonLoading loader = FindObjectOfType<MUCommonLoading>();
		return loader != null;
	}

	void Start () 
	{

	}


	void Update () 
	{

		if(!this.alphaTweener.Completed)
		{
			alphaTweener.Update(Time.deltaTime);
			
			canvasGroup.alpha = alphaTweenValue.Value;
		}
	}

	public void Show()
	{
		// Activated first, because Update drives the tween and does not run on an inactive object.
		this.gameObject.SetActive(true);
		
		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteShow, null);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
	}
	public void Hide()
	{
		if(alphaTweener.Completed)
		{
			alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteHide, null);
			alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
		}
		else			
		{
			shouldHide = true;
		}
	}
	private void OnCompleteShow(object[] onCompleteParms)
	{
		if(shouldHide)
		{
			alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), OnCompleteHide, null);
			alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
		}
	}
	private void OnCompleteHide(object[] onCompleteParms)
	{
		// Deactivating now, before the deferred Destroy, hides the overlay this frame and stops
		// FindObjectOfType, and so IsShowing, from finding it.
		this.gameObject.SetActive(false);
		Destroy(this.gameObject);
	}
}
