/*
 * Keeps a detached camera chasing this frame transform, one axis at a time in the frame's local
 * space. Each axis accelerates toward the frame, and an axis whose bit is in lockAxis becomes
 * locked, pinned to the frame, once it reaches or overshoots it. Rotation comes from the
 * UpdateRotation callback, is copied when R is locked, or is otherwise lerped toward the frame.
 * SetLockAxis and ClearLockedAxis only stage changes in lazyLock, which UpdateCameraPos or
 * ResetCameraPosition applies later.
 */
using System;
using UnityEngine;

public class PlayCameraFrame : MonoBehaviour
{
	[Flags]
	public enum AXIS
	{
		None = 0,

		X = 1,
		Y = 2,
		Z = 4,
		R = 8,

		XY = X | Y,
		XZ = X | Z,
		YZ = Y | Z,
		XYZ = X | Y | Z,

		XR = X | R,
		YR = Y | R,
		ZR = Z | R,

		XYR = X | Y | R,
		XZR = X | Z | R,
		YZR = Y | Z | R,

		XYZR = XYZ | R,
	}

	/// <summary>
	/// A null field means no change is waiting.
	/// </summary>
	private struct LOCKINFO
	{
		public AXIS? lockAxis;
		public AXIS? lockedAxis;

		public void Clear()
		{
			lockAxis = null;
			lockedAxis = null;
		}
	}

	
	public float rotateSpeed = 1f;

	[HideInInspector]
	public float speed;

	public PlayCamera playCamera;

	public Action<PlayCameraFrame> UpdateRotation;

	private LOCKINFO lazyLock;
	private Vector3 lastSpeed = Vector3.zero;
	private float elapsed;


	/// <summary>
	/// Axes allowed to become locked when the camera reaches the frame.
	/// </summary>
	public AXIS lockAxis { get; private set; }
	/// <summary>
	/// Axes currently pinned to the frame. When this equals XYZR, the camera is simply reset onto
	/// the frame each update.
	/// </summary>
	public AXIS lockedAxis { get; private set; }
	public CameraSpotNode spotNode { get; set; }


	void Awake()
	{
		// Detaching the camera lets it lag behind the frame instead of moving with it.
		playCamera.transform.parent = null;
		GameObjectSingleton<GlobalAudioListener>.Instance.SetNewParent(playCamera.transform);

		lazyLock.Clear();
		// With every axis lockable, ResetCameraPosition also locks every axis, so the camera
		// follows rigidly until axes are cleared.
		lockAxis = AXIS.XYZR;

		ResetCameraPosition();
	}

