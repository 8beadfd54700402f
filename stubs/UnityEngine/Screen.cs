// Stand-in for Unity's Screen: a 640x1136 portrait phone screen unless SetResolution changes it.
namespace UnityEngine
{
	public static class Screen
	{
		static int w = 640, h = 1136;

		public static int width { get { return w; } }
		public static int height { get { return h; } }

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			w = width;
			h = height;
		}
	}
}
