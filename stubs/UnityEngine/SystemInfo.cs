// Stand-in for Unity's SystemInfo: a fixed description of a mid-range Android phone of the game's time.
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 2048; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return "ARMv7 VFPv3 NEON"; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static string graphicsDeviceName { get { return "Adreno (TM) 330"; } }
		public static string graphicsDeviceVendor { get { return "Qualcomm"; } }
		public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static int graphicsPixelFillrate { get { return 2000; } }
	}
}