	public void UpdateCameraPos(float deltaTime)
	{
		// A step this small also leaves pending lock changes unapplied.
		if(deltaTime < 1e-06f)
			return;

		if(lazyLock.lockAxis != null)
		{
			lockAxis = lazyLock.lockAxis.Value;
			lazyLock.lockAxis = null;
		}
		if(lazyLock.lockedAxis != null)
		{
			lockedAxis = lazyLock.lockedAxis.Value;
			lazyLock.lockedAxis = null;

			// A newly applied locked set restarts motion from rest.
			lastSpeed = Vector3.zero;
			elapsed = 0f;
		}
		if(speed == 0f || lockedAxis == AXIS.XYZR)
		{
			ResetCameraPosition();
			return;
		}

		Vector3 dist = Vector3.zero;
		// Each axis gains speed * deltaTime of velocity toward 0 per update. With speed 10 and
		// deltaTime 0.1, velocity grows by 1 per update and the step is velocity * 0.1.
		float frameSpeed = speed * deltaTime;


		Vector3 pos = transform.InverseTransformPoint(playCamera.transform.position);

		// X finish point is 0f
		lastSpeed.x += pos.x < 0f ? frameSpeed : -frameSpeed;
		dist.x = lastSpeed.x * deltaTime;

		// Y finish point is 0f
		lastSpeed.y += pos.y < 0f ? frameSpeed : -frameSpeed;
		dist.y = lastSpeed.y * deltaTime;

		// Z finish point is 0f
		lastSpeed.z += pos.z < 0f ? frameSpeed : -frameSpeed;
		dist.z = lastSpeed.z * deltaTime;


		// A true return means the axis landed on the frame, so its velocity restarts from zero.
		if(UpdatePosition(ref pos.x, 0f, dist.x, AXIS.X))
			lastSpeed.x = 0f;
		if(UpdatePosition(ref pos.y, 0f, dist.y, AXIS.Y))
			lastSpeed.y = 0f;
		if(UpdatePosition(ref pos.z, 0f, dist.z, AXIS.Z))
			lastSpeed.z = 0f;


		playCamera.transform.position = transform.TransformPoint(pos);


		if(UpdateRotation != null)
		{
			UpdateRotation(this);
		}
		else if((lockedAxis & AXIS.R) != 0)
		{
			playCamera.transform.rotation = transform.rotation;
			elapsed = 0f;
		}
		else
		{
			// elapsed accumulates, so with rotateSpeed 1 the lerp factor reaches 1 after one
			// second of updates and the rotation then matches the frame exactly.
			elapsed += deltaTime * rotateSpeed;
			playCamera.transform.rotation = Quaternion.Lerp(playCamera.transform.rotation, transform.rotation, elapsed);

			// R locks only on an exact match, and only when R is lockable.
			if(playCamera.transform.rotation == transform.rotation && (lockAxis & AXIS.R) != 0)
			{
				lockedAxis |= AXIS.R;
				elapsed = 0f;
			}
		}
	}

	public void ResetCameraPosition(bool Boss = false)
	{
		if(Boss)
		{
			playCamera.transform.position = PlayerController.BaseTransform.position;
			playCamera.transform.rotation = PlayerController.RigidbodyTransform.rotation;
		}
		else
		{
			playCamera.transform.position = transform.position;
			playCamera.transform.rotation = transform.rotation;
		}
		lastSpeed = Vector3.zero;
		elapsed = 0f;

		if(lazyLock.lockAxis != null)
		{
			lockAxis = lazyLock.lockAxis.Value;
			lazyLock.lockAxis = null;
		}
		// After a reset every lockable axis counts as locked, and any pending lockedAxis is
		// dropped.
		lockedAxis = lockAxis;
		lazyLock.lockedAxis = null;
	}

	public void ClearLockedAxis(AXIS axis)
	{
		// Computed from the current lockedAxis at call time: a locked XYZR cleared with XR becomes
		// YZ at the next update.
		lazyLock.lockedAxis = lockedAxis & ~axis;
	}

	public void SetLockAxis(AXIS axis)
	{
		lazyLock.lockAxis = axis;

		lastSpeed = Vector3.zero;
		elapsed = 0f;
	}

	public void ShakeClash(float delay, int order, bool restartFlag)
	{
		playCamera.ShakeClash(delay, order, restartFlag);
	}

	public void LerpFocus(Vector3 offset)
	{
		playCamera.LerpFocus(offset);
	}

	public Transform GetSpotNode(CameraSpotNode.NODETYPE type)
	{
		return spotNode.GetSpotNode(type);
	}

	public Transform GetSpotNode(bool npc)
	{
		return spotNode.GetRandomNode(npc);
	}


	private bool UpdatePosition(ref float src, float target, float offset, AXIS flag)
	{
		if((lockedAxis & flag) == flag)
		{
			src = target;
			return false;
		}

		// Velocity pointing away from the target, left over from an overshoot, snaps a lockable
		// axis straight onto it.
		if((src <= target && offset < 0f) || (src >= target && offset > 0f))
		{
			if((lockAxis & flag) == flag)
			{
				src = target;
				lockedAxis |= flag;
				return true;
			}
		}

		float next = src + offset;

		// Reaching or passing the target in this step snaps the value to it and returns true,
		// whether or not the axis then locks.
		if((src <= target && target <= next) || (next <= target && target <= src))
		{
			src = target;
			if((lockAxis & flag) == flag)
				lockedAxis |= flag;
			return true;
		}

		src = next;
		return false;
	}
}
