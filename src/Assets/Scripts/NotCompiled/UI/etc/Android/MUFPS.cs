/*
 * Shows a smoothed frame rate in a UI Text and through OnGUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour 
{
	private const int CHECK_INTERVAL = 50;

	public Text text;

	public float fps;
	private float deltaTime = 0.0f;

	int nextCheckCount = CHECK_INTERVAL;

	void Start()
	{
	}

	void Update()
	{
		// Moving average: each frame closes 10% of the gap to the latest frame time.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	void LateUpdate()
	{
		// Post-decrement: starting from 50, the check passes on the 52nd call, and then every 52
		// frames.
		if(nextCheckCount-- < 0) 
		{
			float fps = 1.0f / deltaTime ;

			if(text != null)text.text = string.Format("FPS : {0:0.0}", fps);
			this.fps = fps;

			nextCheckCount = CHECK_INTERVAL;
		}
	}

	void OnGUI()
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label("FPS : " + fps);
		GUILayout.EndHorizontal();
	}
}
