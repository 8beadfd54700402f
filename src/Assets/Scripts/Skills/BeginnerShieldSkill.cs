/*
 * Runs one shield that can be raised by the beginner item, a shop shield or several character
 * skills, and that absorbs obstacle hits. Events arrive through ReceiveSkillEnable, which applies
 * the beginner, charge and priority gates, then calls SkillEnable; ShowShieldEffect picks the
 * visuals from m_skillEventType. BreakShield handles a hit by playing a crash effect per type.
 * checkUnlimitedShield then either spends one stored charge and re-arms as the Cleo shield, or the
 * shield is disabled. m_shieldValueIndex carries those charges across all of these methods.
 * Initialize must run before any show or hide path, and CleanUp removes the listeners it
 * registered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BeginnerShieldSkill : SkillBase {
    
    #region Public Parameter
    [SerializeField]
    private AttachEffectInfo m_ShieldObjPrefabFx;

    [SerializeField]
    private AttachEffectInfo m_ShieldObjBeginnerPrefabFx;
    
    [SerializeField]
    private AttachEffectInfo m_SleepingLeonardShieldFx;

    [SerializeField]
    private AttachEffectInfo m_CrashEffectFx;
    
    [SerializeField]
    private AttachEffectInfo m_CrashEffectForSleepingLeonardFx;

    [SerializeField]
    private eSoundEffectItem m_eCrashSound = eSoundEffectItem.game_item_shield_4;

    #endregion
    #region Private Parameter
    /// <summary>
    /// The one spawned shield transform for the Elf, Cleo and Arabian shields. It is set to null
    /// once hidden, so the Cleo case of ShowShieldEffect knows to spawn a new one.
    /// </summary>
    private Transform m_ShieldObj;
    private Transform m_ShieldParentTr;

    private bool m_isShopShield = false;
    /// <summary>
    /// Once set, ReceiveSkillEnable ignores every later event until BreakShield clears the flag
    /// after disabling the shield.
    /// </summary>
    private bool IsBeginnerShield = false;     //초보구호장비, 바비의 실드스킬

    /// <summary>
    /// Remaining charges of the unlimited shield. 0 means not armed, a positive number counts the
    /// hits still absorbed, and -1 means spent: further Cleo events are then ignored until
    /// OnRebirth resets it to 0.
    /// </summary>
    private float m_shieldValueIndex;
    /// <summary>
    /// The last charge count received with a CharCleoJessica event. It only seeds
    /// m_shieldValueIndex when that is 0.
    /// </summary>
    private float m_shieldValueCount;
    /// <summary>
    /// Parent node for the orbiting shield parts, so rotating it turns every part together.
    /// </summary>
    private GameObject m_subEffectObj;
    private List<Transform> m_listRotationEffect = new List<Transform> ();
    /// <summary>
    /// Degrees added to the orbit node's yaw on each frame by startRotationSubEffect.
    /// </summary>
    private float m_subEffectRotationValue = 5.0f;
    #endregion

    // 초기화
    protected override void Awake()
    {
        base.Awake();

        this.skillType = SkillType.BeginnerShield;
        // Only the beginner type is added here. Its position in listItemEventType is what the
        // priority check in ReceiveSkillEnable compares.
        listItemEventType.Add (SkillEventManager.SkillEventType.BeginnerShieldSkill);
    }
    /// <summary>
    /// On revive, the charge count goes back to 0 and the passive flag is cleared, so a
    /// CharCleoJessica event can arm the shield again.
    /// </summary>
    protected void OnRebirth(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        m_shieldValueIndex = 0;

        GameObjectSingleton<PlayerController>.Instance.InvokedPassive = false;
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {

        base.Update();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Sets up the effect holders and creates the orbit node under the player's center FX node,
    /// then registers the boss-out and rebirth listeners. removeAllSubEffect and
    /// createRotationSubEffect both use that node, so they need this to have run.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.Initialize();
        }

        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.Initialize();
        }

        if (m_SleepingLeonardShieldFx != null)
        {
            m_SleepingLeonardShieldFx.Initialize();
        }

        if (m_CrashEffectFx != null)
        {
            m_CrashEffectFx.Initialize();
        }

        if (m_CrashEffectForSleepingLeonardFx != null)
        {
            m_CrashEffectForSleepingLeonardFx.Initialize();
        }

        m_ShieldParentTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center);

        m_subEffectObj = new GameObject ("SubShieldEffectBS");
        m_subEffectObj.transform.parent = m_ShieldParentTr;
        m_subEffectObj.transform.localPosition = Vector3.zero;
        m_subEffectObj.transform.localRotation = Quaternion.identity;

        m_shieldValueIndex = 0;
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossOut, OnEventBossStage);
        
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, OnRebirth);

    }

    public override void Reset ()
    {
    }
    /// <summary>
    /// The base call runs first, then any invincibility is stopped and the visuals for the current
    /// m_skillEventType are shown.
    /// </summary>
    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);
        PlayerController.Skill.StopInvincible(true);

        ShowShieldEffect();
    }
    
    /// <summary>
    /// The same teardown as SkillDisable, but without the follow-up invincibility or the
    /// DpRateChange event, so only the state and visuals end.
    /// </summary>
    public void VisualDisable()
    {
        base.SkillDisable();

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.EndPlay();
        }
        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.EndPlay();
        }
        if (m_SleepingLeonardShieldFx != null)
        {
            m_SleepingLeonardShieldFx.EndPlay();
        }

        // 방어막류 PB 을 정리하지 않으면 게임모드가 바껴도 방어막이 남아있음
        if (m_ShieldObj)
        {
            HideEffect(m_ShieldObj, 0f);
            m_ShieldObj = null;
        }
        this.removeAllSubEffect();
    }

    /// <summary>
    /// Outside game over, disabling grants a 2-second invincibility. It also ends every shield
    /// effect, hides the spawned shield and the orbiting parts, and broadcasts DpRateChange false
    /// to clear the damage-reduction display.
    /// </summary>
    public override void SkillDisable()
    {
        base.SkillDisable();
        if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
            PlayerController.Skill.Invincible(2f, true, false, true);
        
        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.EndPlay();
        }
        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.EndPlay();
        }
        if (m_SleepingLeonardShieldFx != null)
        {
            m_SleepingLeonardShieldFx.EndPlay();
        }

        // 방어막류 PB 을 정리하지 않으면 게임모드가 바껴도 방어막이 남아있음
        if (m_ShieldObj)
        {
            HideEffect(m_ShieldObj, 0f);
            m_ShieldObj = null;
        }
        this.removeAllSubEffect();

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
    }

    /// <summary>
    /// Unregisters the two listeners added in Initialize before releasing the effect holders and
    /// calling the base cleanup.
    /// </summary>
    public override void CleanUp()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossOut, OnEventBossStage);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirth, OnRebirth);

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.Cleanup();
        }

        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.Cleanup();
        }

        if (m_SleepingLeonardShieldFx != null)
        {
            m_SleepingLeonardShieldFx.Cleanup();
        }

        if (m_CrashEffectFx != null)
        {
            m_CrashEffectFx.Cleanup();
        }

        if (m_CrashEffectForSleepingLeonardFx != null)
        {
            m_CrashEffectForSleepingLeonardFx.Cleanup();
        }

        base.CleanUp();
    }

    #region -- Override Method --
    /// <summary>
    /// The gates run in order: shop shield reset, active beginner shield, beginner versus unlimited
    /// shield, spent Cleo charges, then the base call and a priority check. Only after all of them
    /// does the switch start the shield for the event type.
    /// </summary>
    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        // 상점실드는 발동조건 어떤것이든 녹아버릴 수 있음
        if (m_isShopShield && type != SkillEventManager.SkillEventType.BeginnerShieldSkill)
        {
            // Resetting the used index lets the priority check below accept the new event type.
            m_skillUseIndex = -1;
        }

        // 이미 보호장비가 출동한 상태
        if (IsBeginnerShield) return;
        // 초보보호장비는 호출한 후 배틀캐릭의 스킬은 무시한다
        if (type == SkillEventManager.SkillEventType.BeginnerShieldSkill)
        {
            ShieldSkill.HasBeginnerShield = true;    //  Hasbeginnershield 초보구호장비 true
            
            // 배틀캐릭터 리본코니 스킬 획득시에는 실행하지 않음
            if (ShieldSkill.HasUnlimitiedShield)
                return;
        }

        // 무한견제가 이미 발동된 뒤 남은 횟수가 없으면 무시
        if (type == SkillEventManager.SkillEventType.CharCleoJessica)
        {
            // Covers both 0 and -1 once the passive has fired: with no charges left, the event is
            // dropped.
            if (GameObjectSingleton<PlayerController>.Instance.InvokedPassive && m_shieldValueIndex < 1)
                return;
        }

        base.ReceiveSkillEnable(type, pars);

        // 우선순위가 낮은 스킬은 무시
        if (m_skillUseIndex != -1 && listItemEventType.IndexOf(type) > m_skillUseIndex && !m_isShopShield)
            return;

        switch (type)
        {
            case SkillEventManager.SkillEventType.ShopEasyStart:
                break;
            case SkillEventManager.SkillEventType.BeginnerShieldSkill:
                if (m_isShopShield) return;
                float time = pars[0].fval;
                time = -10f;
                // A duration of -10 marks the beginner item shield and sets IsBeginnerShield, so
                // later events return at the top of this method.
                if (time == -10f)
                {
                    IsBeginnerShield = true;
                    ShieldSkill.HasBeginnerShield = true;
                }
                time = this.AddBonusTime(time);
                SkillEnable (time);

                // 데미지 감소 표시
                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                break;
            
            // 실프 - 힐체크
            case SkillEventManager.SkillEventType.CharElfJessica:
                {
                    float value = pars[0].fval;

                    SkillEnable (value);

                    // 데미지 감소 표시
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                    // Broadcasts a SkillDisable event naming the BeginnerShieldSkill type together
                    // with the values 2 and -1.
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, 
                        2,
                        (int)SkillEventManager.SkillEventType.BeginnerShieldSkill,
                        -1);

                    ShowEffect("E_ItemSpark_00", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.8f);
                    playSkillDurSound(eSoundEffectCharacter.skill_jessica_fairy, false);
                    
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBossSkill);
                }
                break;
            
            // 파자마쿠르니- 자연치유 (전체공격 무효)
            case SkillEventManager.SkillEventType.CharSleepingLeonard:
                {
                    float value = pars[0].fval;

                    SkillEnable (value);
                    
                    // 데미지 감소 표시
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                        2,
                        (int)SkillEventManager.SkillEventType.BeginnerShieldSkill,
                        -1);
                }
                break;
            
            // 클레오젤다 - 무한견제 (실드 소멸)
            case SkillEventManager.SkillEventType.CharCleoJessica:
                // Set before the -1 check, so even a spent shield records that the passive fired.
                GameObjectSingleton<PlayerController>.Instance.InvokedPassive = true;
                if (m_shieldValueIndex == -1) return;

                m_shieldValueCount = pars[0].fval;

                // Unlimited 값 셋팅
                if (m_shieldValueIndex == 0)
                {
                    // Only the first event seeds the charges; a later event while charges remain
                    // keeps the current count. For example, a count of 3 gives index 3, which
                    // absorbs three hits before becoming -1.
                    m_shieldValueIndex = m_shieldValueCount;
                }

                // 스킬실행
                SkillEnable(-1);
                
                // 데미지 감소 표시
                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                break;

            // 보물지도 - 보물의 수호자(데미지무효)
            case SkillEventManager.SkillEventType.CharArabianJessica:
                {
                    float duration = pars[0].fval;

                    SkillEnable (duration);
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);

                    playSkillDurSound(eSoundEffectCharacter.skill_jessica_arabian_dur, true);

                }
                break;

        }
    }
    #endregion
    #region -- Private Method --
    #region -- private Show/Hide FX --
    /// <summary>
    /// 보호막류 쉴드 이펙트 노출 함수
    /// </summary>
    private void ShowShieldEffect()
    {
        // Chooses the visuals by m_skillEventType. The prefab effects play with a float.MaxValue
        // duration, while the Elf, Cleo and Arabian shields spawn a single transform into
        // m_ShieldObj, which the disable paths hide.
        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.BeginnerShieldSkill:
                {
                    if(IsBeginnerShield)
                    {
                        // The beginner item uses its own prefab, while a beginner-type event
                        // without the marker uses the regular shield prefab.
                        m_ShieldObjBeginnerPrefabFx.Play(float.MaxValue, true);
                        m_ShieldObjBeginnerPrefabFx.SpawnedParticle.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        m_ShieldObjPrefabFx.Play(float.MaxValue, true);
                        m_ShieldObjPrefabFx.SpawnedParticle.transform.localScale = Vector3.one;
                    }
                    
                }
                break;
            case SkillEventManager.SkillEventType.CharSleepingLeonard:
                {
                    m_SleepingLeonardShieldFx.Play(float.MaxValue, true);
                    playSkillDurSound(eSoundEffectItem.game_item_shield_2);
                }
                break;
            case SkillEventManager.SkillEventType.CharElfJessica:
                {
                    m_ShieldObj = ShowEffect("E_Skill_04_Jesica_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr, -1f);                    
                }
                break;
            case SkillEventManager.SkillEventType.CharCleoJessica:
                {
                    // The Cleo shell is reused across re-arms. Only the orbiting parts are
                    // rebuilt, so their number matches the remaining charges.
                    if(m_ShieldObj == null)
                        m_ShieldObj = ShowEffect("E_Skill_03_Cleo_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr, -1f);
                    
                    this.createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");
                }
                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                {
                    m_ShieldObj = ShowEffect("E_Skill_03_Shield_Arabian", Vector3.zero, Quaternion.identity, m_ShieldParentTr, -1f);                    
                }
                break;
        }
    }

    /// <summary>
    /// Order matters: sound and obstacle crash first, then a crash effect for the current type.
    /// After that, checkUnlimitedShield decides between re-arming and disabling, and a 2-second
    /// invincibility is granted in both cases.
    /// </summary>
    public void BreakShield (ObstacleBase obstacleBase)
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));

        CrashObstacleBase (obstacleBase, null);

        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.BeginnerShieldSkill:
                m_CrashEffectFx.Play(1.2f, false);

                // Clearing the flag after the hit lets a new beginner shield be granted.
                ShieldSkill.HasBeginnerShield = false;
                break;
            case SkillEventManager.SkillEventType.CharSleepingLeonard:
                m_CrashEffectForSleepingLeonardFx.Play(1.2f, false);
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, 5,
                                        PlayerController.Skill.Dispatch.CharType);
                break;

            // 실프 - 힐 체크 20%
            case SkillEventManager.SkillEventType.CharElfJessica:
                ShowEffect("E_Skill_03_Shield_Spark_02"
                    , Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
                break;

            case SkillEventManager.SkillEventType.CharCleoJessica:
                ShowEffect("E_Skill_03_Shield_Spark_01"
                    , Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
                
                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                ShowEffect("E_Skill_03_Shield_Spark_03"
                    , Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, 5,
                                        PlayerController.Skill.Dispatch.CharType);
                break;
        }

        // 지속성 방어막이 남아있지 않은 경우에만 방어막 해제
        if (!checkUnlimitedShield())
        {
            // Only the Cleo shield removes the tier magnet from the magnet skill, and only when
            // the player has that skill.
            if (m_skillEventType == SkillEventManager.SkillEventType.CharCleoJessica)
            {
                // 마그넷을 가지고 있는 경우 전용자석만 제거
                SkillBase skill = PlayerController.FindSkill(SkillType.MagnetSkill);
                if (skill != null)
                {
                    skill.removeTierMagnet();
                }
            }

            SkillDisable();
            // Cleared after SkillDisable, so ReceiveSkillEnable accepts new events again.
            IsBeginnerShield = false;
        }

        // 2초간 무적 부여
        PlayerController.Skill.Invincible(2f, true, false, true);
    }
    #endregion

    #region -- private to unlimited shield --
    /// <summary>
    /// Returns true when a charge was spent and the shield stays up. With 3 charges: hit one leaves
    /// 2 charges and two parts, hit two leaves 1 charge and one part. Hit three finds 1, sets -1
    /// and returns false, so the shield is disabled.
    /// </summary>
    private bool checkUnlimitedShield()
    {
        // 0이상. 1(베테 등)이상일 경우 Unlimited 보호장비가 실행되고 있는 중
        if (m_shieldValueIndex > 1)
        {
            // 무제한 보호장비를 가진 경우, 사용후 다시 실드를 생성해줌
            // 강제로 클레오 실드로 만들고 횟수만 1 차감함
            m_skillEventType = SkillEventManager.SkillEventType.CharCleoJessica;
            m_shieldValueIndex--;
            m_skillUseIndex = listItemEventType.IndexOf(m_skillEventType);

            this.createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");

            playSkillDurSound(eSoundEffectCharacter.skill_jessica_cleo);

            EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
            return true;
        }
        // Marks the charges as spent, which blocks further CharCleoJessica events until OnRebirth.
        m_shieldValueIndex = -1;
        return false;
    }
    #endregion
    #region -- sub effect rotation --
    /// <summary>
    /// Spaces one part per remaining charge evenly around the orbit node. With 3 charges, 360 / 3 =
    /// 120 degrees, so the parts sit at 0, 120 and 240 degrees of yaw.
    /// </summary>
    private void createRotationSubEffect(string effectName)
    {
        // Old parts are hidden first, so the count always matches m_shieldValueIndex.
        this.removeAllSubEffect();

        float effectRotationTerm = 360 / m_shieldValueIndex;
        Vector3 subTrRotation;
        for (int i = 0; i < m_shieldValueIndex; i ++)
        {
            Transform effectTr = ShowEffect(effectName
                , Vector3.zero, Quaternion.identity, m_subEffectObj.transform);

            subTrRotation = effectTr.localRotation.eulerAngles;
            subTrRotation.y = i * effectRotationTerm;
            effectTr.localRotation = Quaternion.Euler(subTrRotation);

            m_listRotationEffect.Add(effectTr);
        }

        // Started by name, so removeAllSubEffect can stop it by the same name.
        base.StartCoroutine("startRotationSubEffect");
    }

    /// <summary>
    /// Waits one frame, turns the orbit node by m_subEffectRotationValue degrees and starts itself
    /// again, giving a steady 5 degrees per frame until it is stopped.
    /// </summary>
    IEnumerator startRotationSubEffect ()
    {
        yield return null;

        Vector3 subEffectRotation = m_subEffectObj.transform.localRotation.eulerAngles;
        subEffectRotation.y += m_subEffectRotationValue;
        m_subEffectObj.transform.localRotation = Quaternion.Euler (subEffectRotation);

        base.StartCoroutine ("startRotationSubEffect");
    }

    /// <summary>
    /// Stops the orbit coroutine, resets the node, then hides and forgets every part. It runs
    /// before new parts are built and on both disable paths.
    /// </summary>
    private void removeAllSubEffect()
    {
        base.StopCoroutine ("startRotationSubEffect");

        // Resetting the node's rotation puts newly built parts back at their computed angles.
        m_subEffectObj.transform.localRotation = Quaternion.Euler (Vector3.zero);

        for (int eIndex = 0; eIndex < m_listRotationEffect.Count; eIndex ++)
        {
            HideEffect(m_listRotationEffect[eIndex], 0f);
        }

        m_listRotationEffect.Clear();
    }
    #endregion
    #region -- private on boss stage event --
    /// <summary>
    /// After a boss stage ends, a running shield gets its visuals restored for its current type.
    /// </summary>
    protected override void OnEventBossStage(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        base.OnEventBossStage (type, pars);

        switch (type)
        {
            case EventManager.EVENTTYPE.GameBossOut:
                if (IsSkillRunning)
                {
                    if (m_isShopShield)
                    {
                        m_ShieldObjPrefabFx.Play(float.MaxValue, true);
                    }

                    switch (m_skillEventType)
                    {
                        case SkillEventManager.SkillEventType.CharCleoJessica:
                            
                            // Dropping the reference makes ShowShieldEffect spawn a fresh Cleo
                            // shell instead of reusing the old one.
                            m_ShieldObj = null;
                            ShowShieldEffect();
                            break;
                        // 베테랑캐릭터
                        case SkillEventManager.SkillEventType.BeginnerShieldSkill:
                            // The beginner shield re-raises its event with the -10 marker.
                            // Otherwise the shield is re-enabled with base.SkillCurrentTime.
                            if (IsBeginnerShield)
                            {
                                EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.BeginnerShieldSkill, -10f);
                            }
                            else
                            {
                                SkillEnable(base.SkillCurrentTime);
                            }
                            ShowShieldEffect();

                            break;

                    }
                }
                break;
        }
    }
    #endregion
    #endregion
}
