// Stand-in for Unity's Application: platform facts, paths, level loading, log callback, Quit.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static int level = -1;
		internal static string levelName = "";
		internal static LogCallback logCallback;

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static bool isEditor
		{
			get { return Engine.IsEditor; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static string dataPath
		{
			get { return Path.GetDirectoryName(Engine.ResourcesRoot.TrimEnd('/', '\\')); }
		}

		public static string persistentDataPath
		{
			get { return Engine.PersistentDataPath; }
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static int targetFrameRate { get; set; }

		public static ThreadPriority backgroundLoadingPriority { get; set; }

		public static int loadedLevel
		{
			get { return level; }
		}

		public static string loadedLevelName
		{
			get { return levelName; }
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return PlayerLoop.QueueLoad(index);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return PlayerLoop.QueueLoad(SceneIndex(name));
		}

		internal static int SceneIndex(string name)
		{
			foreach (var e in Engine.scenes)
				if (e.Value.name == name)
					return e.Key;
			return -1;
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		public static void Quit()
		{
			PlayerLoop.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[Application.OpenURL] " + url);
		}
	}
}
