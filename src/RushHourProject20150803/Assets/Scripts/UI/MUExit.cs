/*
 * Destroys any found DontDestroyOnLoad object on start, logs failures by stack trace, then quits
 * the application.
 */
#define COMMON_DEBUG_LOG

using UnityEngine;

public class MUExit : MonoBehaviour
{
	private void Start()
	{
		try
		{
			if(FindObjectOfType<DontDestroyOnLoad>() != null)
			{
				FindObjectOfType<DontDestroyOnLoad>().DestroyDontDestory();
			}
		}
		catch(System.Exception e)
		{
			CommonDebugLog.Log(e.StackTrace);
		}
		Application.Quit();
	}
}
