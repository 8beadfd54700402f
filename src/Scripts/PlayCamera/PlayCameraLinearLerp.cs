/*
 * Blends the linear camera's offset, rotation and field of view between fromVal and toVal, using
 * either the player's run speed or jump progress as the blend input. Each update writes the
 * blended values into the base fields through OnSetCamera, and PlayCameraLinear then applies them.
 * In Jump mode the blend starts from wherever the frame already is, and after landing the camera
 * selects cameraNext.
 */
using System;
using UnityEngine;

public class PlayCameraLinearLerp : PlayCameraLinear
{
	[Serializable]
	public struct LERPPARAM
	{
		public float val;

		public Vector3 distance;
		public Vector3 rotation;

		[Range(0f, 179f)]
		public float cameraFOV;
	}


	public enum LerpType
	{
		Speed = 100,
		Jump = 150,
	}

	public CameraSelector.CAMERATYPE cameraNext;
	public PlayCameraFrame.AXIS unlockNext;

	public LerpType lerpType;
	public LERPPARAM fromVal;
	public LERPPARAM toVal;

	protected float defFOV;

	protected FreeFall.State lastState;
	private bool nextCameraOn;


	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		if(lerpType == LerpType.Jump)
		{
			// Subtracting the base position undoes what GetBasePosition adds back, so the first
			// Jump update leaves the frame where it was.
			fromVal.distance = cameraFrame.transform.localPosition - GetBasePosition();
			fromVal.rotation = cameraFrame.transform.localEulerAngles;
		}

		nextCameraOn = false;

		// Captured before base.Activate. A cameraFOV of 1 or less in fromVal or toVal stands for
		// this value.
		defFOV = cameraFrame.playCamera.fieldOfView;

		base.Activate(cameraFrame, pars);
	}

	public override void UpdateCameraPos(float deltaTime)
	{
		float tempLerp = 0f;
		switch(lerpType)
		{
		case LerpType.Speed:
			// Equal vals give 0 instead of dividing by zero. For example, fromVal.val 10,
			// toVal.val 20 and run speed 15 give 0.5, which is then clamped to 0..1.
			if(toVal.val == fromVal.val)
				tempLerp = 0f;
			else
				tempLerp = (PlayerController.RunCtrl.Speed - fromVal.val) / (toVal.val - fromVal.val);
			break;

		case LerpType.Jump:
			if(PlayerController.JumpCtrl.IsOnGround)
				tempLerp = 0f;
			else if(toVal.val == fromVal.val)
				tempLerp = 0f;
			else
				tempLerp = (PlayerController.JumpCtrl.GetJumpPercent() - fromVal.val) / (toVal.val - fromVal.val);
			break;
		}

		if(tempLerp < 0f)
			tempLerp = 0f;
		else if(tempLerp > 1f)
			tempLerp = 1f;


		float lFOV = fromVal.cameraFOV <= 1f ? defFOV : fromVal.cameraFOV;
		float rFOV = toVal.cameraFOV <= 1f ? defFOV : toVal.cameraFOV;
		OnSetCamera(Vector3.Lerp(fromVal.distance, toVal.distance, tempLerp),
			Vector3.Lerp(fromVal.rotation, toVal.rotation, tempLerp), Mathf.Lerp(lFOV, rFOV, tempLerp));


		base.UpdateCameraPos(deltaTime);


		// The switch waits one extra grounded update: the first one sets nextCameraOn and the next
		// one switches.
		if(lerpType == LerpType.Jump && PlayerController.JumpCtrl.IsOnGround && cameraNext != CameraSelector.CAMERATYPE.None)
		{
			if(nextCameraOn)
			{
				cameraFrame.ClearLockedAxis(unlockNext);

				// If the selector's current camera is SpeedPedal, SpeedPedal is selected again
				// instead of cameraNext.
				if(GameObjectSingleton<CameraSelector>.Instance.curCamera.CameraType == CameraSelector.CAMERATYPE.SpeedPedal)
					CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.SpeedPedal);
				else
					CameraSelector.SelectCamera(cameraNext);

				nextCameraOn = false;
			}
			else
				nextCameraOn = true;
		}
	}

	protected virtual void OnSetCamera(Vector3 dist, Vector3 rot, float fov)
	{
		distance = dist;
		rotation = rot;
		cameraFOV = fov;
	}
}
