/*
 * Plays a looping touch hint animation. Play shows the body and starts a coroutine that waits one
 * second, fades the finger in once, then repeats a finger scale, a 0.3-second pause, a circle fade
 * and scale, and a 0.8-second pause. Stop hides the body, clears the flag and stops the coroutine.
 * Waits use real time, so the hint runs even when the game is paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MUTouchGuide : MonoBehaviour
{
	public CanvasGroup bodyCanvas;
	public STweenAlpha    fingerTweenAlpha;
	public STweenScale    fingerTweenScale;

	public STweenAlpha    circleTweenAlpha;
	public STweenScale    circleTweenScale;

	bool isPlaying = false;

	// Use this for initialization
	void Start()
	{
		// Keeps the finger hidden until its alpha tween starts in PlayCoroutine.
		fingerTweenAlpha.GetComponent<CanvasGroup>().alpha = 0;
	}
	
	void OnDestory()
	{
		isPlaying = false;
		StopAllCoroutines();
	}

	public void Play()
	{
		bodyCanvas.alpha = 1;
		isPlaying = true;
		StartCoroutine( PlayCoroutine() );
	}

	public void Stop()
	{
		bodyCanvas.alpha = 0;
		isPlaying = false;
		StopAllCoroutines();
	}

	IEnumerator PlayCoroutine()
	{
		// 시작 알파
		yield return StartCoroutine( WaitForRealSeconds(1f) );
		fingerTweenAlpha.Begin();

		// Each loop pass takes about 1.1 seconds of real time.
		while( isPlaying )
		{
			fingerTweenScale.Begin();
			yield return StartCoroutine( WaitForRealSeconds(0.3f) );

			circleTweenAlpha.Begin();
			circleTweenScale.Begin();

			yield return StartCoroutine( WaitForRealSeconds(0.8f) );
		}
	}

	/// <summary>
	/// Polls realtimeSinceStartup each frame, so Time.timeScale does not affect the wait.
	/// </summary>
	private static IEnumerator WaitForRealSeconds (float time)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
	}
}
