// Stand-in for Unity's Light, LightmapSettings/LightmapData (Unity 4 near/far maps) and RenderSettings: values kept.
namespace UnityEngine
{
	public enum FogMode
	{
		Linear = 1,
		Exponential,
		ExponentialSquared
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar;
		public Texture2D lightmapNear;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Color fogColor = Color.gray;
		public static float fogDensity = 0.01f;
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static float haloStrength = 0.5f;
		public static float flareStrength = 1f;
		public static float flareFadeSpeed = 3f;
		public static Material skybox;
	}
}
