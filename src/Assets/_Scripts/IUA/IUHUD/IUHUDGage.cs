/*
 * Drives the energy gauge HUD. Energy events received through EventManager set a target fill rate,
 * and LateUpdate eases three bars (main, bonus and trailing sub bar) toward it using unscaled
 * time. Bar widths are recomputed from max energy plus an optional HP boost whenever a game starts
 * or the player is revived. A warning state plays a sound, particles and an alpha tween, and shows
 * a small character gauge attached above the player. Start waits for EventManager before
 * registering its handlers, and OnDestroy removes the same set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 게이지바 메소드
/// </summary>
public class IUHUDGage : MonoBehaviour
{
    /// <summary>
    /// The warning frame is drawn this much wider than maxWidth in SetGageWidthSize.
    /// </summary>
    private readonly float WARNING_SIZE_X_OFFSET = 20f;
    private readonly float GAGE_TAIL_X_OFFSET = -25f;
    /// <summary>
    /// Upper clamp for both maxWidth and maxGgaeWidth.
    /// </summary>
    private readonly float MAX_GAGE_WIDTH = 500f;
    /// <summary>
    /// Width at MIN_CHA_HP energy; the slope used in SetGageWidthSize equals (500 - 150) / (800 -
    /// 50), so 800 energy maps to exactly MAX_GAGE_WIDTH.
    /// </summary>
    private readonly float MIN_GAGE_WIDTH = 150f;
    private readonly float MIN_CHA_HP = 50f;
    private readonly float MAX_CHA_HP = 800f;
    /// <summary>
    /// Floor width of every bar: width = (maxWidth - 20) * rate + 20, so a rate of 0 still leaves a
    /// 20-unit stub.
    /// </summary>
    private readonly float MIN_GAGEBAR_WIDTH = 20f;

    [SerializeField]
    private RectTransform gageBg;
    [SerializeField]
    private RectTransform gageWarning;
    [SerializeField]
    private RectTransform bonusGage;
    [SerializeField]
    private RectTransform gage;
    [SerializeField]
    private RectTransform subGage;
    [SerializeField]
    private RectTransform gageEffect;
    [SerializeField]
    private RectTransform gageFront;
    [SerializeField]
    private Image gageFrontNormal;
    [SerializeField]
    private Image gageFrontPlus;

    [SerializeField]
    private ParticleSystem fullEffect;

    [SerializeField]
    private GameObject potionGetEffect;
    [SerializeField]
    private STweenScale potionGetTween;

    [SerializeField]
    private ParticleSystem warningEffect;
    [SerializeField]
    private ParticleSystem tailEffect;

    [SerializeField]
    private STweenAlpha warningTween;

    [SerializeField]
    private Text distanceText;
    [SerializeField]
    private ParticleSystem distanceSpawnEffect;

    [SerializeField]
    private CanvasGroup characterGageCanvas;
    [SerializeField]
    private Image characterGage;
    private Camera ui2dCamera;
    /// <summary>
    /// Denominator for the character gauge fill in LateUpdate; refreshed by UpdateWarning only
    /// while warning is on.
    /// </summary>
    private float warningValue;
    
    /// <summary>
    /// Full gauge width including the HP boost; the background and bonus bar span it.
    /// </summary>
    private float maxWidth;
    /// <summary>
    /// Width without the boost; the main and sub bars are capped at it, so only the bonus bar
    /// reaches into the boost region.
    /// </summary>
    private float maxGgaeWidth;
    /// <summary>
    /// Displayed rate of the main bar, moved toward targetRate by LateUpdate.
    /// </summary>
    private float currentRate;
    /// <summary>
    /// Displayed rate of the trailing sub bar, moved at subDelta times the main bar's speed.
    /// </summary>
    private float subRate;
    /// <summary>
    /// EnergyDamaged sets this to 0; LateUpdate raises it back to 1 over about one second, so the
    /// sub bar pauses and then catches up.
    /// </summary>
    private float subDelta = 1.0f;      // subGage 게이지바 감소값 저장
    private float currentBonusRate;
    /// <summary>
    /// current / max from the latest EnergyState event, shared by all three bars.
    /// </summary>
    private float targetRate;
    
    /// <summary>
    /// Set in EnergyState as maxGgaeWidth / maxWidth, e.g. 290 / 336.67 ≈ 0.861; while
    /// currentBonusRate is at or above it, the main and sub bars stop animating.
    /// </summary>
    private float bonusCut;     // 보너스기본게이지 기준값은 게이지 100%이다
    /// <summary>
    /// Cache filled lazily by GetGageFrontCanvasGroup.
    /// </summary>
    private CanvasGroup gageFrontCanvasGroup;

    /// <summary>
    /// Handle returned by SoundManager.Play; null means no warning sound is tracked.
    /// </summary>
    private AudioObject warningSound;
    /// <summary>
    /// Last flag received through EnergyWarning; LateUpdate and UpdateWarning both read it.
    /// </summary>
    private bool warning;

    private RectTransform rectTran;
    private AttachUIOn3D attachUIOn3D;

    //=================================================================//
    //  methods
    //=================================================================//
    /// <summary>
    /// Start this instance.
    /// </summary>
    IEnumerator Start()
    {
        // Polls once per frame until the EventManager singleton reports Loaded, so that every
        // registration below happens after that.
        while (!GameObjectSingleton<EventManager>.Loaded)
        {
            yield return null;
        }
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyState, EnergyState);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyDamaged, EnergyDamaged);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyRecovered, EnergyRecovered);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyFull, EnergyFull);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyWarning, EnergyWarning);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyWarningUpdate, EnergyWarningUpdate);

        EventManager.RegisterListener(EventManager.EVENTTYPE.HealingItemSpawn, HealingItemSpawn);
        EventManager.RegisterListener(EventManager.EVENTTYPE.HealingItemPosition, HealingItemPosition);

        // Both revival and game start recompute the bar widths, because the HP boost can differ
        // between them.
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, ResetGageSize);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, ResetGageSize);

        // Caches the character gauge transform and UI camera that UpdateWarning passes to
        // AttachUIOn3D.
        Init();
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void LateUpdate()
    {
        // Once the main bar has arrived at its target, the rising-front image is hidden.
        if (currentRate == targetRate && gageFrontPlus.enabled)
        {
            gageFrontPlus.enabled = false;
        }

        // The main bar only moves while the bonus bar is below bonusCut, i.e. below the boost-free
        // part of the gauge.
        if (currentRate != targetRate && currentBonusRate < bonusCut)
        {
            // Falling shows the normal front image and rising shows the plus image; the bonus
            // block below runs later in the same frame and can override this choice.
            if (currentRate > targetRate)
            {
                if (gageFrontNormal.enabled == false)
                {
                    gageFrontNormal.enabled = true;
                }

                if (gageFrontPlus.enabled)
                {
                    gageFrontPlus.enabled = false;
                }

                // Moves one full rate unit per real second regardless of Time.timeScale, clamped
                // so it never overshoots the target.
                currentRate -= Time.unscaledDeltaTime;
                if (currentRate < targetRate)
                {
                    currentRate = targetRate;
                }
            }
            else
            {
                if (gageFrontNormal.enabled)
                {
                    gageFrontNormal.enabled = false;
                }

                if (gageFrontPlus.enabled == false)
                {
                    gageFrontPlus.enabled = true;
                }


                currentRate += Time.unscaledDeltaTime;
                if (currentRate > targetRate)
                {
                    currentRate = targetRate;
                }
            }

            // Example: maxWidth 336.67 and rate 0.5 gives 316.67 * 0.5 + 20 ≈ 178.3; at rate 1 it
            // gives 336.67, capped to maxGgaeWidth 290.
            var sizeValue = Mathf.Min(maxGgaeWidth, ((maxWidth - this.MIN_GAGEBAR_WIDTH) * currentRate + this.MIN_GAGEBAR_WIDTH));
            gage.sizeDelta = new Vector2(sizeValue, gage.sizeDelta.y);
        }

        // The bonus bar animates with no bonusCut gate, so it keeps following targetRate while the
        // other two bars are frozen.
        if (currentBonusRate != targetRate)
        {
            if (currentBonusRate > targetRate)
            {
                if (gageFrontNormal.enabled == false)
                {
                    gageFrontNormal.enabled = true;
                }

                if (gageFrontPlus.enabled)
                {
                    gageFrontPlus.enabled = false;
                }

                currentBonusRate -= Time.unscaledDeltaTime;
                if (currentBonusRate < targetRate)
                {
                    currentBonusRate = targetRate;
                }
            }
            else
            {
                if (gageFrontNormal.enabled)
                {
                    gageFrontNormal.enabled = false;
                }
                if (gageFrontPlus.enabled == false)
                {
                    gageFrontPlus.enabled = true;
                }
                currentBonusRate += Time.unscaledDeltaTime;
                if (currentBonusRate > targetRate)
                {
                    currentBonusRate = targetRate;
                }
            }

            // Not capped at maxGgaeWidth, so this bar can fill the whole background; gageEffect
            // copies its size.
            bonusGage.sizeDelta = new Vector2(((maxWidth - this.MIN_GAGEBAR_WIDTH) * currentBonusRate + this.MIN_GAGEBAR_WIDTH), bonusGage.sizeDelta.y);
            gageEffect.sizeDelta = bonusGage.sizeDelta;
        }

        if (subRate != targetRate && currentBonusRate < bonusCut)
        {
            if (subRate > targetRate)
            {
                // Scaled by subDelta, so right after damage the sub bar barely moves while the
                // main bar drops, leaving a visible trailing segment.
                subRate -= Time.unscaledDeltaTime * subDelta;
                if (subRate < targetRate)
                {
                    subRate = targetRate;
                }
            }
            else
            {
                subRate += Time.unscaledDeltaTime * subDelta;

                if (subRate > targetRate)
                {
                    subRate = targetRate;
                }
            }

            if (subDelta < 1.0f)
            {
                // Grows by the frame's unscaled time, so subDelta goes from 0 back to 1 in about
                // one second.
                subDelta = Mathf.Min(1.0f, subDelta + Time.unscaledDeltaTime);
            }

            var value = Mathf.Min(maxGgaeWidth, ((maxWidth - this.MIN_GAGEBAR_WIDTH) * subRate + this.MIN_GAGEBAR_WIDTH));
            subGage.sizeDelta = new Vector2(value, subGage.sizeDelta.y);
        }

        if ( warning )
        {
            // While warning, the character gauge shows current energy as a fraction of the warning
            // threshold from InGameParameters.
            characterGage.fillAmount = InGameParameters.CurrentEnergy / warningValue;
        }
    }

    void OnDestroy()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyState, EnergyState);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyDamaged, EnergyDamaged);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyRecovered, EnergyRecovered);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyFull, EnergyFull);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyWarning, EnergyWarning);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.EnergyWarningUpdate, EnergyWarningUpdate);

        EventManager.UnregisterListener(EventManager.EVENTTYPE.HealingItemSpawn, HealingItemSpawn);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.HealingItemPosition, HealingItemPosition);

        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirth, ResetGageSize);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameStart, ResetGageSize);
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        // Stops the tail, warning effects and warning sound before hiding; the warning flag itself
        // is kept so Show can bring them back.
        StopAllEffect();
        // Requires a CanvasGroup on this object; it is looked up on each call.
        this.GetComponent<CanvasGroup>().alpha = 0.0f;
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        this.GetComponent<CanvasGroup>().alpha = 1.0f;
        tailEffect.Play(true);
        // Reapplies the warning state so the sound and effects stopped by Hide restart if the
        // warning is still on.
        UpdateWarning();
    }

    /// <summary>
    /// Sets the normal mode.
    /// </summary>
    public void SetNormalMode()
    {
        gageFront.gameObject.SetActive(true);

        Color imageColor = new Color(1.0f, 1.0f, 1.0f);
        gageBg.GetComponent<Image>().color = imageColor;
        gage.GetComponent<Image>().color = imageColor;
        bonusGage.GetComponent<Image>().color = imageColor;
        // White leaves the four images at their sprite colours.
        potionGetTween.GetComponent<Image>().color = imageColor;
    }

    /// <summary>
    /// Sets the boss mode.
    /// </summary>
    public void SetBossMode()
    {
        // Boss mode hides the front images and dims the same four images to grey.
        gageFront.gameObject.SetActive(false);

        Color imageColor = new Color(0.57f, 0.57f, 0.57f);
        gageBg.GetComponent<Image>().color = imageColor;
        gage.GetComponent<Image>().color = imageColor;
        bonusGage.GetComponent<Image>().color = imageColor;
        potionGetTween.GetComponent<Image>().color = imageColor;
    }

    /// <summary>
    /// 캐릭터 초기화
    /// </summary>
    private void Init()
    {
        rectTran = characterGageCanvas.gameObject.GetComponent<RectTransform>();
        attachUIOn3D = rectTran.GetComponent<AttachUIOn3D>();
        ui2dCamera = IUMain.UIMainCamera;
    }

    /// <summary>
    /// 게이지바 width size 셋팅
    /// </summary>
    private void SetGageWidthSize()
    {
        // The boost is only added for runner index 0 before any revival, and only if the boost
        // list holds an entry with itemId 130002.
        var total = InGameParameters.MaxEnergy;
        var itemValue = 0f;

        if (InGameParameters.CurrentRunnerIndex == 0 && !InGameParameters.Rebirthed && InGameParameters.BoostItemList != null)
        {
            if (InGameParameters.BoostItemList.Exists(item => item.itemId == 130002))
            {
                itemValue = InGameParameters.gamepoint.hpplus;
            }
        }

        // Example: MaxEnergy 350 with hpplus 100 gives 150 + 400 * 0.4667 ≈ 336.67; the same
        // energy without the boost gives 290 on the next line.
        maxWidth = MIN_GAGE_WIDTH + (total + itemValue - MIN_CHA_HP) * 0.46666666666666666666666666666667f;
        maxWidth = Mathf.Min(maxWidth, this.MAX_GAGE_WIDTH);

        maxGgaeWidth = MIN_GAGE_WIDTH + (total - MIN_CHA_HP) * 0.46666666666666666666666666666667f; // 원래 게이지바 width 사이즈. 부스터에 따른 증가 제외
        maxGgaeWidth = Mathf.Min(maxGgaeWidth, this.MAX_GAGE_WIDTH);

        // The background and bonus bar take the boosted width, the main and sub bars the
        // boost-free width, and the warning frame is 20 wider than the background.
        gageBg.sizeDelta = new Vector2(maxWidth, gageBg.sizeDelta.y);

        gage.sizeDelta = new Vector2(maxGgaeWidth, gage.sizeDelta.y);
        subGage.sizeDelta = new Vector2(maxGgaeWidth, subGage.sizeDelta.y);
        bonusGage.sizeDelta = new Vector2(maxWidth, bonusGage.sizeDelta.y);
        gageWarning.sizeDelta = new Vector2(maxWidth + this.WARNING_SIZE_X_OFFSET, gageWarning.sizeDelta.y);

        gageEffect.sizeDelta = bonusGage.sizeDelta;
    }

    /// <summary>
    /// 리셋 했을 때 게이지바 사이즈 리셋
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="pars">Pars.</param>
    void ResetGageSize(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        SetGageWidthSize();
    }

    /// <summary>
    /// Energy 업데이트
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="pars">Pars.</param>
    void EnergyState(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        float boostHp = 0f;

        // Energy updates are ignored entirely while the player is being changed, leaving the
        // previous target in place.
        if ( InGameParameters.PlayerChangingFlag )
        {
            return;
        }

        if (InGameParameters.BoostItemList != null)
        {
            foreach (var item in InGameParameters.BoostItemList)
            {
                if (item.boosterType == LRBoosterType.HP_UP)
                {
                    boostHp = InGameParameters.gamepoint.hpplus;
                }
            }
        }

        // Relies on widths from SetGageWidthSize, so a reset event must run before the first
        // energy update for this ratio to be meaningful.
        bonusCut = maxGgaeWidth / maxWidth;  // 보너스기본게이지 기준값은 게이지 100%이다
        // pars[0] holds the current energy and pars[1] the maximum; e.g. 175 / 350 gives
        // targetRate 0.5.
        float current = pars[0].fval;
        float max = pars[1].fval;

        this.targetRate = current / max;

        // At zero energy the tail, warning effects and warning sound are all stopped.
        if ( current == 0 )
        {
            StopAllEffect();
        }
    }

    /// <summary>
    /// Energia the damanged.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="pars">Pars.</param>
    void EnergyDamaged(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Freezes the sub bar's catch-up speed; LateUpdate ramps it back.
        this.subDelta = 0.0f;
    }

    /// <summary>
    /// Energyas the recovered.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="pars">Pars.</param>
    void EnergyRecovered(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[1] carries the healing type; NPC-kill heals get no potion effect here.
        HealingType healType = (HealingType)pars[1].ival ;

        if ( healType == HealingType.NPC_KILL )
        {
            return;
        }

        // Deactivating then reactivating restarts the effect object even when it is already
        // active.
        potionGetEffect.SetActive(false);
        potionGetEffect.SetActive(true );
        potionGetTween.Begin();
    }

    private void EnergyFull(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        fullEffect.Play(true);
    }

    private void EnergyWarning(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[0] carries the new warning flag, applied immediately.
        warning = pars[0].bval;
        UpdateWarning();
    }

    private void EnergyWarningUpdate(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Reapplies the current flag, which refreshes warningValue and the character gauge's
        // attach target without changing the warning state.
        this.UpdateWarning();
    }

    private void HealingItemSpawn(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        bool show = pars[0].bval;

        if ( show )
        {
            // Showing plays the spawn particles and a scale tween on the distance text; hiding
            // collapses the text to zero scale instead.
            distanceSpawnEffect.Play(true);
            distanceText.GetComponent<STweenScale>().Begin();
        }
        else
        {
            distanceText.rectTransform.localScale = Vector3.zero;
        }
    }

    private void HealingItemPosition(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        float distance = pars[0].fval;

        // Positive distances are rounded with group separators, e.g. 1234.6 becomes "1,235m"; zero
        // or negative clears the text.
        if ( distance > 0f )
        {
            distanceText.text = string.Format("{0:n0}m", distance);
        }
        else
        {
            distanceText.text = string.Empty;
        }
    }

    /// <summary>
    /// CanvasGroup Wrapper
    /// </summary>
    /// <returns></returns>
    private CanvasGroup GetGageFrontCanvasGroup()
    {
        // Looked up on first use and reused afterwards.
        if (gageFrontCanvasGroup == null)
        {
            gageFrontCanvasGroup = gageFront.GetComponent<CanvasGroup>();
        }

        return gageFrontCanvasGroup;
    }

    private void StopAllEffect()
    {
        // The tail effect is always stopped; the warning particles and tween are only reset if the
        // particles are playing.
        tailEffect.Stop();

        if ( warningEffect.isPlaying )
        {
            warningEffect.Stop();
            warningTween.Stop();
            warningTween.GetComponent<CanvasGroup>().alpha = 0f;
        }

        if ( warningSound != null )
        {
            warningSound.Stop();
            warningSound = null;
        }
    }

    private void UpdateWarning()
    {
        // The null check keeps repeated calls during one warning from stacking sounds.
        if ( warning )
        {
            if ( warningSound == null )
            {
                warningSound = GameObjectSingleton<SoundManager>.Instance.Play( ContainerDataSoundString.GetSoundString(eSoundUI.ui_ingame_hp_emergency) );
            }

            if ( !warningEffect.isPlaying )
            {
                warningEffect.Play(true);
                warningTween.Begin();
            }

            characterGageCanvas.alpha = 1f;

            // The threshold and the attach target are refreshed on every warning call; the gauge
            // is placed 0.1 above the player's height.
            warningValue = InGameParameters.GetReduceWarningValue();
            var posOffset = new Vector3(0f, PlayerController.Height + 0.1f, 0f);
            attachUIOn3D.SetData(ui2dCamera, CameraSelector.MainCamera, PlayerController.RigidbodyTransform, posOffset, false);
        }
        else
        {
            if ( warningSound != null && warningSound.IsPlaying() )
            {
                // Fades out over 0.2 seconds, then drops the handle so the next warning starts a
                // new sound.
                warningSound.FadeOut(0.2f);
                warningSound = null;
            }

            if ( warningEffect.isPlaying )
            {
                warningEffect.Stop(true);
                warningTween.Stop();
                warningTween.GetComponent<CanvasGroup>().alpha = 0f;
            }

            // The character gauge is hidden whenever the warning is off.
            characterGageCanvas.alpha = 0f;
        }
    }
}
