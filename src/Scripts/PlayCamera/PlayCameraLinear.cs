/*
 * Each update places the camera frame at a fixed local offset and rotation from a chosen base
 * point, and sets a fixed field of view when one is given.
 */
using UnityEngine;

public class PlayCameraLinear : PlayCameraAnim
{
	public enum BASEPOSITION		// 연산의 기준이 되는 위치
	{
		Selector,			// CameraSelector 오브젝트
		CharacterTop,		// 캐릭터 충돌체 머리 위
	}


	[Range(0f, 179f)]
	public float cameraFOV;

	public Vector3 distance = Vector3.zero;
	public Vector3 rotation = Vector3.zero;

	public CameraSelector.CAMERATYPE cameraType;
	public BASEPOSITION basePosition;


	public override CameraSelector.CAMERATYPE CameraType { get { return cameraType; } }


	public override void UpdateCameraPos(float deltaTime)
	{
		cameraFrame.transform.localPosition = distance + GetBasePosition();
		cameraFrame.transform.localEulerAngles = rotation;
		// A cameraFOV of 1 or less leaves the current field of view unchanged.
		if(cameraFOV > 1f && cameraFrame.playCamera.fieldOfView != cameraFOV)
			cameraFrame.playCamera.fieldOfView = cameraFOV;
	}

	protected Vector3 GetBasePosition()
	{
		switch(basePosition)
		{
		case BASEPOSITION.CharacterTop:
			var ptr = PlayerController.Prefab.CharTransform.collider as CapsuleCollider;
			Vector3 ptrc = ptr.center;
			// Raises the capsule center by half the scaled height: center y 0.5, height 2 and
			// scale 1 give 1.5.
			ptrc.y += ptr.height * PlayerController.Prefab.charCtrl.transform.lossyScale.y / 2f;
			return ptrc;

		default:
			return Vector3.zero;
		}
	}
}
