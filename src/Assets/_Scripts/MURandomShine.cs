/*
 * Makes a UI element flash at random intervals by fading it in, scaling it up and spinning it.
 * Update counts down a random delay, calls Shine to restart three tweeners, and then drives each
 * unfinished tweener, writing its value to the CanvasRenderer alpha, the RectTransform scale and
 * the rotation. When the fade-in completes, its callback reuses the alpha tweener for a shorter
 * fade-out. Init, run on Start and on disable, hides the element and resets the timer.
 */
using UnityEngine;

public class MURandomShine : MonoBehaviour
{
	#region Member 
	private TweenLerp<float> alphaTweenValue;
	private TweenLerp<Vector3> scaleTweenValue;
	private TweenLerp<Vector3> rotateTweenValue;
    
	public float minDelay = 2f;
	public float maxDelay = 4f;
	private float tweenDuration = 0.3f;
	
	SimpleTweener alphaTween = new SimpleTweener();
	SimpleTweener scaleTween = new SimpleTweener();
	SimpleTweener rotateTween = new SimpleTweener();

	/// <summary>
	/// Rotation value applied in the previous frame, kept so only the per-frame difference is
	/// passed to Rotate.
	/// </summary>
	private Vector3 lastRotation;

	/// <summary>
	/// Zero means that no delay has been picked yet; any other value is the pending wait in
	/// seconds.
	/// </summary>
	private float nextShine;
	private float currentTime;
	#endregion
	
	void Start()
    {
        Init();
    }

    void Update()
    {
		// The frame that picks the delay adds no time, so the real wait is the random delay plus
		// one frame.
		if ( nextShine == 0f )
        {
            nextShine = Random.Range(minDelay, maxDelay);
        }
        else
        {
			currentTime += Time.deltaTime;
            if ( currentTime > nextShine )
            {
				Shine();
				nextShine = 0f;
                currentTime = 0;
            }
        }

        if ( false == alphaTween.Completed )
        {
            alphaTween.Update( Time.deltaTime );
            GetComponent<CanvasRenderer>().SetAlpha( alphaTweenValue.Value );
        }

        if ( false == scaleTween.Completed )
        {
            scaleTween.Update( Time.deltaTime );
            GetComponent<RectTransform>().localScale =  scaleTweenValue.Value;
        }

        if ( false == rotateTween.Completed )
        {
            rotateTween.Update( Time.deltaTime );

            // Rotate is relative, so the difference is applied: if the value moves from 40 to 90
            // on z, this rotates by -50, and the full tween turns the element by -180 in total.
            GetComponent<RectTransform>().Rotate( lastRotation - rotateTweenValue.Value );
			lastRotation = rotateTweenValue.Value;
        }
    }

    private void OnDisable()
    {
		Init();
    }

    /// <summary>
    /// Rotation is not reset here, so each shine continues from the orientation the last one left.
    /// </summary>
    private void Init()
    {
		nextShine = 0f;
        currentTime = 0;

        // CanvasRenderer component
        GetComponent<CanvasRenderer>().SetAlpha( 0f );

		// RectTransform component
		GetComponent<RectTransform>().localScale = Vector3.zero;
    }

    private void Shine()
    {
		// The completion callback is attached only to the alpha tween, so it alone fades back out.
		alphaTween.Reset( tweenDuration, EasingObject.QuadEasingIn, OnCompleteOn );
        alphaTweenValue = alphaTween.CreateTween(0f, 1f);

        scaleTween.Reset( tweenDuration, EasingObject.QuadEasingIn );
        scaleTweenValue = scaleTween.CreateTween(Vector3.zero, Vector3.one );

		lastRotation = Vector3.zero;
		rotateTween.Reset( tweenDuration, EasingObject.QuadEasingIn );
        rotateTweenValue = rotateTween.CreateTween(lastRotation, new Vector3(0, 0, 180) );
    }

    private void OnCompleteOn(object[] onCompleteParms)
    {
		// The fade-out takes half the fade-in time, 0.15 seconds with the default 0.3.
		alphaTween.Reset( tweenDuration / 2f, EasingObject.QuadEasingIn );
		alphaTweenValue = alphaTween.CreateTween(1f, 0f );
    }
}
