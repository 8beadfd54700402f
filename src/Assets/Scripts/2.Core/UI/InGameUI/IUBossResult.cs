/*
 * Boss result panel with two outcomes that share one hide path. ShowTimeUp shows the fail art, and
 * ShowClear shows the clear art and counts coin and score up from zero in Update. Both schedule
 * Hide after four seconds and fade out the current BGM. Hide raises GameBossClearUITriggerFinished
 * whichever outcome was shown, and the looping effects stop only once the hide tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class IUBossResult : IUInstanceContainer
{
	private const float TWEEN_DURATION = 0.3f;
	private const float VALUE_TWEEN_DURATION = 1.5f;
	private const float SHOW_DURATION = 4.0f;

	[SerializeField] private CanvasGroup clear;
	[SerializeField] private CanvasGroup fail;

	[SerializeField] private STweenScale coinTweenScale;
	[SerializeField] private STweenScale scoreTweenScale;

	[SerializeField] private Text coinText;
	[SerializeField] private Text scoreText;
	[SerializeField] private Text percentText;

	[SerializeField] private STweenRotate circleEffect;
	[SerializeField] private STweenPositionX timeUpEffect;

	/// <summary>
	/// Eased 0 to 1 progress created by ShowClear; Update multiplies the stored totals by it.
	/// </summary>
	private TweenLerp<float> valueTweenValue;

	float coinValue;
	float scoreValue;
	private SimpleTweener valueTween = new SimpleTweener();

	protected override void OnFinishHide(object[] onCompleteParams)
	{
		base.OnFinishHide(null);

		circleEffect.Stop();
		timeUpEffect.Stop();
	}	

	protected override void Update()
	{
		base.Update();

		if (!valueTween.Completed)
		{
			valueTween.Update(Time.deltaTime);

			// Example: a coin total of 1234 at progress 0.5 shows 617; the text is floored, so the
			// last frame lands on the full total.
			float newCoin = coinValue * valueTweenValue.Value;
			float newScore = scoreValue * valueTweenValue.Value;

			coinText.text = Mathf.FloorToInt(newCoin).ToString("n0");
			scoreText.text = Mathf.FloorToInt(newScore).ToString("n0");
		}
	}

	public void ShowTimeUp()
	{
		// Time-up shows with no delay, while ShowClear waits 0.5 seconds first.
		GetTweener().Delay(0f);
		Show(TWEEN_DURATION);

		clear.alpha = 0f;
		fail.alpha = 1f;

		timeUpEffect.Begin();

		Invoke("Hide", SHOW_DURATION);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_boss_fail));

		// The BGM fades over one second and then stops; this is skipped when nothing is playing.
		if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM != null)
		{
			GameObjectSingleton<SoundManager>.Instance.CurrentBGM.stopAfterFadeOut = true;
			GameObjectSingleton<SoundManager>.Instance.CurrentBGM.FadeOut(1f);
		}
	}

	public void ShowClear(float coin, float score, float percent)
	{
		GetTweener().Delay(0.5f);
		Show(TWEEN_DURATION);

		clear.alpha = 1f;
		fail.alpha = 0f;

		circleEffect.Begin();

		Invoke("Hide", SHOW_DURATION);

		coinText.text = "0";
		scoreText.text = "0";
		// Percent is floored before it goes into the localized bonus text, so 87.9 shows as 87.
		percentText.text = string.Format(LRLocalize.GetText(LRLanguage.TextType.INGAME_WORD_SALLY_TIME_BONUS), Mathf.Floor(percent));

		coinValue = coin;
		scoreValue = score;

		// Both texts are set to 0 first so the count starts from zero. The linear tween then
		// drives Update for 1.5 seconds and calls OnCompleteValue at the end.
		valueTween.Reset(VALUE_TWEEN_DURATION, SimpleTweener.EasingType.LinearEasing, OnCompleteValue);
		valueTweenValue = valueTween.CreateTween(0f, 1f);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_score));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_v_sallyclear));

		if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM != null)
		{
			GameObjectSingleton<SoundManager>.Instance.CurrentBGM.stopAfterFadeOut = true;
			GameObjectSingleton<SoundManager>.Instance.CurrentBGM.FadeOut(1f);
		}
	}

	private void Hide()
	{
		GetTweener().Delay(0f);
		Hide(TWEEN_DURATION);

		EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBossClearUITriggerFinished);
	}	                

	private void OnCompleteValue(object[] onCompleteParams)
	{
		GameObjectSingleton<SoundManager>.Instance.Stop(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_score));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_score_done));
		coinTweenScale.Begin();
		scoreTweenScale.Begin();
	}
}
