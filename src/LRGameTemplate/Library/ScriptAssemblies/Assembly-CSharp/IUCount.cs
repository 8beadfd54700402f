/*
 * Shows a full-screen countdown popup that steps through countTexts one real-time second each and
 * then hides. OnCompleteShow blocks the pause button and starts the countdown; OnCompleteHide
 * allows pausing again. In NONE mode the finish raises GameRebirthCountFinished. In PAUSE mode it
 * resumes the game at normal time scale and stops sound that the player has turned off.
 */
using UnityEngine;
using System.Collections;



public class IUCount : UEPopup
{
    public enum CountType
    {
        NONE,
        PAUSE,
    }

	private const float NORMAL_TIME_SCALE = 1f;

	[SerializeField]
	private GameObject[] countTexts;

	/// <summary>
	/// Stored by Show before the show tween starts, because FinishCount reads it only after the
	/// countdown ends.
	/// </summary>
	private CountType countType;

	public override bool Closeable
	{
		get
		{
			return false;
		}
	}

	public static void ShowPop(CountType countType = CountType.NONE)
	{
		LRUIManager.GetInstantiateComponent<IUCount>(UIComponents.INGAME_COUNT_POP).Show(countType);
	}

	protected override void OnCompleteShow(object[] onCompleteParms)

	{
		// Disables the pause button first, so the countdown cannot be paused partway through.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam[]{new EventParam(false)});
		
		base.OnCompleteShow(onCompleteParms);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_gameover_counting_c));
		StartCoroutine(ShowCountDown());
	}

	protected override void OnCompleteHide(object[] onCompleteParms)
	{
		base.OnCompleteHide(onCompleteParms);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePauseEnable, new EventParam[]{new EventParam(true)});
	}
	
	public void Show(CountType countType)
	{
		this.countType = countType;
		base.Show(DEFAULT_TWEEN_DURATION, true);
	}

	private IEnumerator ShowCountDown()
	{
		int count;
		
		for (count = 0; count < countTexts.Length; ++count)
		{
			SetCountImage(count);
			// Waits in real time because the game can still be paused, and therefore time-scaled,
			// while this countdown runs.
			yield return StartCoroutine(WaitForRealSeconds(1f));
		}

		FinishCount();
	}

	/// <summary>
	/// Counts time with realtimeSinceStartup and yields one frame at a time, so Time.timeScale does
	/// not affect the wait.
	/// </summary>
	IEnumerator WaitForRealSeconds(float seconds)
	{
		float startTime = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < startTime + seconds)
		{
			yield return null;
		}
	}

	/// <summary>
	/// Shows the current entry and hides the one before it, so only one entry is visible at a time.
	/// The last entry stays on until the popup hides.
	/// </summary>
	private void SetCountImage(int count)
	{
		countTexts[count].SetActive(true);
		
		if (count - 1 >= 0)
		{
			countTexts[count - 1].SetActive(false);
		}
	}

	private void FinishCount()
	{
		base.Hide(DEFAULT_TWEEN_DURATION, true);

		switch (countType)
		{
			case CountType.NONE:
				EventManager.InvokeEvent(EventManager.EVENTTYPE.GameRebirthCountFinished, new EventParam[]{});
				break;
			case CountType.PAUSE:
				// Unpauses the game and resets the time scale to 1 before sorting out the audio.
				InGameManager.GamePause(false);
				InGameManager.SetTimeScale(NORMAL_TIME_SCALE);

				if (!GameObjectSingleton<SoundManager>.Instance.IsMusicPlay)
				{
					 GameObjectSingleton<SoundManager>.Instance.StopBGM();
				}

				if (!GameObjectSingleton<SoundManager>.Instance.IsEffectPlay)
				{
	                // With effects turned off, stops every paused non-BGM audio object so none of
	                // them resumes later.
	                foreach (AudioObject audio in GameObject.FindObjectsOfType<AudioObject>())
	                {
						if (audio.category.Name.Equals("BGM"))
			    			continue;
							
	                    if (audio.IsPaused(true))
	                    {
	                        audio.Stop();
	                    }
	                }
				}
				break;
		}
	}
}
