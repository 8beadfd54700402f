/*
 * Presents a lobby top-bar button in a locked or unlocked look by toggling two canvas groups, with
 * optional mark and new-mark badges. Setting Locked stores the flag and reapplies the visuals at
 * once. PlayUnlock clears the flag and cross-fades the two canvases while playing an animation and
 * a particle effect.
 */
using UnityEngine;

public class MULobbyTopButton : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup enableCanvas;

	[SerializeField]
	private CanvasGroup disableCanvas;

	[SerializeField]
	private Animator unLockAnimator;

	[SerializeField]
	private ParticleSystem unLockEffect;

	[SerializeField]
	private GameObject mark;

	[SerializeField]
	private GameObject newMark;

	/// <summary>
	/// Starts locked, but the visuals reflect it only after Locked is set, since SetData is not
	/// called on startup.
	/// </summary>
	private bool isLocked = true;

	public bool Locked
	{
		get
		{
			return isLocked;
		}
		set
		{
			isLocked = value;
			SetData();
		}
	}

	public void ShowButton(bool show)
	{
		// Hiding through alpha, interactable and blocksRaycasts leaves the object active while
		// making it invisible and unclickable. A CanvasGroup must be on the same object.
		GetComponent<CanvasGroup>().alpha = ((!show) ? 0f : 1f);
		GetComponent<CanvasGroup>().interactable = show;
		GetComponent<CanvasGroup>().blocksRaycasts = show;
	}

	public void ShowMark(bool show)
	{
		// Unity's bool conversion is false for an unassigned or destroyed object, so both marks
		// are optional.
		if ((bool)mark)
		{
			mark.SetActive(show);
		}
	}

	public void ShowNewMark(bool show)
	{
		if ((bool)newMark)
		{
			newMark.SetActive(show);
		}
	}

	public void PlayUnlock()
	{
		isLocked = false;
		// The flag is cleared even when the animator or effect is missing, and then the look does
		// not change. Both canvases are activated so one can fade in while the other fades out.
		if (!(unLockAnimator == null) && !(unLockEffect == null))
		{
			unLockAnimator.Play("Play");
			unLockEffect.Play(withChildren: true);
			enableCanvas.gameObject.SetActive(value: true);
			disableCanvas.gameObject.SetActive(value: true);
			enableCanvas.GetComponent<STweenAlpha>().Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
			disableCanvas.GetComponent<STweenAlpha>().Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);
		}
	}

	private void SetData()
	{
		enableCanvas.gameObject.SetActive(!Locked);
		disableCanvas.gameObject.SetActive(Locked);
		enableCanvas.alpha = ((!isLocked) ? 1f : 0f);
		disableCanvas.alpha = ((!isLocked) ? 0f : 1f);
		// The unlock animator's object stays visible only while the button is locked.
		unLockAnimator.gameObject.SetActive(isLocked);
	}
}
