/*
 * Serializable camera settings: two damping values for the run camera, and camera move entries
 * with a key, time, delay and reverse flag.
 */
using UnityEngine;

//게임 카메라 정보
[System.Serializable]
public class RunCameraValue
{
	public float dampingVertical;
	public float dampingHeight;
}

[System.Serializable]
public class CameraMoveData
{
	public string key;
	public float time;
	public float delay = 0.0f;
	public bool isReversed;

	public CameraMoveData(string key, float time, bool isReversed, float delay = 0.0f)
	{
		this.key = key;
		this.time = time;
		this.isReversed = isReversed;
		this.delay = delay;
	}
}
