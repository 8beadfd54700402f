/*
 * Waits 0.75 seconds, loads build scene 1 asynchronously, then shows the black cover on its
 * persistent object.
 */
using UnityEngine;
using System.Collections;

public class MUSplashUI : MonoBehaviour
{
	[SerializeField]
	private GameObject blackFrontObj;

	void Start()
	{
		DontDestroyOnLoad( gameObject );

		StartCoroutine( Run() );
	}

	IEnumerator Run()
	{
		yield return new WaitForSeconds( 0.75f );
		yield return Application.LoadLevelAsync( 1 );

		blackFrontObj.SetActive( true );
	}
}
