/*
 * Drives the main camera's local position with two independent tweens: a one-shot vertical shake
 * from a configurable clashInfo table and a focus move toward an offset. Update advances each
 * running tween by the frame time and writes its value into localPosition. The shake runs first
 * and the focus second, so while both are active the focus value wins that frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayCamera : MonoBehaviour
{
	SimpleTweener focusTweener = new SimpleTweener();
	SimpleTweener shakeTweener = new SimpleTweener();
	/// <summary>
	/// One row per shake style; ShakeClash picks a row by index.
	/// </summary>
	[System.Serializable]
	public struct ClashInfo
	{
		public float shakeDuration;
		public float shakeValue;
		public float shakeAmplitude;
		public float shakePeriod;
	}

	public Camera MainCamera;
	public List<ClashInfo> clashInfo;

	TweenLerp<Vector3> focusTweenValue;
	TweenLerp<Vector3> shakeTweenValue;

	public float fieldOfView
	{
		get { return MainCamera.fieldOfView; }
		set { MainCamera.fieldOfView = value; }
	}

	void Update()
	{
		// Shake is applied before focus, so a running focus overwrites the shaken position each
		// frame.
		if (!shakeTweener.Completed)
		{
			shakeTweener.Update(Time.deltaTime);
			MainCamera.transform.localPosition = shakeTweenValue.Value;
		}

		if (!focusTweener.Completed)
		{
			focusTweener.Update(Time.deltaTime);
			MainCamera.transform.localPosition = focusTweenValue.Value;
		}
	}
	
	public void ShakeClash(float delay, int order, bool restartFlag)
	{
		// A running shake is either cut short or left alone; with restartFlag false the new
		// request is dropped.
		if (!shakeTweener.Completed)
		{
			if (restartFlag)
				shakeTweener.ForceComplete();
			else
				return;
		}

		// order indexes clashInfo directly, so it must be within the list's count.
		ClashInfo info = clashInfo[order];
		Vector3 pos = MainCamera.transform.localPosition;
		// Example: at local (0, 2, -5) with shakeValue 0.3 the tween runs from (0, 2, -5) toward
		// (0, 2.3, -5).
		Vector3 toPos = pos + new Vector3(0, clashInfo[order].shakeValue, 0);
		
		shakeTweener.Delay(delay);
		// The completion callback puts the camera back at the position captured when this shake
		// started.
		shakeTweener.Shake(info.shakeDuration, info.shakeAmplitude, info.shakePeriod, (onCompleteParams) => 
		{
			MainCamera.transform.localPosition = pos;
		});
		shakeTweenValue = shakeTweener.CreateTween(pos, toPos);
	}

	/// <summary>
	/// Static, so the last non-zero offset is shared by all PlayCamera instances.
	/// </summary>
	private static Vector3 LerpOffset = Vector3.zero;
	public void LerpFocus(Vector3 offset)
	{
		// A zero offset returns the camera to local zero with linear easing; any other offset uses
		// ExpoEasingOut with different Reset arguments.
		if (offset == Vector3.zero)
		{
			focusTweener.Reset(0.5f, EasingObject.LinearEasing, 0, 0.5f,  (onCompleteParams) => {});
			focusTweenValue = focusTweener.CreateTween(MainCamera.transform.localPosition, offset);
		}
		else
		{
			LerpOffset = offset;
			focusTweener.Reset(0.5f, EasingObject.ExpoEasingOut, 0.1f, 0.5f, (onCompleteParams) => { } );
			focusTweenValue = focusTweener.CreateTween(MainCamera.transform.localPosition, LerpOffset);
		}
	}
}
