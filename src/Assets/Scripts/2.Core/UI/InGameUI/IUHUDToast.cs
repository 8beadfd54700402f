/*
 * Queued HUD toasts for theme best score, world best score and trophy clear. A request shows at
 * once unless a toast is already on screen or boss mode is active; in those cases it is queued,
 * and ToastUIShowAgain shows one queued toast on demand. A toast slides in, stays three seconds
 * and slides out. The slide-out completion then shows the next queued toast, or clears the panels
 * and resets Showing, so Showing stays true across a chain of toasts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class IUHUDToast : MonoBehaviour
{
	private struct ToastMessage
	{
		public EventManager.eToastView type;
		public EventParam[] pars;
	}

	/// <summary>
	/// Both positions share y 430, so the slide moves only along x, from 0 to -350.
	/// </summary>
	private readonly Vector3 HidePos = new Vector3(0, 430f, 0f);
	private readonly Vector3 ShowPos = new Vector3(-350f, 430f, 0f);

	private const float TOAST_SHOW_DURATION = 3f;

	/// <summary>
	/// Holds each toast's whole pars array so it can be shown later exactly as requested.
	/// </summary>
	private Queue<ToastMessage> toastQueue = new Queue<ToastMessage>();

	[SerializeField] private CanvasGroup highScoreToast;
	[SerializeField] private Text myHighScoreText;

	[SerializeField] private CanvasGroup bestScoreToast;
	[SerializeField] private Text myBestScoreText;

	[SerializeField] private CanvasGroup trophyCompleteToast;
	[SerializeField] private Image trophyIcon;

	private bool Showing = false;

	private IEnumerator Start()
	{
		while (!GameObjectSingleton<EventManager>.Loaded) yield return null;

		EventManager.RegisterListener(EventManager.EVENTTYPE.ToastUIShowAgain, ToastUIShowAgain);
		EventManager.RegisterListener(EventManager.EVENTTYPE.ToastUIShowRequest, ToastUIShowRequest);
	}

	private void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.ToastUIShowAgain, ToastUIShowAgain);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.ToastUIShowRequest, ToastUIShowRequest);
	}

	private bool CanShowToast()
	{
		if (InGameManager.BossPlayMode)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Shows the oldest queued toast when the queue is not empty and boss mode is off; otherwise
	/// nothing happens and the queue is kept.
	/// </summary>
	public void ToastUIShowAgain(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (toastQueue.Count > 0 && CanShowToast())
		{
			ToastMessage queue = toastQueue.Dequeue();
			ShowToast(queue.type, queue.pars);
		}
	}

	private void ToastUIShowRequest(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		EventManager.eToastView toastType = (EventManager.eToastView)pars[0].ival;

		if (Showing || !CanShowToast())
		{
			ToastMessage newToast = new ToastMessage();
			newToast.type = toastType;
			newToast.pars = pars;

			toastQueue.Enqueue(newToast);
		}
		else
		{
			ShowToast(toastType, pars);
		}
	}

	private void ShowToast(EventManager.eToastView toastType, EventParam[] pars)
	{
		// All three panels are hidden first so only the selected one is visible. An unrecognised
		// type returns after this and the popup sound, leaving Showing and the tween untouched.
		ClearToast();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_toast_popup_a));

		if (toastType == EventManager.eToastView.THEME_BEST_SCORE)
		{
			highScoreToast.alpha = 1f;
			myHighScoreText.text = InGameParameters.ThemeBestScore.ToString("n0");
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_toast_score));
		}
		else if (toastType == EventManager.eToastView.TROPHY_CLEAR)
		{
			// Trophy requests must carry the mission in pars[1].
			LREpisodeMission mission = (LREpisodeMission)pars[1].oval;

			trophyCompleteToast.alpha = 1f;
			trophyIcon.sprite = MUMissionSpriteManager.GetSprite(mission.category);
			trophyIcon.SetNativeSize();
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_toast_trophy));
		}
		else if (toastType == EventManager.eToastView.BEST_SCORE)
		{
			bestScoreToast.alpha = 1f;
			myBestScoreText.text = InGameParameters.WorldBestScore.ToString("n0");
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_toast_score_best));
		}
		else
		{
			return;
		}

		Showing = true;

		// The completion callback is set again on each show because HideToast replaces it for the
		// slide-out.
		GetComponent<STweenPosition>().OnComplete = OnCompleteShowToast;
		GetComponent<STweenPosition>().Begin(HidePos, ShowPos, SimpleTweener.EasingType.LinearEasing);
	}

	private void OnCompleteShowToast(object[] onCompleteParms)
	{
		StartCoroutine(HideToast());
	}

	private IEnumerator HideToast()
	{
		yield return new WaitForSeconds(TOAST_SHOW_DURATION);

		GetComponent<STweenPosition>().OnComplete = delegate (object[] onCompleteParms)
		{
			// Boss mode is checked again here, so queued toasts wait for a later ToastUIShowAgain
			// if boss mode began in the meantime.
			if (toastQueue.Count > 0 && CanShowToast())
			{
				ToastMessage queue = toastQueue.Dequeue();
				ShowToast(queue.type, queue.pars);
			}
			else
			{
				ClearToast();
				Showing = false;
			}
		};

		GetComponent<STweenPosition>().Begin(ShowPos, HidePos, SimpleTweener.EasingType.LinearEasing);
	}

	private void ClearToast()
	{
		highScoreToast.alpha = 0f;
		bestScoreToast.alpha = 0f;
		trophyCompleteToast.alpha = 0f;
	}
}
