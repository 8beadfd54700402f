/*
 * Plays a chain of bezier camera path animators in list order by moving the camera frame's
 * transform along each one, then optionally hands over to another camera type. Awake records every
 * control point's local rotation, including those of chained nextAnimation animators. Each time an
 * animator starts, those rotations are restored and their Euler angles unwrapped. Activate starts
 * a coroutine that waits one frame, may pin the path ends to the frame's current pose and field of
 * view, and then calls OnAnimationFinished. OnAnimationFinished is also the finish handler: it
 * advances to the next animator or, after the last one, raises AnimationFinished and selects
 * cameraNext.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayCameraCurve : PlayCameraAnim
{
	public CameraSelector.CAMERATYPE cameraType;
	public CameraSelector.CAMERATYPE cameraNext;
	public PLAYOPTION playOption = PLAYOPTION.PlayFromCurrent;
	public PlayCameraFrame.AXIS	unlockNext;

	/// <summary>
	/// Played in index order. StartCurve and OnAnimationFinished index entry 0, so the list needs
	/// at least one animator.
	/// </summary>
	public CameraPathBezierAnimator[] cameraAnimList;
	/// <summary>
	/// The animator now playing, or null between animators. OnAnimationFinished uses it to find its
	/// place in cameraAnimList.
	/// </summary>
	protected CameraPathBezierAnimator cameraAnim = null;

	/// <summary>
	/// Control point local rotations captured in Awake, keyed by animator instance ID.
	/// </summary>
	protected Dictionary<int, Quaternion[]> pathRotations;

	public enum PLAYOPTION { None, PlayFromCurrent, ReturnToCurrent }


	protected override void Awake()
	{
		base.Awake();

		pathRotations = new Dictionary<int, Quaternion[]>();
		foreach(var va in cameraAnimList)
			SaveRotation(va);
	}

	protected virtual void LateUpdate()
	{
		if(cameraAnim != null)
		{
			// Runs after the animators' updates each frame and copies the path's FOV at the
			// current percentage onto the camera.
			cameraFrame.playCamera.fieldOfView = cameraAnim.bezier.GetPathFOV(cameraAnim.percentage);
		}
	}

	public override CameraSelector.CAMERATYPE CameraType { get { return cameraType; } }

	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		base.Activate(cameraFrame, pars);

		cameraAnim = null;
		StartCoroutine(StartCurve());
	}

	public override void Deactivate()
	{
		base.Deactivate();

		if(cameraAnim != null)
		{
			// After unsubscribing, a later finish event from this animator no longer advances the
			// chain.
			cameraAnim.AnimationFinished -= OnAnimationFinished;
			cameraAnim.Stop();
		}
	}

	/// <summary>
	/// Left empty because the animator moves cameraFrame.transform directly; OnAnimationFinished
	/// sets that transform as its animationTarget.
	/// </summary>
	public override void UpdateCameraPos(float deltaTime)
	{
	}


	private void SaveRotation(CameraPathBezierAnimator canim)
	{
		Quaternion[] rot = new Quaternion[canim.bezier.numberOfControlPoints];

		for(int i = 0; i < canim.bezier.numberOfControlPoints; i++)
			rot[i] = canim.bezier.controlPoints[i].transform.localRotation;

		// Dictionary.Add throws if the same animator is reached twice, for example when it is both
		// in the list and another entry's nextAnimation.
		pathRotations.Add(canim.GetInstanceID(), rot);

		if(canim.nextAnimation != null)
			SaveRotation(canim.nextAnimation);
	}

	private void RestoreRotation(CameraPathBezierAnimator canim)
	{
		// Puts back the rotations captured in Awake, undoing what VerifyRotation wrote during
		// earlier plays.
		Quaternion[] rot = pathRotations[canim.GetInstanceID()];

		for(int i = 0; i < canim.bezier.numberOfControlPoints; i++)
			canim.bezier.controlPoints[i].transform.localRotation = rot[i];

		if(canim.nextAnimation != null)
			RestoreRotation(canim.nextAnimation);
	}

	protected static void VerifyRotation(CameraPathBezierAnimator canim)
	{
		if(canim.bezier.numberOfControlPoints == 0)
			return;

		// Point 0 is rebuilt from its own Euler angles, and those values seed the unwrapping of
		// the later points.
		Vector3 v = canim.bezier.controlPoints[0].transform.eulerAngles;
		canim.bezier.controlPoints[0].transform.rotation = Quaternion.Euler(v);

		for(int i = 1; i < canim.bezier.numberOfControlPoints; i++)
		{
			// v carries the unwrapped angles forward, so 350, 10, 30 on one axis become 350, 370,
			// 390 instead of wrapping back.
			v = VerifyRotation(v, canim.bezier.controlPoints[i].transform.eulerAngles);
			canim.bezier.controlPoints[i].transform.rotation = Quaternion.Euler(v);
		}

		if(canim.nextAnimation != null)
			VerifyRotation(canim.nextAnimation);
	}

	protected static Vector3 VerifyRotation(Vector3 r1, Vector3 r2)
	{
		r2.x = VerifyRotation(r1.x, r2.x);
		r2.y = VerifyRotation(r1.y, r2.y);
		r2.z = VerifyRotation(r1.z, r2.z);
		return r2;
	}

	protected static float VerifyRotation(float f1, float f2)
	{
		// Shifts f2 by 360 when it is more than 180 away from f1: f1 = 350, f2 = 10 gives 370, and
		// f1 = 10, f2 = 350 gives -10.
		if(f1 < f2 && f2 - f1 > 180f)
			f2 -= 360f;
		else if(f1 > f2 && f1 - f2 > 180f)
			f2 += 360f;
		return f2;
	}


	private IEnumerator StartCurve()
	{
		foreach(var va in cameraAnimList)
			va.enabled = false;

		// Animators stay disabled for one frame before the first one is chosen and started.
		yield return null;

		if(playOption == PLAYOPTION.PlayFromCurrent || playOption == PLAYOPTION.ReturnToCurrent)
		{
			// Reverse modes run from the last control point, so GetStartCurvePoint picks the point
			// the camera actually leaves from.
			var cpStart = GetStartCurvePoint(cameraAnimList[0]);
			cpStart.transform.position = cameraFrame.transform.position;
			cpStart.transform.rotation = cameraFrame.transform.rotation;
			cpStart.FOV = cameraFrame.playCamera.fieldOfView;

			if(playOption == PLAYOPTION.ReturnToCurrent)
			{
				var cpEnd = GetEndCurvePoint(cameraAnimList[cameraAnimList.Length - 1]);
				cpEnd.transform.position = cpStart.transform.position;
				cpEnd.transform.rotation = cpStart.transform.rotation;
				cpEnd.FOV = cpStart.FOV;
			}
		}

		// With cameraAnim null, this starts cameraAnimList[0].
		OnAnimationFinished();
	}

	protected CameraPathBezierControlPoint GetStartCurvePoint(CameraPathBezierAnimator anim)
	{
		if(anim.mode == CameraPathBezierAnimator.modes.reverse || anim.mode == CameraPathBezierAnimator.modes.reverseLoop)
			return anim.bezier.controlPoints[anim.bezier.numberOfControlPoints - 1];

		return anim.bezier.controlPoints[0];
	}

	protected CameraPathBezierControlPoint GetEndCurvePoint(CameraPathBezierAnimator anim)
	{
		if(anim.mode == CameraPathBezierAnimator.modes.reverse || anim.mode == CameraPathBezierAnimator.modes.reverseLoop)
			return anim.bezier.controlPoints[0];

		return anim.bezier.controlPoints[anim.bezier.numberOfControlPoints - 1];
	}

	protected bool PlayNextCamera()
	{
		if(cameraNext == CameraSelector.CAMERATYPE.None)
			return false;

		// The frame applies this on its next UpdateCameraPos, not immediately.
		cameraFrame.ClearLockedAxis(unlockNext);

		CameraSelector.SelectCamera(cameraNext);

		return true;
	}

	protected virtual void OnAnimationFinished()
	{
		// Trace for [A, B]: the first call starts A. When A finishes, i = 0 matches and clears
		// cameraAnim, and i = 1 starts B. When B finishes, i = 1 clears it, the loop ends, and the
		// event and next camera follow.
		for(int i = 0; i < cameraAnimList.Length; i++)
		{
			if(cameraAnim == null)
			{
				cameraAnim = cameraAnimList[i];

				cameraAnim.animationTarget = cameraFrame.transform;
				cameraAnim.isCamera = false;
				cameraAnim.AnimationFinished += OnAnimationFinished;

                // The restore must come before VerifyRotation so that unwrapping starts from the
                // rotations captured in Awake.
                RestoreRotation(cameraAnim);
                VerifyRotation(cameraAnim);
				cameraAnim.enabled = true;

                cameraAnim.Rewind();
				cameraAnim.Play();

				return;
			}

			if(ReferenceEquals(cameraAnim, cameraAnimList[i]))
			{
				cameraAnim.AnimationFinished -= OnAnimationFinished;
				cameraAnim = null;
			}
		}

		if(AnimationFinished != null)
			AnimationFinished(this);

		PlayNextCamera();
	}
}
