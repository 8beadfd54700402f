/*
 * Drives the particle effects attached to the player: slide and run-dust effects picked per runner
 * character, one-shot pooled effects spawned at the player's FX nodes, and a sweat effect shown
 * during an energy warning. Start waits for EventManager to load and then registers handlers for
 * slide, step and clear events. checkAndAttachSlideParticle has to run before the slide and run
 * selectors exist. After that, event handlers only set flags or call Play/Stop, and Update turns
 * step requests into a run effect that stays on while steps keep arriving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerEffectController : GameObjectSingleton<PlayerEffectController> {
    #region define
    /// <summary>
    /// Real-time timeout for the run smoke. Each step request refreshes the timestamp. For example,
    /// with the last request at 10.00s, Update at 10.10s keeps playing (0.10 ≤ 0.16), but at 10.17s
    /// the gap is 0.17, which exceeds 0.16, so Stop is called.
    /// </summary>
    public const float CHECK_TIME = 0.16f;
    #endregion
    #region member var
    [SerializeField]
    List<PlayerBottomEffectData> m_PlayerBottomSlideEffectData = null;
    [SerializeField]
    AttachParticleNodeInfoSearch m_AttachParticleSlideSelect = null;

    [SerializeField]
    List<PlayerBottomEffectData> m_PlayerBottomRunEffectData = null;
    [SerializeField]
    AttachParticleNodeInfoSearch m_AttachParticleRunSelect = null;
    
    /// <summary>
    /// Set by step events and by attaching, and consumed in the next Update.
    /// </summary>
    private bool requestShowSmoke = false;
    /// <summary>
    /// True while the run effect is playing, so repeated requests refresh the timer without calling
    /// Play again.
    /// </summary>
    private bool playSmokeFlag = false;
    /// <summary>
    /// Real time of the latest consumed smoke request; the stop timeout counts from here.
    /// </summary>
    private float lastPauseTime = 0.0f;

    /// <summary>
    /// Pooled sweat instance; null means none has been spawned or it was returned by
    /// ClearSweatEffect.
    /// </summary>
    public Transform sweatEffect = null;
    [HideInInspector]
    public bool sweatEffectShowFlag = true;

    #endregion

    #region accessor
    public Transform SweatEffect {
        set { sweatEffect = value; }
        get { return sweatEffect; }
    }
    #endregion

    #region method

    public void Initialize() {
    }
    public void Destroy() {
    }

    // Use this for initialization
    IEnumerator Start() {
        // Wait until Evnetmanager Initialize.
        while (!GameObjectSingleton<EventManager>.Loaded) {
            // Registering listeners is deferred until the EventManager singleton reports Loaded.
            yield return null;
        }

        // set call back function.
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerSlide, new EventManager.EventDelegate(OnEventSlide));
        EventManager.RegisterListener(EventManager.EVENTTYPE.RunWalkStep, new EventManager.EventDelegate(OnEventRunWlakStep));
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerRunEffectClear, new EventManager.EventDelegate(OnEventAllStop));
    }

    // Update is called once per frame
    void Update () {

        // 煙発動チェック
        if (m_AttachParticleRunSelect != null) {
            // A request both starts the effect on the idle-to-playing transition and restarts the
            // timeout.
            if (requestShowSmoke == true) {
                if (playSmokeFlag == false) {
                    m_AttachParticleRunSelect.Play();
                    playSmokeFlag = true;
                }
                requestShowSmoke = false;
                lastPauseTime = Time.realtimeSinceStartup;
            }

            // realtimeSinceStartup ignores Time.timeScale, so the timeout keeps running while game
            // time is scaled.
            if ((playSmokeFlag == true) && ((Time.realtimeSinceStartup - lastPauseTime) > CHECK_TIME)) {
                playSmokeFlag = false;
                m_AttachParticleRunSelect.Stop();
            }
        }

        // Apart from the slide event, this stops the slide particles on any frame where
        // PlayerController reports no slide in progress.
        if (PlayerController.Sliding == false) {
            if (m_AttachParticleSlideSelect != null) {
                if (m_AttachParticleSlideSelect.IsPlay() == true) {
                    m_AttachParticleSlideSelect.Stop();
                }
            }
        }
    }


    // スライディング開始
    private void OnEventSlide(EventManager.EVENTTYPE type, params EventParam[] pars) {
        // pars[0].bval is true at slide start and false at slide end.
        bool slidestate = pars[0].bval;
        // slide開始
        if (slidestate == true) {
            if (m_AttachParticleSlideSelect != null) {
                m_AttachParticleSlideSelect.Play();
            }
        }
        // slide終了
        else {
            if (m_AttachParticleSlideSelect != null) {
                m_AttachParticleSlideSelect.Stop();
            }
         }
    }

    /// <summary>
    /// Searches the slide data and then the run data for the first entry listing the current
    /// runner's itemId, and binds each matched selector to the character's object. If nothing
    /// matches, the previous selector is left in place. Both selectors then get their particles
    /// spawned and immediately stopped, so a later Play only has to start them.
    /// </summary>
    public void checkAndAttachSlideParticle() {
        GameObject charactor = PlayerController.CharTransform.gameObject;
        bool searchFlag = false;

        // スライド時のキャラエフェクトチェック
        for (int i = 0; i < m_PlayerBottomSlideEffectData.Count; ++i) {
            for (int j = 0; j < m_PlayerBottomSlideEffectData[i].m_ParticleSlideCharacter.Count; ++j) {
                if (m_PlayerBottomSlideEffectData[i].m_ParticleSlideCharacter[j] == InGameParameters.Runner.itemId) {
                    searchFlag = true;
                    m_AttachParticleSlideSelect = m_PlayerBottomSlideEffectData[i].m_AttachParticleSlide;
                    m_AttachParticleSlideSelect.searchAndSetNodeObject(charactor);
                    // Leaves the inner loop; searchFlag then ends the outer loop, so the earliest
                    // matching entry wins.
                    break;
                }
            }
            if (searchFlag == true) {
                break;
            }
        }

        // 走りのキャラエフェクトチェック
        searchFlag = false;
        for (int i = 0; i < m_PlayerBottomRunEffectData.Count; ++i) {
            for (int j = 0; j < m_PlayerBottomRunEffectData[i].m_ParticleSlideCharacter.Count; ++j) {
                if (m_PlayerBottomRunEffectData[i].m_ParticleSlideCharacter[j] == InGameParameters.Runner.itemId) {
                    searchFlag = true;
                    m_AttachParticleRunSelect = m_PlayerBottomRunEffectData[i].m_AttachParticleSlide;
                    m_AttachParticleRunSelect.searchAndSetNodeObject(charactor);
                    break;
                }
            }
            if (searchFlag == true) {
                break;
            }
        }

        if (m_AttachParticleSlideSelect != null) {
            m_AttachParticleSlideSelect.SpawnParticle();
            m_AttachParticleSlideSelect.Stop();
        }
        if (m_AttachParticleRunSelect != null) {
            m_AttachParticleRunSelect.SpawnParticle();
            m_AttachParticleRunSelect.Stop();
        }

        // Forces the next Update to play the run effect. Clearing playSmokeFlag ensures Play is
        // issued even if it was true before.
        requestShowSmoke = true; // 煙発動要求
        playSmokeFlag = false;
    }

    // walk開始
    private void OnEventRunWlakStep(EventManager.EVENTTYPE type, params EventParam[] pars) {
        // Each step only renews the request; Update decides whether to call Play.
        requestShowSmoke = true; // 煙発動要求
    }

    // 全部エフェクト切る
    private void OnEventAllStop(EventManager.EVENTTYPE type, params EventParam[] pars) {
        // Event-driven clears keep the selectors bound to the character nodes.
        EffectAllStop(false);
    }

    /// <summary>
    /// Stops both effects and returns their particles to the pool. With detechObject true it also
    /// unbinds them from the character, so checkAndAttachSlideParticle must run again before they
    /// are reused.
    /// </summary>
    public void EffectAllStop(bool detechObject = false) {

        // スライド
        if (m_AttachParticleSlideSelect != null) {
            m_AttachParticleSlideSelect.Stop();
            m_AttachParticleSlideSelect.DespawnParticle();
            if (detechObject == true) {
                m_AttachParticleSlideSelect.ClearNodeObject();
            }
        }

        // _Run
        if (m_AttachParticleRunSelect != null) {
            m_AttachParticleRunSelect.Stop();
            m_AttachParticleRunSelect.DespawnParticle();
            if (detechObject == true) {
                m_AttachParticleRunSelect.ClearNodeObject();
            }
        }
    }

    public Transform PlayFX(Transform effect, eFXNodeKey _eFXNodeKey, float duration = 0.0f) {
        Transform anchor = null;
        // If the node key is not in dicFXNode, nothing is spawned and null is returned.
        if (!PlayerController.Prefab.dicFXNode.TryGetValue((int)_eFXNodeKey, out anchor)) {
            return null;
        }
        // The spawned effect is parented to the looked-up node and replaces anchor, so the method
        // returns the effect (or null), not the node.
        anchor = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effect, Vector3.zero, Quaternion.identity, anchor);
        if (anchor) {
            ObjectPoolManager.PlayParticle(anchor, duration);
        }
        return anchor;
    }

    /// <summary>
    /// Same flow as the Transform overload, but the pool entry is chosen by name.
    /// </summary>
    public Transform PlayFX(string effectName, eFXNodeKey _eFXNodeKey, float duration = 0.0f) {
        Transform anchor = null;
        if (!PlayerController.Prefab.dicFXNode.TryGetValue((int)_eFXNodeKey, out anchor)) {
            return null;
        }
        anchor = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, Vector3.zero, Quaternion.identity, anchor);
        if (anchor) {
            ObjectPoolManager.PlayParticle(anchor, duration);
        }
        return anchor;
    }

    public Transform PlayHealFx() {
        Transform eft;
        // No lookup check here, unlike PlayFX; the anchor comes straight from GetFXNode.
        Transform anchor = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);
        eft = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Small", Vector3.zero, Quaternion.identity, anchor);
        if (eft) {
            ObjectPoolManager.PlayParticle(eft);
        }
        return eft;
    }

    public Transform PlayHealFxDracula() {

        Transform eft;
        Transform anchor = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);
        eft = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Small_02", Vector3.zero, Quaternion.identity, anchor);
        if (eft) {
            ObjectPoolManager.PlayParticle(eft);
        }
        return eft;
    }

    /// <summary>
    /// First turns an already active sweat effect to face 180 degrees during a reverse swipe, or
    /// resets it to identity otherwise. Then, only under an energy warning with the show flag set,
    /// it spawns the effect at the D_Front node if needed and activates it. This method never
    /// deactivates the effect.
    /// </summary>
    public void checkAndAttachSweatEffect() {

        // 逆走チェック
        if (PlayerEffectController._inst.sweatEffect != null && PlayerEffectController._inst.sweatEffect.gameObject.activeSelf == true) {
            if (PlayerController.Input.ReverseSwipe == true) {
                if (PlayerEffectController._inst.sweatEffect.transform.localRotation.y != 180.0f) {
                    PlayerEffectController._inst.sweatEffect.transform.localRotation = new Quaternion(0.0f, 180.0f, 0.0f, 0.0f);
                }
            } else {
                if (PlayerEffectController._inst.sweatEffect.transform.localRotation.y != 0.0f) {
                    PlayerEffectController._inst.sweatEffect.transform.localRotation = Quaternion.identity;
                }
            }
        }

        // Without an energy warning, any visible sweat effect is left as it is.
        if (InGameParameters.isEnergyWarning() == false) {
            return;
        }

        if (this.sweatEffectShowFlag == false) {
            return;
        }

        if (PlayerEffectController._inst.sweatEffect == null) {
            Transform anchor = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front);
            PlayerEffectController._inst.sweatEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Sweat", Vector3.zero, Quaternion.identity, anchor);
        }
        PlayerEffectController._inst.sweatEffect.gameObject.SetActive(true);
    }

    public void ClearSweatEffect() {
        if (this.sweatEffect != null) {
            // The field is cleared after despawning so the next check spawns a fresh instance.
            ObjectPoolManager.Despawn(SpawnPoolType.FXPool, this.sweatEffect);
            this.sweatEffect = null;
        }
    }

    public void ResetSweatEffect() {
        this.sweatEffectShowFlag = true;
        // Re-enables showing and re-evaluates at once, so the sweat appears immediately if the
        // warning is active.
        checkAndAttachSweatEffect();
    }

    public void setSweatEffect(bool showFlag) {
        // 表示してOKか設定
        this.sweatEffectShowFlag = showFlag;
    }
    #endregion

} // PlayerEffectController
