/*
 * Shows and changes one on/off preference, keyed by preferType. Start reads the stored boolean and
 * snaps the knob sprite, the knob position and both backgrounds to match. Each click flips the
 * value and starts 0.25-second tweens, which Update advances every frame. The click then writes
 * the value back and applies it to the sound manager or the server. SetData is the instant path
 * and Animate the animated one, and both read every visual from the field on, so that field must
 * be set before either is called. For guest logins the LINE_MESSAGE switch is held off and ignores
 * clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUPopSwitch : MonoBehaviour
{
	public CanvasGroup onBackground = null;
	public CanvasGroup offBackground = null;
	public Image buttonImage = null;
	public Sprite onButtonSprite = null;
	public Sprite offButtonSprite = null;
	
	public LRPreferType preferType;
	
	/// <summary>
	/// All three tweens are reset together with this duration and advanced by the same deltaTime,
	/// so the knob slide and both fades finish on the same frame.
	/// </summary>
	private const float tweenDuration = 0.25f;
	private SimpleTweener positionTween = new SimpleTweener();
	private SimpleTweener onAlphaTween = new SimpleTweener();
	private SimpleTweener offAlphaTween = new SimpleTweener();
	private TweenLerp<Vector2> positionTweenValue;
	private TweenLerp<float> onAlphaTweenValue;
	private TweenLerp<float> offAlphaTweenValue;
	
	private bool on = false;
	/// <summary>
	/// The knob slides 82 units horizontally between these anchored positions and keeps the same
	/// vertical offset.
	/// </summary>
	private Vector2 onPosition = new Vector2(41, -2.5f);
	private Vector2 offPosition = new Vector2(-41, -2.5f);
	
	void Start()
	{
		if(GameInfoManager.IsGuestLogin)
		{
			switch(preferType)
			{
			case LRPreferType.LINE_MESSAGE:
				on = false;
				SetData();
				return;
			}
		}
		
		
		// Prefs에서 값 가져오기
		on = MUPreference.GetBool(preferType);
		SetData();
	}
	
	void Update()
	{
		// Each tween is advanced and its value written only while it is unfinished, so after it
		// completes the last value stays in place.
		if(!positionTween.Completed)
		{
			positionTween.Update(Time.deltaTime);
			buttonImage.GetComponent<RectTransform>().anchoredPosition = positionTweenValue.Value;
		}
		if(!onAlphaTween.Completed)
		{
			onAlphaTween.Update(Time.deltaTime);
			onBackground.alpha = onAlphaTweenValue.Value;
		}
		if(!offAlphaTween.Completed)
		{
			offAlphaTween.Update(Time.deltaTime);
			offBackground.alpha = offAlphaTweenValue.Value;
		}
	}
	
	public void OnClick()
	{
		if(GameInfoManager.IsGuestLogin)
		{
			switch(preferType)
			{
			case LRPreferType.LINE_MESSAGE:
				return;
			}
		}
		
		
		// The flip comes first because Animate, HandleData and the sound choice below all read the
		// new value.
		on = !on;
		
		Animate();
		HandleData();
		
		// 효과음
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString((on ? eSoundUI.ui_button_tg_on : eSoundUI.ui_button_tg_off)));
	}
	
	private void SetData()
	{
		buttonImage.overrideSprite = (on ? onButtonSprite : offButtonSprite);
		// The knob is resized to the pixel size of whichever sprite was just chosen.
		buttonImage.SetNativeSize();
		
		buttonImage.GetComponent<RectTransform>().anchoredPosition = (on ? onPosition : offPosition);
		onBackground.alpha = (on ? 1 : 0);
		offBackground.alpha = (on ? 0 : 1);
	}
	private void Animate()
	{
		buttonImage.overrideSprite = (on ? onButtonSprite : offButtonSprite);
		
		positionTween.Reset(tweenDuration, EasingObject.CircEasingInOut);
		// The tween runs from the opposite end to the target; for example, turning on moves x from
		// -41 to 41.
		positionTweenValue = (on ? positionTween.CreateTween(offPosition, onPosition) : positionTween.CreateTween(onPosition, offPosition));
		
		onAlphaTween.Reset(tweenDuration, EasingObject.LinearEasing);
		onAlphaTweenValue = (on ? onAlphaTween.CreateTween(0f, 1f) : onAlphaTween.CreateTween(1f, 0f));
		
		offAlphaTween.Reset(tweenDuration, EasingObject.LinearEasing);
		offAlphaTweenValue = (on ? offAlphaTween.CreateTween(1f, 0f) : offAlphaTween.CreateTween(0f, 1f));
	}
	private void HandleData()
	{
		// Prefs 값 셋팅
		MUPreference.SetBool(preferType, on);
		// SE, BGM, LineMessage, PushMessage 셋팅
		switch(preferType)
		{
		case LRPreferType.BGM:
			GameObjectSingleton<SoundManager>.Instance.IsMusicPlay = on;
			if(!on)
			{
				GameObjectSingleton<SoundManager>.Instance.PauseBGM();
			}
			else
			{
				GameObjectSingleton<SoundManager>.Instance.ResumeBGM();
			}
			break;
		case LRPreferType.SOUND_FX:
			GameObjectSingleton<SoundManager>.Instance.IsEffectPlay = on;
			break;
		case LRPreferType.LINE_MESSAGE:
			// 통신에 따른 결과는 UI에 영향을 주지 않는다.
			SendLineMessageSetting();
			break;
		case LRPreferType.PUSH_MESSAGE:
			SendPushMessageSetting();
			break;
		}
	}
	private void SendLineMessageSetting()
	{
		LRServerAPI.SetMessageReceiveState(on, (ResBase resp) =>
		{
		});
	}
	
	private void SendPushMessageSetting()
	{
	}
}
