/*
 * Loops a tutorial hint animation: Play sets isPlaying and starts a coroutine that restarts every
 * alpha and scale tween, waits three seconds of real time, and repeats until IsPlaying is set
 * false. WaitForRealSeconds reads realtimeSinceStartup, so the loop keeps its pace even when the
 * time scale is near zero.
 */
using UnityEngine;
using System.Collections;

public class IUTutorialDoubleTouch : MonoBehaviour {

	public CanvasGroup	canvasGroup;
	public STweenAlpha[] tweenAlphaes;
	public STweenScale[] tweenScales;

	private bool isPlaying;

	public void Play() {
		isPlaying = true;
		StartCoroutine(PlayCoroutine());
	}

	public float alpha {
		get {
			return canvasGroup.alpha;
		}
		set {
			canvasGroup.alpha = value;
		}
	}

	public bool IsPlaying {
		get {
			return isPlaying;
		}
		set {
			isPlaying = value;
		}
	}

	private IEnumerator PlayCoroutine() {
		while (isPlaying) {
			foreach(STweenAlpha tween in tweenAlphaes) {
				tween.Begin();
			}

			foreach(STweenScale tween in tweenScales) {
				tween.Begin();
			}

			// Setting IsPlaying to false ends the loop only after the current three-second wait
			// finishes.
			yield return StartCoroutine(WaitForRealSeconds(3f));
		}
	}

	private static IEnumerator WaitForRealSeconds(float time)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
	}
}
