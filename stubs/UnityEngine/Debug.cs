// Stand-in for Unity's Debug: logs to the console and to Application's log callback.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild
		{
			get { return Engine.IsDebugBuild; }
		}

		static void Write(LogType type, object message, string stack)
		{
			string text = message == null ? "Null" : message.ToString();
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
			Notify(text, stack, type);
		}

		// An exception in a log callback is only printed, as Unity does not log it again.
		static bool inCallback;

		static void Notify(string text, string stack, LogType type)
		{
			Application.LogCallback cb = Application.logCallback;
			if (cb == null || inCallback)
				return;
			inCallback = true;
			try
			{
				cb(text, stack ?? "", type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[Exception in log callback] " + e);
			}
			finally
			{
				inCallback = false;
			}
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message, null);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message, null);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message, null);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message, null);
		}

		public static void LogException(Exception exception)
		{
			string text = exception.GetType().Name + ": " + exception.Message;
			Console.Error.WriteLine("[Exception] " + exception);
			Notify(text, exception.StackTrace, LogType.Exception);
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true)
		{
		}
	}
}
