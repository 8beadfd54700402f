/*
 * Plays the intro cut scene as a popup. ShowPop instantiates and shows it, and when the fade-in
 * finishes, OnCompleteShow starts PlayCutScene. PlayCutScene steps through three scenes on fixed
 * timings, fades a white overlay in and out around hiding the body, then hides the popup. The skip
 * button stays hidden until SetCanSkip is called. A skip then stops the stored coroutine, runs the
 * same white fade and hide through PlaySkip, and stops the intro music if it is playing.
 */
using UnityEngine;

public class MUIntroPop : UEPopup
{
	[SerializeField]
	float durStart = 0.1f;
	[SerializeField]
	float durScene1 = 4.5f;
	[SerializeField]
	float durScene2 = 4.5f;
	[SerializeField]
	float durScene3 = 2.5f;

	[SerializeField]
	GameObject skipButton;
	[SerializeField]
	GameObject scene1;
	[SerializeField]
	GameObject scene2;
	[SerializeField]
	GameObject scene3;
	[SerializeField]
	GameObject whiteOut;

	AudioObject audioObj;
	bool canSkip = false;
	/// <summary>
	/// Kept so OnClickSkip can stop this exact coroutine instance.
	/// </summary>
	System.Collections.IEnumerator cutSceneRoutine;
	
	public static MUIntroPop ShowPop()
	{
		MUIntroPop pop = LRUIManager.GetInstantiateComponent<MUIntroPop>(UIComponents.MENU_INTRO_POP);
		pop.Show();
		return pop;
	}

	protected override void OnCompleteShow(object[] onCompleteParms)
	{
		base.OnCompleteShow(onCompleteParms);

		cutSceneRoutine = PlayCutScene();
		StartCoroutine(cutSceneRoutine);
	}

	/// <summary>
	/// Declared with new, so it runs only when called through a MUIntroPop reference. It makes the
	/// body fully visible at unit scale and fades it from alpha 0 to 1, calling OnCompleteShow at
	/// the end.
	/// </summary>
	public new void Show()
	{
		initialized = true;
		
		popBody.GetComponent<CanvasGroup>().alpha = 1;
		popBody.transform.localScale = Vector3.one;
		
		alphaTweener.Reset(DEFAULT_TWEEN_DURATION, new EasingObject.EasingPosition(EasingObject.CircEasingOut), OnCompleteShow);
		alphaTweenValue = alphaTweener.CreateTween(0f, 1f);

		skipButton.SetActive(false);
	}

	public void SetCanSkip()
	{
		skipButton.SetActive(true);
		canSkip = true;
	}

	public void OnClickSkip()
	{
		// canSkip is cleared before PlaySkip starts, so repeated clicks run the skip only once.
		if(!canSkip) return;
		canSkip = false;

		if(cutSceneRoutine != null)
		{
			StopCoroutine(cutSceneRoutine);
		}
		StartCoroutine(PlaySkip());
	}

	System.Collections.IEnumerator PlayCutScene()
	{
		yield return new WaitForSeconds(durStart);
		
		// Runs alongside the scenes; the music starts half a second later, and only when music is
		// enabled.
		StartCoroutine(PlaySound());

		scene1.SetActive(true);
		yield return new WaitForSeconds(durScene1);
		scene1.SetActive(false);

		scene2.SetActive(true);
		yield return new WaitForSeconds(durScene2);
		scene2.SetActive(false);

		scene3.SetActive(true);
		yield return new WaitForSeconds(durScene3);
		scene3.SetActive(false);

		whiteOut.GetComponent<STweenAlpha>().Begin(0, 1);
		yield return new WaitForSeconds(whiteOut.GetComponent<STweenAlpha>().Duration);

		popBody.gameObject.SetActive(false);

		whiteOut.GetComponent<STweenAlpha>().Begin(1, 0);
		yield return new WaitForSeconds(whiteOut.GetComponent<STweenAlpha>().Duration);

		Hide(DEFAULT_TWEEN_DURATION);
	}

	System.Collections.IEnumerator PlaySound()
	{
		yield return new WaitForSeconds(0.5f);

		if(GameObjectSingleton<SoundManager>.Instance.IsMusicPlay)
		{
			audioObj = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_intro));
		}
	}

	System.Collections.IEnumerator PlaySkip()
	{
		whiteOut.GetComponent<STweenAlpha>().Begin(0, 1);
		yield return new WaitForSeconds(whiteOut.GetComponent<STweenAlpha>().Duration);
		
		popBody.gameObject.SetActive(false);
		
		whiteOut.GetComponent<STweenAlpha>().Begin(1, 0);
		yield return new WaitForSeconds(whiteOut.GetComponent<STweenAlpha>().Duration);
		
		Hide(DEFAULT_TWEEN_DURATION);

		if(audioObj != null && audioObj.IsPlaying())
		{
			audioObj.Stop();
			audioObj = null;
		}
	}
}
