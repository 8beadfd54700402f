/*
 * Plays the tutorial open sound once when the object starts, then ends the coroutine.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class MUTutorialItemOpen : MonoBehaviour
{
	IEnumerator Start()
    {
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_tuto_open));
		yield break;
	}

}
