// Stand-in for the Growthy analytics SDK (Growthy.Growthy): records what it is sent to the log and sends nothing.
using UnityEngine;

namespace Growthy
{
	public class Growthy
	{
		public enum GrowthySDKPhase
		{
			SANDBOX,
			ALPHA,
			REAL
		}

		public enum UserLoginType
		{
			GUEST_USER,
			AUTH_USER
		}

		private static bool initialized;
		private static bool started;

		public static void initialize(string appId, string configKey)
		{
			initialized = true;
			Debug.Log("[Growthy] initialize " + appId);
		}

		public static bool isInitialized()
		{
			return initialized;
		}

		public static bool getOfflineMode()
		{
			return true;
		}

		public static void start()
		{
			started = true;
			Debug.Log("[Growthy] start");
		}

		public static void stop()
		{
			started = false;
			Debug.Log("[Growthy] stop");
		}

		public static bool isStarted()
		{
			return started;
		}

		public static void setLoginUser(string userId, UserLoginType type)
		{
			Debug.Log("[Growthy] setLoginUser " + userId + " " + type);
		}

		public static void trackSequentialEvent(string eventName, string sequenceName)
		{
			Debug.Log("[Growthy] trackSequentialEvent " + eventName + " " + sequenceName);
		}

		public static void trackCustomEvent(string eventJson, string eventName)
		{
			Debug.Log("[Growthy] trackCustomEvent " + eventName + " " + eventJson);
		}

		public static void sendProfile(string profileJson, bool isUpdate)
		{
			Debug.Log("[Growthy] sendProfile " + (isUpdate ? "update " : "") + profileJson);
		}

		public static void flushAllEvents()
		{
			Debug.Log("[Growthy] flushAllEvents");
		}
	}
}
