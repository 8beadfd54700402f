using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	public void DestroyDontDestory()
	{
		Destroy (gameObject);
	}

	private void OnApplicationQuit()
	{
		CommonDebugLog.Log("Application ending after " + Time.time + " seconds");

		// DB接続を切断
		DBConnection.Instance.Close();
	}
}
