/*
 * Owns one set of camera types and an optional spot node, hiding both in Awake and indexing each
 * PlayCameraAnim child by its CameraType for FindCamera. ActivateSpotNode moves the spot node
 * under a camera frame and hands it to the frame, which GetSpotNode needs. DeactivateSpotNode
 * moves it back.
 */
using UnityEngine;

using System.Collections.Generic;

public class PlayCameraGroup : MonoBehaviour
{
	public CameraSelector.CAMERAGROUP groupType;

	public float cameraNearClipPlane;
	public float cameraFarClipPlane;

	private CameraSpotNode spotNode;
	private Dictionary<CameraSelector.CAMERATYPE, PlayCameraAnim> playCameraList;


	void Awake() 
	{ 
		spotNode = GetComponentInChildren<CameraSpotNode>();
		if(spotNode != null)
			spotNode.gameObject.SetActive(false);

		playCameraList = new Dictionary<CameraSelector.CAMERATYPE, PlayCameraAnim>();

		PlayCameraAnim[] anims = GetComponentsInChildren<PlayCameraAnim>();
		foreach(var va in anims)
		{
			va.gameObject.SetActive(false);
			// Dictionary.Add throws if two children report the same CameraType.
			playCameraList.Add(va.CameraType, va); 
		}
	}

	public void Activate(PlayCameraFrame cameraFrame)
	{
		cameraFrame.playCamera.MainCamera.nearClipPlane = cameraNearClipPlane;
		cameraFrame.playCamera.MainCamera.farClipPlane = cameraFarClipPlane;
	}

	public void Deactivate(PlayCameraFrame cameraFrame)
	{
	}

	public bool ActivateSpotNode(PlayCameraFrame cameraFrame)
	{
		if(spotNode == null)
			return false;

		spotNode.transform.parent = cameraFrame.transform;
		spotNode.transform.localPosition = Vector3.zero;
		spotNode.transform.localRotation = Quaternion.identity;

		if(!spotNode.gameObject.activeSelf)
			spotNode.gameObject.SetActive(true);

		cameraFrame.spotNode = spotNode;

		return true;
	}

	public bool DeactivateSpotNode(PlayCameraFrame cameraFrame)
	{
		if(spotNode == null)
			return false;

		spotNode.transform.parent = transform;
		spotNode.transform.localPosition = Vector3.zero;
		spotNode.transform.localRotation = Quaternion.identity;

		// The spot node stays active after being moved back.
		cameraFrame.spotNode = null;

		return true;
	}

	public PlayCameraAnim FindCamera(CameraSelector.CAMERATYPE type)
	{
		PlayCameraAnim cameraAnim;
		// Returns null for a type this group does not contain.
		if(!playCameraList.TryGetValue(type, out cameraAnim))
			return null;

		return cameraAnim;
	}
}
