/*
 * Plays the start button's animation on click and, after 0.4 seconds, opens the ready popup. An
 * event-block popup is shown for that wait and hidden after the ready popup opens, and the guide
 * arrow is hidden.
 */
using System.Collections;
using UnityEngine;

public class MULobbyStartButton : MonoBehaviour
{
	[SerializeField]
	private Animator buttonAnimator;

	[SerializeField]
	private GameObject arrowObject;

	public void OnClickStart()
	{
		StartCoroutine(PlayStartButton());
	}

	public void ShowArrow()
	{
		if (arrowObject != null)
		{
			arrowObject.SetActive(value: true);
		}
	}

	private IEnumerator PlayStartButton()
	{
		MUCommonEventBlockPop.ShowPop();
		if (arrowObject != null)
		{
			arrowObject.SetActive(value: false);
		}
		buttonAnimator.Play("Play");
		yield return new WaitForSeconds(0.4f);
		MUCommonReadyPop.ShowPop();
		MUCommonEventBlockPop.HidePop();
	}
}
