// Stand-in for Unity's Time: simulated clock advanced by Engine.Step.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static double fixedNow;
		internal static float dt;
		internal static float unscaledDt;
		internal static double realNow;
		internal static double levelLoadTime;
		internal static bool inFixed;
		internal static float smoothDt = 0.02f;
		static float scale = 1f;
		static float fixedDt = 0.02f;

		public static float time
		{
			get { return (float)(inFixed ? fixedNow : now); }
		}

		public static float deltaTime
		{
			get { return inFixed ? fixedDt : dt; }
		}

		public static float unscaledDeltaTime
		{
			get { return unscaledDt; }
		}

		public static float smoothDeltaTime
		{
			get { return smoothDt; }
		}

		public static float fixedDeltaTime
		{
			get { return fixedDt; }
			set { fixedDt = value; }
		}

		public static float fixedTime
		{
			get { return (float)fixedNow; }
		}

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)realNow; }
		}

		public static float timeSinceLevelLoad
		{
			get { return (float)((inFixed ? fixedNow : now) - levelLoadTime); }
		}

		public static int frameCount { get; internal set; }

		// Clock for timers (WaitForSeconds, Invoke, delayed Destroy); Slack lets 6 x 0.02 s reach 0.12 s despite float steps.
		internal const double Slack = 1e-5;

		internal static double Clock
		{
			get { return inFixed ? fixedNow : now; }
		}

		internal static void Reset()
		{
			now = fixedNow = realNow = levelLoadTime = 0.0;
			dt = unscaledDt = 0f;
			smoothDt = 0.02f;
			scale = 1f;
			frameCount = 0;
		}

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDt = step;
			dt = step * scale;
			now += dt;
			realNow += step;
			smoothDt += (dt - smoothDt) * 0.2f;
		}
	}
}
