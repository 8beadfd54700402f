/*
 * Forwards Unity log messages of type Error or Exception to LineManager.SendNeloLog, tagged with
 * the current scene and the last Growthy event type, and drops all other log types. The callback
 * is registered while the component is enabled and cleared when it is disabled.
 */
using UnityEngine;

public class LRNeloLogManager : GameObjectSingleton<LRNeloLogManager>
{
	void OnEnable() 
	{
		Application.RegisterLogCallback(HandleLog);
	}

	void OnDisable() 
	{
		Application.RegisterLogCallback(null);
	}

	void HandleLog(string logString, string stackTrace, LogType type)
	{
		LRSceneType scene = (LRSceneType)Application.loadedLevel;
		string log = string.Format("[{0}] : {1} \n\n {2}", scene.ToString(), logString, stackTrace);
		if (type == LogType.Error )
		{
			LineManager.SendNeloLog( LGNeloLogLevel.error,  1, log, LRGrowthyManager.GetGlowthyEventType(), "Application Error Log");
		}
		else if (type == LogType.Exception )
		{
			LineManager.SendNeloLog( LGNeloLogLevel.fatal,  1, log, LRGrowthyManager.GetGlowthyEventType(), "Application Exception Log");
		}
	}
}
