/// <summary>
/// A curve camera that holds back its configured next camera until the player lands. Awake moves
/// cameraNext into cameraNextSav so the curve's own end selects nothing, and UpdateCameraPos
/// selects it one update after the jump state reaches Landing.
/// </summary>
public class PlayCameraTiltExit : PlayCameraCurve
{
	private CameraSelector.CAMERATYPE cameraNextSav;
	private bool nextCameraOn;

	public PlayCameraFrame.AXIS unlockOnActivate = PlayCameraFrame.AXIS.XR;


	protected override void Awake()
	{
		base.Awake();

		cameraNextSav = cameraNext;
		cameraNext = CameraSelector.CAMERATYPE.None;
	}

	public override CameraSelector.CAMERATYPE CameraType { get { return CameraSelector.CAMERATYPE.TiltExit; } }


	public override void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		// The first control point is set to the frame's pose before the curve starts.
		cameraAnimList[0].bezier.controlPoints[0].transform.position = cameraFrame.transform.position;
		cameraAnimList[0].bezier.controlPoints[0].transform.rotation = cameraFrame.transform.rotation;

		base.Activate(cameraFrame, pars);

		nextCameraOn = false;
		cameraFrame.ClearLockedAxis(unlockOnActivate);
	}

	public override void UpdateCameraPos(float deltaTime)
	{
		base.UpdateCameraPos(deltaTime);

		if(nextCameraOn)
		{
			cameraNext = cameraNextSav;
			PlayNextCamera();
			// Set back to None so that later curve ends still select nothing.
			cameraNext = CameraSelector.CAMERATYPE.None;

			nextCameraOn = false;
		}
		else if(PlayerController.JumpCtrl.State == FreeFall.State.Landing)
		{
			nextCameraOn = true;
		}
	}
}
