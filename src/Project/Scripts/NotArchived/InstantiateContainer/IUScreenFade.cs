/*
 * Fades a full-screen CanvasGroup in response to FadeRequest events and announces FadeFinished
 * when a tweened fade ends. The listener is registered once the EventManager singleton has loaded,
 * and removed on destroy. Each request carries a direction, a duration and a hasty flag. Hasty
 * requests set alpha at once without starting a tween, so no FadeFinished follows them, while
 * other requests tween linearly on unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// iu screen fade.
/// </summary>
public class IUScreenFade : MonoBehaviour {

	public CanvasGroup 		fadeScreen;

	// 실제 보간된 값을 받을 수 있는 오브젝트.
	private TweenLerp<float> alphaTweenValue;
	
	private bool requestType;
	private SimpleTweener alphaTweener = new SimpleTweener();
	private float tweenDuration = 0.2f;

	private IEnumerator Start()
	{
		while (GameObjectSingleton<EventManager>.Loaded == false) {
			yield return null;
		}

		EventManager.RegisterListener(EventManager.EVENTTYPE.FadeRequest, OnFadeMoveRequest);
	}

	private void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.FadeRequest, OnFadeMoveRequest);
	}

	private void Update()
	{
		if (alphaTweener.Completed == false) {
			alphaTweener.Update(Time.unscaledDeltaTime);
			fadeScreen.alpha = alphaTweenValue.Value;
		}
	}

	#region public method.

	public void OnFadeMoveRequest(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// pars must hold at least three entries: [0] is true to fade in to opaque and false to
		// fade out, [1] is the duration in seconds, and [2] says whether to jump straight to the
		// end value.
		requestType = pars[0].bval;
		tweenDuration = pars[1].fval;

		bool isHasty = pars[2].bval;
		if (isHasty == true) {
			if (requestType) {
				fadeScreen.GetComponent<CanvasGroup>().alpha = 1f;
			} else {
				fadeScreen.GetComponent<CanvasGroup>().alpha = 0f;
			}
		} else {
			alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing),
				OnAlphaMoveFinished);

			if (requestType) {
				alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
			} else {
				alphaTweenValue = alphaTweener.CreateTween(1f, 0f);
			}
		}

		// Raycasts are blocked for a fade in and released for a fade out as soon as the request
		// arrives, not when the tween ends.
		fadeScreen.GetComponent<CanvasGroup>().blocksRaycasts = requestType;
	}

	#endregion

	private void OnAlphaMoveFinished(object[] onCompleteParams) {
		// Reports the direction stored in requestType as the event parameter.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.FadeFinished, new EventParam(requestType));
	}
}
