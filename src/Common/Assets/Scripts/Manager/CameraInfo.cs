using UnityEngine;

// Put on the main camera: the global directional light turns with it (GlobalDirLight), lit from mainLightDir.
public class CameraInfo : MonoBehaviour
{
	public Vector3 mainLightDir = Vector3.forward;

	public Transform cachedTransform { get; private set; }

	private static GlobalDirLight s_GlobalDirLight;
	private static CameraInfo s_MainCamInfo;

	public static void SetGlobalDirLight(GlobalDirLight globalDirLight)
	{
		s_GlobalDirLight = globalDirLight;
		if (s_GlobalDirLight != null && s_MainCamInfo != null)
			s_GlobalDirLight.SetMainCameraInfo(s_MainCamInfo);
	}

	void Awake()
	{
		cachedTransform = transform;
	}

	void OnEnable()
	{
		s_MainCamInfo = this;
		if (s_GlobalDirLight != null)
			s_GlobalDirLight.SetMainCameraInfo(this);
	}

	void OnDisable()
	{
		if (s_MainCamInfo == this)
			s_MainCamInfo = null;
	}

	void LateUpdate()
	{
		if (s_GlobalDirLight != null && s_MainCamInfo == this)
			s_GlobalDirLight.UpdateGlobalDirLightRotation();
	}
}
