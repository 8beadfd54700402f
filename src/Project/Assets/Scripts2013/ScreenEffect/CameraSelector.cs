/*
 * Singleton that owns every camera group found under it and decides which camera animation drives
 * the play camera frame. OnAttached indexes the child PlayCameraGroup components by groupType and
 * hides the frame until a camera is first chosen. SelectCameraGroup switches group via
 * ChangeGroup, then SelectCamera looks the requested type up in that group with fallback to the
 * Default group, applying lock rules that can refuse a switch. Each frame, UpdateCameraPos moves
 * this selector onto the player, lets the current animation position the camera, then updates the
 * frame. The other static methods forward to the frame or toggle the shared pause flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraSelector : GameObjectSingleton<CameraSelector>
{
	public enum CAMERAGROUP
	{
		Default = 0,
		Boss1 = 1,
		Boss2 = 2,
		Boss3 = 3,
		Boss999 = 49,
		Tilt1 = 50,
		Tilt2 = 51,
		Tilt3 = 52,
	}

	public enum CAMERATYPE
	{
		None 				= 0,

		Run 				= 10,
		RunRotateLock 		= 11,
		Jump 				= 20,
		BigJump 			= 30,
		BigJumpTilt 		= 40,
		Death 				= 50,
		Death_Fountain 		= 51,
		Death_HP 			= 60,
		Tilt 				= 70,
		TiltExit 			= 75,
        Intro = 80,
        Runaway = 81,
        FlyDie = 100,
        SpeedPedal = 120,
        StagemissionDie    = 140,
	}
	
	/// <summary>
	/// Keyed by each group's groupType; the Default entry must exist because selection and
	/// spot-node handling fall back to it.
	/// </summary>
	private Dictionary<CAMERAGROUP, PlayCameraGroup> playCameraGroupList;
	
	private PlayCameraGroup curCameraGroup;
	public PlayCameraAnim curCamera;
	
	/// <summary>
	/// While true, UpdateCameraPos does nothing; selecting a camera or changing group clears it.
	/// </summary>
	[SerializeField] private bool updatePauseFlag;

	public PlayCameraFrame cameraFrame
	{
		get;
		set;
	}

	protected override void OnAttached()
	{
		base.OnAttached();

		cameraFrame = GetComponentInChildren<PlayCameraFrame>();
		// The frame stays hidden until SelectCamera first activates a camera.
		cameraFrame.gameObject.SetActive(false);

		// create camera group list
		playCameraGroupList = new Dictionary<CAMERAGROUP, PlayCameraGroup>();

		PlayCameraGroup[] groupsInComponent = GetComponentsInChildren<PlayCameraGroup>();
		for (int i = 0; i < groupsInComponent.Length; ++i)
		{
			// Dictionary.Add throws if two child groups share a groupType.
			playCameraGroupList.Add(groupsInComponent[i].groupType, groupsInComponent[i]);
		}

		curCameraGroup = null;
		curCamera = null;
	}
	
	public static Camera MainCamera
	{
		get { return GameObjectSingleton<CameraSelector>._inst.cameraFrame.playCamera.MainCamera; }
	}

	public static void UpdateCameraPos(float deltaTime)
	{
		// Nothing moves until a camera is selected, and nothing moves while paused.
		if (GameObjectSingleton<CameraSelector>._inst.curCamera == null || GameObjectSingleton<CameraSelector>._inst.updatePauseFlag)
			return;

		// update current camera pos
		GameObjectSingleton<CameraSelector>._inst.UpdateSelectorPos(GameObjectSingleton<CameraSelector>._inst.curCamera, deltaTime);
		// Order matters: the selector is placed on the player first, the animation then places the
		// camera from it, and the frame updates last.
		GameObjectSingleton<CameraSelector>._inst.curCamera.UpdateCameraPos(deltaTime);

		// update frame
		GameObjectSingleton<CameraSelector>._inst.cameraFrame.UpdateCameraPos(deltaTime);
	}

	public static void SelectCameraGroup(CAMERAGROUP grp, CAMERATYPE type, params object[] pars)
	{
		// change current camera group
		GameObjectSingleton<CameraSelector>._inst.ChangeGroup(grp);
		
		// select camera in current camera group
		SelectCamera(type, pars);
	}

	public static PlayCameraAnim SelectCamera(CAMERATYPE type, params object[] pars)
	{
		//run camera 일 때 boss bgm이 나오면 lock이 풀려버리는 현상 때문에 추가 2015-04-27.
		if (GameObjectSingleton<CameraSelector>._inst.curCamera != null && 
			GameObjectSingleton<CameraSelector>._inst.curCamera.CameraType == CAMERATYPE.RunRotateLock)
		{
			// While RunRotateLock is current, only Run, FlyDie and Death may replace it; any other
			// request returns null and leaves the camera as is.
			if(type != CAMERATYPE.Run && 
				type != CAMERATYPE.FlyDie &&
			   type != CAMERATYPE.Death)
			return null;
		}

        // A Jump request cannot replace an active SpeedPedal camera.
        if (GameObjectSingleton<CameraSelector>._inst.curCamera != null &&
            GameObjectSingleton<CameraSelector>._inst.curCamera.CameraType == CAMERATYPE.SpeedPedal &&
            type == CAMERATYPE.Jump)
        {
            return null;
        }

		if(type == CAMERATYPE.None)
			return null;

		// find camera in current group, on null find in Default group
		PlayCameraAnim camera = GameObjectSingleton<CameraSelector>._inst.curCameraGroup.FindCamera(type);
		if (camera == null)
		{
			camera = GameObjectSingleton<CameraSelector>._inst.playCameraGroupList[CAMERAGROUP.Default].FindCamera(type);
		}

		// check same camera
		if (camera == null || ReferenceEquals(camera, GameObjectSingleton<CameraSelector>._inst.curCamera))
			return null;

		if (!GameObjectSingleton<CameraSelector>._inst.cameraFrame.gameObject.activeSelf)
			GameObjectSingleton<CameraSelector>._inst.cameraFrame.gameObject.SetActive(true);
		
		if (GameObjectSingleton<CameraSelector>._inst.curCamera != null)
			GameObjectSingleton<CameraSelector>._inst.curCamera.Deactivate();

		// initialize selector pos
		camera.transform.localPosition = Vector3.zero;
		camera.transform.localRotation = Quaternion.identity;
		GameObjectSingleton<CameraSelector>._inst.UpdateSelectorPos(camera, 0f);

		// activate current camera anim
		camera.Activate(GameObjectSingleton<CameraSelector>._inst.cameraFrame, pars);
		// A zero-time update places the camera at once instead of waiting for the next frame.
		camera.UpdateCameraPos(0f);
		GameObjectSingleton<CameraSelector>._inst.curCamera = camera;

		// clear update pause flag
		GameObjectSingleton<CameraSelector>._inst.updatePauseFlag = false;

		return GameObjectSingleton<CameraSelector>._inst.curCamera;
	}
	
	public static void ResetCamera(bool Boss = false)
	{
		GameObjectSingleton<CameraSelector>._inst.cameraFrame.ResetCameraPosition(Boss);
	}
	
	public static void StopCamera()
	{
		if (GameObjectSingleton<CameraSelector>._inst.curCamera != null)
		{
			GameObjectSingleton<CameraSelector>._inst.curCamera.Deactivate();
			GameObjectSingleton<CameraSelector>._inst.curCamera = null;
		}
	}

	public static void PauseCamera()
	{
		GameObjectSingleton<CameraSelector>._inst.updatePauseFlag = true;
	}
	
	public static void ResumeCamera()
	{
		GameObjectSingleton<CameraSelector>._inst.updatePauseFlag = false;
	}

	public static void UnlockCamera(PlayCameraFrame.AXIS axis)
	{
		GameObjectSingleton<CameraSelector>._inst.cameraFrame.ClearLockedAxis(axis);
	}

	public static void ShakeClash(float delay = 0f, int order = 0, bool restartFlag = true)
	{
		GameObjectSingleton<CameraSelector>._inst.cameraFrame.ShakeClash(delay, order, restartFlag);
	}

	public static Transform GetSpotNode(CameraSpotNode.NODETYPE type)
	{
		return GameObjectSingleton<CameraSelector>._inst.cameraFrame.GetSpotNode(type);
	}

	public static Transform GetSpotNode(bool npcNode)
	{
		return GameObjectSingleton<CameraSelector>._inst.cameraFrame.GetSpotNode(npcNode);
	}

	public static void LerpFocus(Vector3 offset)
	{
		GameObjectSingleton<CameraSelector>._inst.cameraFrame.LerpFocus(offset);
	}

	bool ChangeGroup(CAMERAGROUP grp)
	{
		// A group type with no child group resolves to Default.
		PlayCameraGroup def = GameObjectSingleton<CameraSelector>._inst.playCameraGroupList[CAMERAGROUP.Default];
		PlayCameraGroup newCameraGroup;
		if (!GameObjectSingleton<CameraSelector>._inst.playCameraGroupList.TryGetValue(grp, out newCameraGroup))
			newCameraGroup = def;

		// check group changed
		if (GameObjectSingleton<CameraSelector>._inst.curCameraGroup != null && ReferenceEquals(newCameraGroup, GameObjectSingleton<CameraSelector>._inst.curCameraGroup))
			return false;

		// deactivate current camera group
		if (GameObjectSingleton<CameraSelector>._inst.curCameraGroup != null)
		{
			// A group whose spot-node call returns false leaves that work to the Default group.
			if(GameObjectSingleton<CameraSelector>._inst.curCameraGroup.DeactivateSpotNode(GameObjectSingleton<CameraSelector>._inst.cameraFrame) == false)
				def.DeactivateSpotNode(GameObjectSingleton<CameraSelector>._inst.cameraFrame);

			// The old group is deactivated before the new one is activated.
			GameObjectSingleton<CameraSelector>._inst.curCameraGroup.Deactivate(GameObjectSingleton<CameraSelector>._inst.cameraFrame);
		}

		// activate new camera group
		newCameraGroup.Activate(GameObjectSingleton<CameraSelector>._inst.cameraFrame);

		// activate spot nodes
		if(newCameraGroup.ActivateSpotNode(GameObjectSingleton<CameraSelector>._inst.cameraFrame) == false)
			def.ActivateSpotNode(GameObjectSingleton<CameraSelector>._inst.cameraFrame);

		// store current group
		GameObjectSingleton<CameraSelector>._inst.curCameraGroup = newCameraGroup;
		
		// clear update pause flag
		GameObjectSingleton<CameraSelector>._inst.updatePauseFlag = false;

		return true;
	}
	
	/// <summary>
	/// Moves this selector transform to the animation's follow target while keeping the play
	/// camera's world position and rotation exactly as they were before the move.
	/// </summary>
	void UpdateSelectorPos(PlayCameraAnim cameraAnim, float deltaTime)
	{
		// save camera position
		Vector3 position = cameraFrame.playCamera.transform.position;
		Quaternion rotation = cameraFrame.playCamera.transform.rotation;

		// set camera anim pos to this
		cameraAnim.UpdateSelectorPos(deltaTime, transform);
		
		// restore camera position
		cameraFrame.playCamera.transform.position = position;
		cameraFrame.playCamera.transform.rotation = rotation;
	}
}
