/*
 * Fades a UI container in and out by tweening the alpha of the CanvasGroup on the same GameObject
 * with a SimpleTweener. Show and Hide each reset the tweener with a duration and a completion
 * callback, then create a fresh interpolated value. Update advances the tween on unscaled time, so
 * fades keep running while the time scale is paused. Input is enabled at the start of Show and cut
 * at the start of Hide, and the callback given to Show runs when a later Hide finishes.
 */
using UnityEngine;

public class IUInstanceContainer : MonoBehaviour {

	public delegate void OnHideComplete();

	private const float TWEEN_DURATION_SHOW = 0.3f;
	private const float TWEEN_DURATION_HIDE = 0.2f;

	// fade IN/OUT 용.
	private CanvasGroup canvasGroup;
	private SimpleTweener alphaTween = new SimpleTweener();
	private TweenLerp<float> alphaTweenValue; // 실제 보간된 값을 받을 수 있는 오브젝트.

	/// <summary>
	/// Stored by Show and invoked by OnFinishHide; each Show replaces it, and passing null clears
	/// it.
	/// </summary>
	private OnHideComplete onHideComplete;

	protected virtual void Start() {
		// The container starts invisible and ignores input until Show is called.
		GetCanvasGroup().alpha = 0f;
		GetCanvasGroup().blocksRaycasts = false;
		GetCanvasGroup().interactable = false;
	}

	protected virtual void Update() {
		if (!alphaTween.Completed) {
			alphaTween.Update(Time.unscaledDeltaTime);
			GetCanvasGroup().alpha = alphaTweenValue.Value;
		}
	}

	public virtual void Show(float duration = TWEEN_DURATION_SHOW, OnHideComplete onHideComplete = null) {
		this.onHideComplete = onHideComplete;

		alphaTween.Reset(duration, new EasingObject.EasingPosition(EasingObject.BackEasginOut), OnFinishShow);

		alphaTweenValue = alphaTween.CreateTween(0f, 1f);
		GetCanvasGroup().blocksRaycasts = true;
		GetCanvasGroup().interactable = true;
	}
	public virtual void Hide(float duration = TWEEN_DURATION_HIDE) {
		GetCanvasGroup().blocksRaycasts = false;
		GetCanvasGroup().interactable = false;

		// Hide always interpolates from 1 to 0 with the same back-out easing as Show, whatever the
		// alpha is when it is called.
		alphaTween.Reset(duration, new EasingObject.EasingPosition(EasingObject.BackEasginOut), OnFinishHide);
		alphaTweenValue = alphaTween.CreateTween(1f, 0f);
	}

	protected virtual void OnFinishShow(object[] onCompleteParams = null) {
		GetCanvasGroup().blocksRaycasts = true;
		GetCanvasGroup().interactable = true;
	}
	protected virtual void OnFinishHide(object[] onCompleteParams = null) {
		if (onHideComplete != null) { onHideComplete(); }
	}

	protected SimpleTweener GetTweener() {
		return alphaTween;
	}

	private CanvasGroup GetCanvasGroup() {
		if(canvasGroup == null) {
			canvasGroup = GetComponent<CanvasGroup>();
		}
		return canvasGroup;
	}
}
