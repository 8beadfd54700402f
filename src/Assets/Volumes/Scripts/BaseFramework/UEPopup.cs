using System.Collections.Generic;
using UnityEngine;

// Base of every popup: shows and hides its popBody with an alpha (and optional scale) tween,
// then runs the completion callbacks. A hidden popup is destroyed unless a subclass keeps it.
public class UEPopup : MonoBehaviour
{
	public const float DEFAULT_TWEEN_DURATION = 0.3f;

	// Popups in the order they were shown (the last one is on top).
	private static List<UEPopup> popups = new List<UEPopup>();

	[SerializeField]
	protected RectTransform popBody;

	protected SimpleTweener alphaTweener = new SimpleTweener();
	protected TweenLerp<float> alphaTweenValue;
	protected TweenLerp<Vector3> scaleTweenValue;

	protected bool initialized;
	protected bool showing;
	private bool hiding;
	protected bool completeShow;
	protected bool completeHide;
	protected System.Action onCompleteHide;

	private bool usingScale;

	public bool CompleteShow
	{
		get { return completeShow; }
	}

	public bool CompleteHide
	{
		get { return completeHide; }
	}

	// Whether the back key closes this popup.
	public virtual bool Closeable
	{
		get { return true; }
	}

	public void SetOnCompleteHide(System.Action onCompleteHide)
	{
		this.onCompleteHide = onCompleteHide;
	}

	public virtual void Show(float tweenDuration = DEFAULT_TWEEN_DURATION, bool usingScaleAnim = true)
	{
		initialized = true;
		showing = true;
		hiding = false;
		completeShow = false;
		completeHide = false;
		usingScale = usingScaleAnim;

		popups.Remove(this);
		popups.Add(this);
		gameObject.SetActive(true);

		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.CircEasingOut), OnCompleteShow);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);
		scaleTweenValue = alphaTweener.CreateTween(usingScaleAnim ? Vector3.zero : Vector3.one, Vector3.one);
		ApplyTween();
	}

	public virtual void Hide(float tweenDuration = DEFAULT_TWEEN_DURATION, bool usingScaleAnim = true)
	{
		// once only; a popup with its own Show (the intro) never set showing
		if (hiding)
		{
			return;
		}
		hiding = true;
		showing = false;
		completeShow = false;
		usingScale = usingScaleAnim;

		alphaTweener.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.CircEasingInOut), OnCompleteHide);
		alphaTweenValue = alphaTweener.CreateTween(popBody.GetComponent<CanvasGroup>().alpha, 0f);
		scaleTweenValue = alphaTweener.CreateTween(popBody.localScale, usingScaleAnim ? Vector3.zero : popBody.localScale);
	}

	protected virtual void OnCompleteShow(params object[] onCompleteParms)
	{
		completeShow = true;
	}

	protected virtual void OnCompleteHide(params object[] onCompleteParms)
	{
		completeHide = true;
		popups.Remove(this);
		Destroy(gameObject);

		if (onCompleteHide != null)
		{
			onCompleteHide();
		}
	}

	protected virtual void Start()
	{
		// A popup created but not shown yet (waiting for a server reply) stays invisible.
		if (!initialized)
		{
			popBody.GetComponent<CanvasGroup>().alpha = 0f;
		}
	}

	protected virtual void Update()
	{
		if (!alphaTweener.Completed)
		{
			alphaTweener.Update(Time.unscaledDeltaTime);
			ApplyTween();
		}

		if (completeShow && Closeable && Input.GetKeyDown(KeyCode.Escape) && GetTopPopup() == this)
		{
			Hide(DEFAULT_TWEEN_DURATION, true);
		}
	}

	private void ApplyTween()
	{
		popBody.GetComponent<CanvasGroup>().alpha = alphaTweenValue.Value;
		if (usingScale)
		{
			popBody.localScale = scaleTweenValue.Value;
		}
	}

	// Sets the popup's cameras from the given depth up, keeping their order.
	public void SetCameraDepth(float depth)
	{
		Camera[] cameras = GetComponentsInChildren<Camera>(true);
		if (cameras.Length == 0)
		{
			return;
		}
		float min = cameras[0].depth;
		foreach (Camera cam in cameras)
		{
			min = Mathf.Min(min, cam.depth);
		}
		foreach (Camera cam in cameras)
		{
			cam.depth = depth + (cam.depth - min);
		}
	}

	public float GetCameraDepthMax()
	{
		float max = 0f;
		foreach (Camera cam in GetComponentsInChildren<Camera>(true))
		{
			max = Mathf.Max(max, cam.depth);
		}
		return max;
	}

	private static UEPopup GetTopPopup()
	{
		popups.RemoveAll(pop => pop == null);
		for (int i = popups.Count - 1; i >= 0; i--)
		{
			if (popups[i].showing)
			{
				return popups[i];
			}
		}
		return null;
	}

	public static void HideAll()
	{
		popups.RemoveAll(pop => pop == null);
		foreach (UEPopup pop in popups.ToArray())
		{
			pop.Hide(DEFAULT_TWEEN_DURATION, true);
		}
	}

	// Before a restart: remove every popup at once, without their callbacks.
	public static void HideAllForReset()
	{
		foreach (UEPopup pop in popups)
		{
			if (pop != null)
			{
				pop.onCompleteHide = null;
				Destroy(pop.gameObject);
			}
		}
		popups.Clear();
	}
}
