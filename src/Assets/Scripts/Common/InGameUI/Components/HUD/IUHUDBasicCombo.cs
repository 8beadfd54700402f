/*
 * Shows the current combo count as a sprite, with a sound per hit, each time the ComboPointView
 * event arrives, and fades the panel out once hits stop. Start waits for EventManager to load
 * before subscribing. Each combo restarts a linear 0→1 hide tween lasting the event's hide time.
 * Update samples that tween into hideValue, which sets how often the count image twinkles. When
 * the tween completes, OnCompleteHide fades the panel out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IUHUDBasicCombo : MonoBehaviour
{
    /// <summary>
    /// Last sampled hide-tween value. It starts at 1, so the first combo fades the panel in.
    /// </summary>
    private float hideValue = 1.0f;
    private SimpleTweener hideTween = new SimpleTweener();
    private TweenLerp<float> hideTweenValue;

    public STweenAlpha tweenAlpha;
    public Image countImage;
    public Sprite[] numbers;

    /// <summary>
    /// Seconds between twinkle pulses of the count image; zero stops twinkling.
    /// </summary>
    private float twinkleTurm;
    private float currentTime = 0f;

    private bool maxComboSoundPlayed = false;
    /// <summary>
    /// Indexed by combo / 10, capped at 5: combo 10 gives element 1 and combo 50 or more gives
    /// element 5. Element 0 is the ordinary hit sound.
    /// </summary>
    private eSoundUI[] comboSound = { eSoundUI.ui_ingame_combo, eSoundUI.ui_ingame_combo_ten, eSoundUI.ui_ingame_combo_twenty, eSoundUI.ui_ingame_combo_hyper, eSoundUI.ui_ingame_combo_super, eSoundUI.ui_ingame_combo_max };

    private IEnumerator Start()
    {
        while (GameObjectSingleton<EventManager>.Loaded == false)
        {
            yield return null;
        }

        EventManager.RegisterListener(EventManager.EVENTTYPE.ComboPointView, AddComboPoint);
        // Keeps the panel invisible until the first combo fades it in.
        GetComponent<CanvasGroup>().alpha = 0f;
    }

    private void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.ComboPointView, AddComboPoint);
    }

    private void Update()
    {
        if (twinkleTurm > 0)
        {
            currentTime += Time.deltaTime;

            // A pulse restarts the count image's alpha tween and then resets the timer, so pulses
            // repeat every twinkleTurm seconds.
            if (currentTime >= twinkleTurm)
            {
                countImage.GetComponent<STweenAlpha>().Begin();
                currentTime = 0;
            }
        }

        if (!hideTween.Completed)
        {
            hideTween.Update(Time.deltaTime);
            hideValue = hideTweenValue.Value;

            // The tween runs from 0 to 1, so pulses speed up as hiding nears. With hideTime 5 s,
            // at 2.5 s (value 0.5) there is one pulse per second, and at 4.5 s (value 0.9) one
            // every 0.33 s.
            if (hideValue > 0.8f)
            {
                twinkleTurm = 0.33f;
            }
            else if (hideValue > 0.6f)
            {
                twinkleTurm = 0.5f;
            }
            else if (hideValue > 0.4f)
            {
                twinkleTurm = 1.0f;
            }
            else
            {
                twinkleTurm = 0;
            }
        }
    }

    private void AddComboPoint(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[0] is the combo count and pars[2] the hide duration in seconds. A zero combo
        // changes nothing.
        int combo = pars[0].ival;
        if (combo == 0)
        {
            return;
        }

        float hideTime = pars[2].fval;

        // Trace: 10, 20, 30 and 40 play their milestone sounds, and 50 plays the last one and sets
        // the flag. 60 then plays the basic sound and clears the flag, so 70 plays the max sound
        // again.
        if (maxComboSoundPlayed == false && combo % 10 == 0)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(comboSound[Mathf.Min(5, combo / 10)]));
            if (combo == 50)
            {
                maxComboSoundPlayed = true;
            }
        }
        else
        {
            if (combo != 50)
            {
                maxComboSoundPlayed = false;
            }
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(comboSound[0]));
        }

        // Fades in only when hideValue is exactly 1, so combos that arrive while the panel is
        // already showing don't replay the fade.
        if (hideValue == 1)
        {
            tweenAlpha.Begin(0f, 1f, SimpleTweener.EasingType.LinearEasing);
        }

        // Element n-1 of numbers holds the sprite for combo n.
        countImage.overrideSprite = numbers[combo - 1];
        countImage.SetNativeSize();

        countImage.GetComponent<STweenScale>().Begin();

        // Restarting the tween on every hit keeps the panel up while hits keep coming within
        // hideTime.
        hideTween.Reset(hideTime, SimpleTweener.EasingType.LinearEasing, OnCompleteHide);
        hideTweenValue = hideTween.CreateTween(0f, 1f);
    }

    private void OnCompleteHide(params object[] onCompleteParams)
    {
        twinkleTurm = 0f;
        tweenAlpha.Begin(1f, 0f, SimpleTweener.EasingType.LinearEasing);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_combo_off));
    }
}
