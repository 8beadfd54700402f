/*
 * A lerping camera that locks every axis once the player tilts while on the ground. It then rolls
 * the camera about its view direction toward the player's sideways position.
 */
using UnityEngine;

public class PlayCameraTiltRun : PlayCameraLinearLerp
{
	public PlayCameraFrame.AXIS lockOnActivate = PlayCameraFrame.AXIS.Y;
	public int[] StraightThemeID;
	public float rotateZoom = 1.0f;
	private bool axisLocked;
	private Vector3 pos;

	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		base.Activate(cameraFrame, pars);

		cameraFrame.SetLockAxis(lockOnActivate);
		// Unpins every axis except lockOnActivate. Both this change and the new lock axis take
		// effect on the frame's next update.
		cameraFrame.ClearLockedAxis(~lockOnActivate);

		// Themes listed in StraightThemeID get no roll callback, so the frame handles rotation
		// itself.
		if(!IsStraightThemeID())
			cameraFrame.UpdateRotation = UpdateRotation;

		axisLocked = false;
	}

	public override void Deactivate()
	{
		cameraFrame.UpdateRotation = null;

		base.Deactivate();
	}

	protected override void Update()
	{
		base.Update();

		if(!axisLocked)
		{
			if(PlayerController.Tilt.Tilting)
			{
				if(PlayerController.JumpCtrl.IsOnGround)
				{
					// This happens only once per activation, since axisLocked stays true
					// afterwards.
					cameraFrame.SetLockAxis(PlayCameraFrame.AXIS.XYZR);
					axisLocked = true;
				}
			}
		}
	}

	private bool IsStraightThemeID()
	{
		foreach(var id in StraightThemeID)
		{
			if(InGameParameters.ThemeId == id)
				return true;
		}

		return false;
	}

	private void UpdateRotation(PlayCameraFrame cameraFrame)
	{
		if(!axisLocked)
			return;

		// The player's local x is scaled by rotateZoom (2 doubles the sideways offset) and
		// projected onto the camera's view plane by zeroing z. The camera keeps its forward
		// direction while its up vector points from that projected point to the camera.
		Vector3 vecter = PlayerController.BaseTransform.localPosition;
		vecter.x *= rotateZoom;
		vecter = PlayerController.BaseTransform.parent.TransformPoint(vecter);
		pos = this.cameraFrame.playCamera.transform.InverseTransformPoint(vecter);
		pos.z = 0f;
		pos = this.cameraFrame.playCamera.transform.TransformPoint(pos);
		this.cameraFrame.playCamera.transform.LookAt(this.cameraFrame.playCamera.transform.position + this.cameraFrame.playCamera.transform.forward, this.cameraFrame.playCamera.transform.position - pos);
		
	}
}
