/*
 * Plays a short sparkle on a UI element. InvokeShine starts three 0.3 second quad-eased tweens:
 * alpha from 0 to 1, scale from zero to one, and a 180 degree turn about z. When the fade-in
 * completes, alpha tweens back to 0 over half that duration. Update advances each tween that has
 * not completed and applies its value. Start hides the element, so it stays invisible until the
 * first shine.
 */
using UnityEngine;

public class MUInvokeShine : MonoBehaviour
{
    private TweenLerp<float> alphaTweenValue;

	private TweenLerp<Vector3> scaleTweenValue;

	private TweenLerp<Vector3> rotateTweenValue;

	/// <summary>
	/// The rotation already applied. Rotate takes a delta, so each frame applies lastRotation minus
	/// the new value; going from 40 to 90 degrees rotates by -50.
	/// </summary>
	private Vector3 lastRotation;

	private float tweenDuration = 0.3f;

	private SimpleTweener alphaTween = new SimpleTweener();

	private SimpleTweener scaleTween = new SimpleTweener();

	private SimpleTweener rotateTween = new SimpleTweener();

	
	void Start()
	{
		GetComponent<CanvasRenderer>().SetAlpha(0f);
		GetComponent<RectTransform>().localScale = Vector3.zero;
	}
	
	void Update()
	{
		if (!alphaTween.Completed)
		{
			alphaTween.Update(Time.deltaTime);
			GetComponent<CanvasRenderer>().SetAlpha(alphaTweenValue.Value);
		}
		if (!scaleTween.Completed)
		{
			scaleTween.Update(Time.deltaTime);
			GetComponent<RectTransform>().localScale = scaleTweenValue.Value;
		}
		if (!rotateTween.Completed)
		{
			rotateTween.Update(Time.deltaTime);
			GetComponent<RectTransform>().Rotate(lastRotation - rotateTweenValue.Value);
			lastRotation = rotateTweenValue.Value;
		}
	}
	
	public void InvokeShine()
	{
		Shine();
	}
	
	private void Shine()
	{
		alphaTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.QuadEasingIn), OnCompleteOn);
		alphaTweenValue = alphaTween.CreateTween(0f, 1f);
		scaleTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.QuadEasingIn), null);
		scaleTweenValue = scaleTween.CreateTween(Vector3.zero, Vector3.one);
		// Reset so the rotation delta starts from zero for each shine.
		lastRotation = Vector3.zero;
		rotateTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.QuadEasingIn), null);
		rotateTweenValue = rotateTween.CreateTween(lastRotation, new Vector3(0f, 0f, 180f));
	}
	
	private void OnCompleteOn(params object[] onCompleteParms)
	{
		// Reuses the alpha tweener for a 0.15 second fade back to transparent.
		alphaTween.Reset(tweenDuration / 2f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn), null);
		alphaTweenValue = alphaTween.CreateTween(1f, 0f);
	}

}
