/*
 * Shows one shared toast popup with localized text: it scales open vertically, waits, then scales
 * closed and deactivates itself. ShowPop finds or instantiates the single instance through
 * SetInit, then Show starts the opening tween, whose completion schedules Hide after the given
 * duration.
 */
using UnityEngine;
using UnityEngine.UI;

public class IUToastPop : UEPopup {

	private const float DEFAULT_DURATION = 1.5f;

	/// <summary>
	/// X and Z stay at 1 while Y drops to 0, so the body collapses vertically.
	/// </summary>
	private readonly Vector3 hideScale = new Vector3(1f, 0f, 1f);
	private readonly Vector3 showScale = Vector3.one;

	[SerializeField] private RectTransform 	body;
	[SerializeField] private STweenScale 	tweenScale;

	[SerializeField] private Text 			messageText;


	private static IUToastPop instance = null;

	public static void SetInit()
	{
		if (instance != null) {
			return;
		}

		instance = GameObject.FindObjectOfType<IUToastPop>();
		if (instance == null) {
			instance = LRUIManager.GetInstantiateComponent<IUToastPop>(UIComponents.INGAME_COMMON_TOAST_POP);
		}

		// Starts inactive until Show activates it.
		instance.gameObject.SetActive(false);
	}

	public static void ShowPop(LRLanguage.TextType message, float duration = DEFAULT_DURATION)
	{
		SetInit();
		instance.Show(message, duration);
	}


	private bool isHiding = false;

	public void Show(LRLanguage.TextType message, float duration) 
	{
		// Drops any pending Hide from an earlier toast so the new message gets its full duration.
		CancelInvoke("Hide");
		SetData(message);

		gameObject.SetActive(true);

		body.localScale = hideScale;
		tweenScale.OnComplete = delegate(object[] onCompleteParms)
		{
			Invoke("Hide", duration);
		};
		tweenScale.Begin(hideScale, showScale, SimpleTweener.EasingType.LinearEasing);
	}

	public void Hide() 
	{
		isHiding = true;
		// The callback below reads element 0 of these parameters as the GameObject to deactivate.
		tweenScale.OnCompleteParams = new Object[] { gameObject };
		tweenScale.OnComplete = delegate(object[] onCompleteParms) 
		{
			GameObject go = (GameObject)onCompleteParms[0];
			go.SetActive(false);
		};
		tweenScale.Begin(showScale, hideScale, SimpleTweener.EasingType.LinearEasing);
	}

	public void OnClickHide()
	{
		if (!isHiding) {
			CancelInvoke("Hide");
			Hide();
		}
	}

	private void SetData(LRLanguage.TextType message) {
		messageText.text = LRLocalize.GetText(message);
	}
}
