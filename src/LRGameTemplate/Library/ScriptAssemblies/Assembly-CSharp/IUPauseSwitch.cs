/*
 * Animated on/off toggle that switches and saves one sound preference. Start reads the saved value
 * and places the knob and backgrounds without animation. OnClick flips the value, starts three
 * tweens (knob position and the two background alphas) and applies the setting to the
 * SoundManager. Update advances the tweens on unscaled time, so they animate while the game's time
 * scale is changed, such as during a pause.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IUPauseSwitch : MonoBehaviour
{

	public CanvasGroup onBackground;
	public CanvasGroup offBackground;
	public Image buttonImage;
	public Sprite onButtonSprite;
	public Sprite offButtonSprite;
	/// <summary>
	/// Chooses which saved preference this switch controls and which sound branch HandleData
	/// applies.
	/// </summary>
	public LRPreferType preferType;
	
	private SimpleTweener positionTween = new SimpleTweener();
	private SimpleTweener onAlphaTween = new SimpleTweener();
	private SimpleTweener offAlphaTween = new SimpleTweener();
	
	private TweenLerp<Vector2> positionTweenValue;
	private TweenLerp<float> onAlphaTweenValue;
	private TweenLerp<float> offAlphaTweenValue;
	
	private float tweenDuration = 0.25f;
	/// <summary>
	/// Knob positions within the track: 53 on the right for on, -46 on the left for off.
	/// </summary>
	private Vector2 onPosition = new Vector2(53f, 0f);
	private Vector2 offPosition = new Vector2(-46f, 0f);
	
	private bool on = false;

	private void Start()
	{
		on = MUPreference.GetBool(preferType);
		SetData();
	}
	
	private void Update()
	{
		// Button Position
		if (!positionTween.Completed)
		{
            positionTween.Update(Time.unscaledDeltaTime);
			// Each frame, copies the tweened position to the knob until that tween completes.
			buttonImage.GetComponent<RectTransform>().anchoredPosition = positionTweenValue.Value;
		}

		// On Background Alpha
		if (!onAlphaTween.Completed)
		{
            onAlphaTween.Update(Time.unscaledDeltaTime);
			onBackground.alpha = onAlphaTweenValue.Value;
		}

		// Off Background Alpha
		if (!offAlphaTween.Completed)
		{
            offAlphaTween.Update(Time.unscaledDeltaTime);
			offBackground.alpha = offAlphaTweenValue.Value;
		}
	}
	
	public void OnClick()
	{
		// The flag flips first, so Animate and HandleData both see the new state.
		on = !on;
		Animate();
		HandleData();

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString((on ? eSoundUI.ui_button_tg_on : eSoundUI.ui_button_tg_off)));
	}
	
	/// <summary>
	/// Sets the final look at once with no tween; it is used at Start so the switch shows the saved
	/// state.
	/// </summary>
	private void SetData()
	{
		buttonImage.overrideSprite = on ? onButtonSprite : offButtonSprite;
		buttonImage.GetComponent<RectTransform>().anchoredPosition = on ? onPosition : offPosition;
		onBackground.alpha = on ? 1f : 0f;
		offBackground.alpha = on ? 0f : 1f;
	}
	
	private void Animate()
	{
		// Button Sprite
		buttonImage.overrideSprite = on ? onButtonSprite : offButtonSprite;
		
		// Button Position
		positionTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.CircEasingInOut), null);

		if (on)
		{
			// Tweens from the opposite end to the new state's end, so clicking twice quickly
			// restarts the tween from the far end.
			positionTweenValue = positionTween.CreateTween(offPosition, onPosition);
		}
		else
		{
			positionTweenValue = positionTween.CreateTween(onPosition, offPosition);
		}
		
		// On Background Alpha
		onAlphaTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), null);
		onAlphaTweenValue = on ? onAlphaTween.CreateTween(0f, 1f) : onAlphaTween.CreateTween(1f, 0f);
		
		// Off Background Alpha
		offAlphaTween.Reset(tweenDuration, new EasingObject.EasingPosition(EasingObject.LinearEasing), null);
		offAlphaTweenValue = on ? offAlphaTween.CreateTween(1f, 0f) : offAlphaTween.CreateTween(0f, 1f);
	}

	private void HandleData()
	{
		// The preference is saved before it is applied to the SoundManager.
		MUPreference.SetBool(preferType, on);

		switch (preferType)
		{
			case LRPreferType.BGM:
				GameObjectSingleton<SoundManager>.Instance.IsMusicPlay = on;
				
				if (on)
				{
					// When no BGM was current before the resume, the track that resumes is played
					// at half its volume.
					if (GameObjectSingleton<SoundManager>.Instance.CurrentBGM == null)
					{
						 GameObjectSingleton<SoundManager>.Instance.ResumeBGM();
						 GameObjectSingleton<SoundManager>.Instance.CurrentBGM.volume = GameObjectSingleton<SoundManager>.Instance.CurrentBGM.volume / 2f;
					}
					else
					{
						 GameObjectSingleton<SoundManager>.Instance.ResumeBGM();
					}
				}
				else
				{
				   	GameObjectSingleton<SoundManager>.Instance.PauseBGM();
				}
				break;
				
			case LRPreferType.SOUND_FX:
				GameObjectSingleton<SoundManager>.Instance.IsEffectPlay = on;
				
				// Turning effects off pauses looping non-BGM sounds. Turning them on unpauses
				// every paused non-BGM sound.
				if (!GameObjectSingleton<SoundManager>.Instance.IsEffectPlay)
				{
	                foreach (var audio in GameObject.FindObjectsOfType<AudioObject>())
	                {
						if( audio.category.Name.Equals("BGM") || audio.category.Name.Equals("InGameCommon_BGM"))
							continue;
						
	                    if (audio.audioItem.Loop == AudioItem.LoopMode.LoopSequence
	                        || audio.audioItem.Loop == AudioItem.LoopMode.LoopSubitem)
	                    {
	                        audio.Pause();
	                    }
	                }
				}
				else
				{
	                foreach (var audio in GameObject.FindObjectsOfType<AudioObject>())
	                {
						if (audio.category.Name.Equals("BGM") || audio.category.Name.Equals("InGameCommon_BGM"))
							continue;
							
	                    if (audio.IsPaused(true))
	                    {
	                        audio.Unpause();
	                    }
	                }
				}
				break;
		}
	}
}
