// Stand-in for ClockStone Audio Toolkit's SingletonMonoBehaviour<T>: Instance is the live component of type T
// in the scene, or null when there is none.
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = (T)FindObjectOfType(typeof(T));
			return instance;
		}
	}
}
