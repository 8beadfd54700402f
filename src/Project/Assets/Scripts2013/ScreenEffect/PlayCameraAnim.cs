using System;
using UnityEngine;

/// <summary>
/// Base for camera behaviours that the selector activates one at a time. Activate binds the frame
/// and applies this animation's lock and speed settings, Update keeps the frame's lock axes in step
/// with player speed, UpdateSelectorPos makes the selector follow the player on chosen axes, and
/// subclasses place the camera in UpdateCameraPos. Deactivate disables the object before clearing
/// the frame, so Update, which reads cameraFrame, stops running first.
/// </summary>
public abstract class PlayCameraAnim : MonoBehaviour
{
	public abstract CameraSelector.CAMERATYPE CameraType { get; }
	public Action<PlayCameraAnim> AnimationFinished;

	[Comment("카메라 damping효과시 카메라 움직임 속도", 20, 0)]
	public float cameraSpeed = 150f;

	[Comment("플레이어 속도가 해당 속도 이상이면 카메라 무조건 lock", 20, 0)]
	public float lockOverSpeed = 1000f;

	[Comment("카메라가 frame에 일치했을때 고정할 대상, XYZ:축, R:회전", 20, 0)]
	public PlayCameraFrame.AXIS lockAxis = PlayCameraFrame.AXIS.XYZR;

	[Comment("카메라가 따라다닐, 플레이어의 요소, XYZR이면 캐릭터따라 움직이고 회전하고...", 20, 0)]
	public PlayCameraFrame.AXIS followPlayer = PlayCameraFrame.AXIS.XYZR;

	protected PlayCameraFrame cameraFrame;

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}
	
	protected virtual void Update()
	{
		// Above lockOverSpeed all axes are locked; otherwise this animation's own lockAxis
		// applies. SetLockAxis is called only on a change.
		if (GameObjectSingleton<PlayerController>.Instance != null && PlayerController.RunCtrl != null &&
			PlayerController.RunCtrl.Speed > lockOverSpeed)
		{
			if (cameraFrame.lockAxis != PlayCameraFrame.AXIS.XYZR)
				cameraFrame.SetLockAxis(PlayCameraFrame.AXIS.XYZR);
		}
		else
		{
			if (cameraFrame.lockAxis != lockAxis)
				cameraFrame.SetLockAxis(lockAxis);
		}
	}

	public virtual CameraSelector.CAMERATYPE PreActivate()
	{
		return CameraType;
	}
	
	public virtual void Activate(PlayCameraFrame cameraFrame, params object[] pars)
	{
		this.cameraFrame = cameraFrame;
		gameObject.SetActive(true);

		this.cameraFrame.SetLockAxis(lockAxis);
		
		// A negative cameraSpeed leaves the frame's speed unchanged; zero also snaps the camera to
		// position at once.
		if (cameraSpeed >= 0f)
		{
			this.cameraFrame.speed = cameraSpeed;
			if (this.cameraFrame.speed == 0f)
				this.cameraFrame.ResetCameraPosition(false);
		}
	}
	
	public virtual void Deactivate()
	{
		gameObject.SetActive(false);
		cameraFrame = null;
	}

	public virtual void UpdateSelectorPos(float deltaTime, Transform cameraBase)
	{
		Vector3 basePos=cameraBase.position;
		Vector3 charPos = PlayerController.CharTransform.position;

		// AXIS is tested as bit flags; example: with followPlayer X|Z the base takes the player's
		// x and z but keeps its own y.
		if ((followPlayer & PlayCameraFrame.AXIS.X) != 0)
			basePos.x = charPos.x;
		if ((followPlayer & PlayCameraFrame.AXIS.Y) != 0)
			basePos.y = charPos.y;
		if ((followPlayer & PlayCameraFrame.AXIS.Z) != 0)
			basePos.z = charPos.z;
		
		cameraBase.position = basePos;
		
		if ((followPlayer & PlayCameraFrame.AXIS.R) != 0)
			cameraBase.rotation = PlayerController.CharTransform.rotation;
	}

	public abstract void UpdateCameraPos(float deltaTime);
}
