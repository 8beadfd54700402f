/*
 * Shows the episode-mission button as either a locked or an unlocked canvas, plus optional notice
 * marks. Setting Locked redraws the button through SetData. PlayUnlock instead changes the flag
 * and crossfades the two canvases as an animation. When unlocked, only the child matching the
 * current theme is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MULobbyTopEpisodeButton : MonoBehaviour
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

	[SerializeField]
	private GameObject[] themeButtons;

	private bool isLocked = true;
	public bool Locked
	{
		get { return isLocked; }
		// The setter redraws immediately, but PlayUnlock writes isLocked directly and skips this
		// redraw.
		set { isLocked = value; SetData(); }
	}

	public void ShowButton(bool show)
	{
		// Hides the button through the CanvasGroup on this object rather than deactivating it, so
		// the object stays active while it can't be seen or clicked.
		this.GetComponent<CanvasGroup>().alpha = (show) ? 1 : 0;
		this.GetComponent<CanvasGroup>().interactable = show;
		this.GetComponent<CanvasGroup>().blocksRaycasts = show;
	}

	public void ShowMark(bool show)
	{
		if(mark)
			mark.SetActive(show);
	}

	public void ShowNewMark(bool show)
	{
		if(newMark)
			newMark.SetActive(show);
	}

	public void PlayUnlock()
	{
		isLocked = false;

		// The flag is already cleared before this check, so a missing animator or effect still
		// unlocks the button but skips all visuals.
		if(unLockAnimator == null || unLockEffect == null)
		{
			return;
		}

		unLockAnimator.Play("Play");
		unLockEffect.Play(true);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_tuto_open_shop));

		enableCanvas.gameObject.SetActive(true);
		disableCanvas.gameObject.SetActive(true);
		// Both canvases are activated first so the enabled canvas can fade from 0 to 1 while the
		// disabled canvas fades from 1 to 0.
		enableCanvas.GetComponent<STweenAlpha>().Begin(0, 1, SimpleTweener.EasingType.LinearEasing);
		disableCanvas.GetComponent<STweenAlpha>().Begin(1, 0, SimpleTweener.EasingType.LinearEasing);
	}

	private void SetData()
	{
		enableCanvas.gameObject.SetActive(!this.Locked);
		disableCanvas.gameObject.SetActive(this.Locked);

		enableCanvas.alpha = (isLocked) ? 0 : 1;
		disableCanvas.alpha = (isLocked) ? 1 : 0;
		
		// The unlock animator object exists only while the button is locked.
		unLockAnimator.gameObject.SetActive(isLocked);
		
		if(isLocked)
		{
			return;
		}

		// Needs at least four themeButtons, in the order garden, space, west, forest, and only one
		// of them is shown for the current ThemeNo.
		themeButtons[0].SetActive(GameInfoManager.ThemeNo == LRThemeNo.GARDEN);
		themeButtons[1].SetActive(GameInfoManager.ThemeNo == LRThemeNo.SPACE);
		themeButtons[2].SetActive(GameInfoManager.ThemeNo == LRThemeNo.WEST);
		themeButtons[3].SetActive(GameInfoManager.ThemeNo == LRThemeNo.FOREST);
	}
}
