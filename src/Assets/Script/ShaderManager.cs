/*
 * Sets display and shader settings once, when the singleton wakes. Initialize runs
 * CheckResolution, CheckDevice and Adjust in that order. CheckResolution caps the width and frame
 * rate and applies the resolution. CheckDevice logs hardware information and sets quality to High.
 * Adjust applies GlobalShaderLOD to Shader.globalMaximumLOD and enables LOD only at Low.
 */
using UnityEngine;

//공용 쉐이더 매니져 클래스
public class ShaderManager : GameObjectSingleton<ShaderManager>
{
	public eShaderQuality GlobalShaderQuality
	{
		get { return m_GlobalShaderQuality; }
		set { m_GlobalShaderQuality = value; }
	}

	public eShaderLOD GlobalShaderLOD
	{
		get { return m_GlobalShaderLOD; }
		set { m_GlobalShaderLOD = value; }
	}

	public bool enableLOD
	{
		get { return m_bEnableLOD; }
	}

	protected override void Awake() 
	{
		base.Awake();
		Initialize();
	}

	private void Initialize() 
	{
		CheckResolution();
		CheckDevice();
		Adjust();
	}


	private void CheckResolution() 
	{
		CommonDebugLog.Log( string.Format( "Screen : {0}, {1}", Screen.width, Screen.height ) );
		// Screens at least 640 wide are set to 640 at 45 fps; narrower screens keep their width at
		// 30 fps.
		if ( Screen.width >= 640 ) 
		{
			Application.targetFrameRate = 45;
			screenWidth = 640;
		}
		else 
		{
			Application.targetFrameRate = 30;
			screenWidth = Screen.width;
		}
		// screenWidth is a float, so the division keeps fractions. A 1080x1920 screen gives
		// min(1920, 1136) = 1136, and a 480-wide screen gives 0.75 * 1136 = 852 or the screen
		// height if that is less.
		screenHeight = Mathf.Min( Screen.height,(int)((screenWidth / 640) * 1136 ));
		// Sets fullscreen and passes the target frame rate as the refresh-rate argument.
		Screen.SetResolution( (int)screenWidth, (int)screenHeight, true, Application.targetFrameRate );
		Debug.Log( string.Format( "Resolution : {0}, {1}", screenWidth, screenHeight ) );
		Debug.Log( string.Format( "Result Resolution : {0}, {1}", Screen.width, Screen.height ) );
	}

	private void CheckDevice() 
	{
		Debug.Log("DeviceInfo ====================\n");
		
		string strDeviceInfo = string.Format( "ShaderLevel : {0}\n" +
											  "MemorySize : {1}\n" +
											  "SystemMomorySize : {2}\n" +
											  "PixelFillrate : {3}",
											  SystemInfo.graphicsShaderLevel,
											  SystemInfo.graphicsMemorySize,
											 SystemInfo.systemMemorySize,
											 SystemInfo.graphicsPixelFillrate );
		CommonDebugLog.Log( strDeviceInfo );

		strDeviceInfo = string.Format( "\nDeviceName : {0}\n" +
										    "DeviceVendor : {1}\n" +
										    "DeviceVersion : {2}",
										    SystemInfo.graphicsDeviceName,
										    SystemInfo.graphicsDeviceVendor,
										    SystemInfo.graphicsDeviceVersion );
		CommonDebugLog.Log( strDeviceInfo );

		strDeviceInfo = string.Format( "\nProcessorCount : {0}\n" +
										    "ProcessorType : {1}\n",
										    SystemInfo.processorCount,
										    SystemInfo.processorType );
		CommonDebugLog.Log( strDeviceInfo );
	
		CheckAndroidPlayer();
		
		// Quality is set to High on every device, overriding the serialized Low default.
		GlobalShaderQuality = eShaderQuality.High;
	}

	private void DeviceCheckException( string strErrMsg ) 
	{
		CommonDebugLog.LogException( strErrMsg );
	}

	private bool CheckAndroidPlayer() 
	{
		return true;
	}

	private void Adjust() 
	{
		// Shaders whose LOD is above this cast enum value are skipped by Unity.
		Shader.globalMaximumLOD = (int)GlobalShaderLOD;

		if ( GlobalShaderLOD == eShaderLOD.Low ) 
			m_bEnableLOD = true;
		else 
			m_bEnableLOD = false;
	}

	[SerializeField]
	private eShaderQuality	m_GlobalShaderQuality = eShaderQuality.Low;

	[SerializeField]
	private eShaderLOD		m_GlobalShaderLOD = eShaderLOD.Low;

	private bool			m_bEnableLOD;

	private float			screenWidth;
	private float			screenHeight;

}
