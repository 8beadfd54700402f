/*
 * Turns the scene's main directional light to follow the main camera. Awake publishes the light
 * statically and stores its rotation. Start registers this component with CameraInfo. The light's
 * rotation is then the camera's rotation times a stored offset, and SetMainCameraInfo recomputes
 * that offset from the camera's light direction.
 */
using UnityEngine;

public class GlobalDirLight : MonoBehaviour
{
	public Transform cachedTransform { get; private set; }
	public Quaternion backupRotation { get; private set; }
	public static Light globalDirectionLight { get; private set; }

	void Awake()
	{
		globalDirectionLight = light;
		cachedTransform = transform;
		backupRotation = cachedTransform.rotation;
	}

	void Start()
	{
		CameraInfo.SetGlobalDirLight(this);
	}

	public void UpdateGlobalDirLightRotation()
	{
		if (null != cachedTransform && m_MainCamInfo)
			cachedTransform.rotation = m_MainCamInfo.cachedTransform.rotation * backupRotation;
	}

	public void SetMainCameraInfo(CameraInfo mainCamera)
	{
		m_MainCamInfo = mainCamera;
		// Replaces the offset from Awake, so the light direction is taken relative to the camera.
		backupRotation = Quaternion.LookRotation(mainCamera.mainLightDir);
	}

	private CameraInfo		m_MainCamInfo;
}
