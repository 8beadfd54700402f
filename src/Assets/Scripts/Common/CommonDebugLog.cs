using System.Diagnostics;
using Debug = UnityEngine.Debug;

// Debug log that only a file with "#define COMMON_DEBUG_LOG" compiles into calls
public static class CommonDebugLog
{
	public static bool IsEnable()
	{
		return Debug.isDebugBuild;
	}

	[Conditional("COMMON_DEBUG_LOG")]
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	[Conditional("COMMON_DEBUG_LOG")]
	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	[Conditional("COMMON_DEBUG_LOG")]
	public static void LogError(object message)
	{
		Debug.LogError(message);
	}

	public static void LogException(string message)
	{
		Debug.LogError(message);
	}
}
