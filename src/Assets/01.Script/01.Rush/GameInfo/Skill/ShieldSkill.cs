/*
 * Runs the player's shield: skill events from items and characters turn it on, pick its visual
 * effect and duration, and BreakShield ends it when it meets an obstacle. ReceiveSkillEnable
 * checks each incoming event against the running skill and the other shield skills, then calls
 * SkillEnable, which ends invincibility and shows the effect for m_skillEventType. BreakShield
 * plays crash feedback, then either spends one stacked charge through checkUnlimitedShield or
 * calls SkillDisable, which removes the effects and grants two seconds of invincibility. Stacked
 * charges are drawn as parts spread evenly around a holder object that a self-restarting coroutine
 * spins. Initialize must run before any event arrives, because it builds that holder and registers
 * the boss-out and rebirth listeners that CleanUp removes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShieldSkill : SkillBase
{
    public enum UnlimitedShieldType
    {
        None,
        Beginner,
        Unlimited,
        Character,
    }

    /// <summary>
    /// Initialize, SkillDisable and CleanUp null-check these effect fields, but ShowShieldEffect,
    /// BreakShield and the boss-out handler play them without a check, so the effects for the
    /// shield types in use must be assigned.
    /// </summary>
    [SerializeField] private AttachEffectInfo m_ShieldObjPrefabFx;

    [SerializeField] private AttachEffectInfo m_ShieldObjBeginnerPrefabFx;

    [SerializeField] private AttachEffectInfo m_SleepingLeonardShieldFx;

    [SerializeField] private AttachEffectInfo m_CrashEffectFx;

    [SerializeField] private AttachEffectInfo m_CrashEffectForSleepingLeonardFx;

    [SerializeField] private eSoundEffectItem m_eCrashSound = eSoundEffectItem.game_item_shield_4;

    public static UnlimitedShieldType ShieldType = UnlimitedShieldType.None;

    /// <summary>
    /// Main effect that ShowEffect returns for the character shields. SkillDisable hides it and
    /// sets it to null, and the Cleo path creates a new one only while this is null.
    /// </summary>
    private Transform m_ShieldObj;

    /// <summary>
    /// The player's D_Center FX node, looked up in Initialize, and parent of both the main effect
    /// and the sub-effect holder.
    /// </summary>
    private Transform m_ShieldParentTr;

    private bool m_isShopShield = false;

    /// <summary>
    /// Set when an InGameShield event carries -10 and cleared when the shield breaks for good.
    /// While it is true, ReceiveSkillEnable ignores every event.
    /// </summary>
    bool IsBeginnerShield = false;
    public static bool HasBeginnerShield = false;

    public static bool HasUnlimitiedShield = false;

    /// <summary>
    /// Stacked Cleo charges: 0 means none have been set, a positive value is the number of charges
    /// left, and -1 means they are spent until OnRebirth resets it to 0. checkUnlimitedShield also
    /// sets -1 after a break of any shield type that has no spare charge.
    /// </summary>
    private float m_shieldValueIndex = 0;

    /// <summary>
    /// Last charge count taken from a Cleo event. It is copied into m_shieldValueIndex only while
    /// that index is 0.
    /// </summary>
    private float m_shieldValueCount = 0;

    private List<Transform> m_listRotationEffect = new List<Transform>();

    /// <summary>
    /// Empty holder placed under the center node. The coroutine rotates it, so every part parented
    /// to it spins together.
    /// </summary>
    private GameObject m_subEffectObj;

    /// <summary>
    /// Degrees added once per frame, so the spin speed follows the frame rate.
    /// </summary>
    private float m_subEffectRotationValue = 5f;

    protected override void Awake()
    {
        base.Awake();

        skillType = SkillType.ShieldSkill;

        // The order of these adds sets each type's list index (ElfJessica 0, ArabianJessica 1,
        // InGameShield 2), which ReceiveSkillEnable compares with m_skillUseIndex.
        // CharSleepingLeonard and CharCleoJessica are not added, so IndexOf returns -1 for them.
        listItemEventType.Add(SkillEventManager.SkillEventType.CharElfJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharArabianJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.InGameShield);
    }

    /// <summary>
    /// Reached through the GameRebirth listener. Setting the index back to 0 and clearing
    /// InvokedPassive lets a new Cleo event set charges again after they were spent.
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

        // Initialize must run after the player prefab exists, because the center node found here
        // is used by every later effect.
        m_ShieldParentTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center);

        // Built once per Initialize and reused, so removeAllSubEffect only hides its children and
        // resets its rotation.
        m_subEffectObj = new GameObject("SubShieldEffectS");
        m_subEffectObj.transform.parent = m_ShieldParentTr;
        m_subEffectObj.transform.localPosition = Vector3.zero;
        m_subEffectObj.transform.localRotation = Quaternion.identity;

        m_shieldValueIndex = 0;

        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossOut, new EventManager.EventDelegate(OnEventBossStage));
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, new EventManager.EventDelegate(OnRebirth));
    }

    public override void Reset()
    {
    }

    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);

        // Ends any running invincibility before the shield is shown, so the two states do not
        // overlap.
        PlayerController.Skill.StopInvincible(true);

        ShowShieldEffect();
    }

    public override void SkillDisable()
    {
        base.SkillDisable();

        // Outside game over, the player keeps two seconds of invincibility after the shield drops.
        if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
        {
            PlayerController.Skill.Invincible(2f, true, false, true);
        }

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

        // Unity's bool conversion on Transform also treats a destroyed object as false, so a main
        // effect that is already gone is skipped.
        if (m_ShieldObj)
        {
            HideEffect(m_ShieldObj, 0);
            m_ShieldObj = null;
        }

        removeAllSubEffect();

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
    }

    public override void CleanUp()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossOut, new EventManager.EventDelegate(OnEventBossStage));
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirth, new EventManager.EventDelegate(OnRebirth));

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

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {        
        //보호막이 이미 켜져 있으니 샵에서 온 보호막은 실행하지 않도록 한다.
        if (m_isShopShield && type != SkillEventManager.SkillEventType.InGameShield)
        {
            m_skillUseIndex = -1;
        }

        // A beginner shield blocks every event, including new shields, until BreakShield clears
        // the flag.
        if (IsBeginnerShield)
            return;

        // A normal pickup (any value other than -10) is dropped while the unlimited, character or
        // beginner shield skill is running. The beginner value still passes through.
        if (type == SkillEventManager.SkillEventType.InGameShield && pars[0].fval != -10f)
        {
            SkillBase tempSkilBase = PlayerController.FindSkill(SkillType.UnlimitiedShield);
            if (tempSkilBase != null && tempSkilBase.IsSkillRunning)
                return;

            tempSkilBase = PlayerController.FindSkill(SkillType.CharShieldSkill);
            if (tempSkilBase != null && tempSkilBase.IsSkillRunning)
                return;

            tempSkilBase = PlayerController.FindSkill(SkillType.BeginnerShield);
            if (tempSkilBase != null && tempSkilBase.IsSkillRunning)
                return;
        }

        switch (type)
        {
            case SkillEventManager.SkillEventType.CharCleoJessica:
                {
                    // Once the passive has fired, another Cleo event is accepted only while
                    // charges remain. With an index of 0 or -1, it returns here.
                    if(GameObjectSingleton<PlayerController>.Instance.InvokedPassive == true )
                    {
                        if (m_shieldValueIndex < 1)
                            return;
                    }
                }
                break;
        }

        base.ReceiveSkillEnable(type, pars);

        // Only event types with a larger list index than the one in use go through the overwrite
        // check, and the next block then drops them. For example, if Elf is in use (index 0), an
        // InGameShield event (index 2) is checked and then returns. Types with index -1 never
        // exceed it, so they pass.
        if (listItemEventType.IndexOf(type) > m_skillUseIndex)
        {
            CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameShield, pars[0].fval);
        }

        if (m_skillUseIndex != -1)
        {
            if (listItemEventType.IndexOf(type) > m_skillUseIndex && !m_isShopShield)
            {
                return;
            }
        }

        float time = 0;

        switch (type)
        {
            case SkillEventManager.SkillEventType.InGameShield:

                if (m_isShopShield)
                {
                    // 인벤토리 보호막을 사용중인 경우 샵 보호막을 획득할수 없다.
                    return;
                }

                time = pars[0].fval;

                // The beginner marker is recorded before AddBonusTime changes the value. After
                // this point, -10 can no longer be recognized.
                if(time == -10f)
                {
                    IsBeginnerShield = true;
                }
                time = AddBonusTime(time);
                SkillEnable(time);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);

                break;
            case SkillEventManager.SkillEventType.CharElfJessica:
                time = pars[0].fval;
                SkillEnable(time);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);

                // 다른 스킬 막음 1.다른 캐릭터로 변신(나중에 교체됨) ->보호막스킬(현재) 2.보호막 우선 으로 구현
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)SkillBase.SkillDisableType.Character,
                                                                              (int)SkillType.CharacterPointSkill,
                                                                              (int)SkillBase.Char2SkillType.None /* means all skill*/);
                
                ShowEffect("E_ItemSpark_00", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.8f);
                playSkillDurSound(eSoundEffectCharacter.skill_jessica_fairy);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBossSkill);

                break;
            case SkillEventManager.SkillEventType.CharSleepingLeonard:
                time = pars[0].fval;
                SkillEnable(time);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);

                // 다른 스킬 막음 1.다른 캐릭터로 변신(나중에 교체됨) ->보호막스킬(현재) 2.보호막 우선 으로 구현
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)SkillBase.SkillDisableType.Character,
                                                                              (int)SkillType.CharacterPointSkill,
                                                                              (int)SkillBase.Char2SkillType.None /* means all skill*/);

                break;
            case SkillEventManager.SkillEventType.CharCleoJessica:
                {
                    // Marked before the spent check, so an event that is refused here still counts
                    // as the passive having fired.
                    GameObjectSingleton<PlayerController>.Instance.InvokedPassive = true;

                    // Charges already spent in this life. OnRebirth is the only place in this
                    // class that resets this value to 0.
                    if (m_shieldValueIndex == -1)
                        return;

                    m_shieldValueCount = pars[0].fval;
                    // Charges are set only from the unset state. A repeat event while charges
                    // remain keeps the current count instead of refilling it.
                    if (m_shieldValueIndex == 0)
                    {
                        m_shieldValueIndex = m_shieldValueCount;
                    }

                    // Cleo passes -1 in place of a duration from the event, which is also the
                    // default parameter value.
                    SkillEnable(-1);

                    EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                }
                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                {
                    time = pars[0].fval;
                    SkillEnable(time);

                    EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                    playSkillDurSound(eSoundEffectCharacter.skill_jessica_arabian_dur, true);
                }
                break;
        }
    }

    private void ShowShieldEffect()
    {
        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.InGameShield:
                {
                    if (IsBeginnerShield)
                    {
                        m_ShieldObjBeginnerPrefabFx.Play(float.MaxValue,true);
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
                    m_ShieldObj = ShowEffect("E_Skill_04_Jesica_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
                }
                break;
            case SkillEventManager.SkillEventType.CharCleoJessica:
                {
                    // Boss-out sets m_ShieldObj to null before calling this method, so the main
                    // effect is recreated there. Otherwise, only the orbiting parts are rebuilt.
                    if (m_ShieldObj == null)
                    {
                        m_ShieldObj = ShowEffect("E_Skill_03_Cleo_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
                    }
                    createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");                    
                }
                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                {
                    m_ShieldObj = ShowEffect("E_Skill_03_Shield_Arabian", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
                }
                break;
        }        
    }

    /// <summary>
    /// Called when the shield meets an obstacle. Feedback and the crash effect for the current type
    /// play first, then the charge check decides whether the shield survives.
    /// </summary>
    public void BreakShield(ObstacleBase obstacleBase)
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));

        CrashObstacleBase(obstacleBase, null);

        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.InGameShield:
                {
                    m_CrashEffectFx.Play(1.2f);
                }
                break;
            case SkillEventManager.SkillEventType.CharSleepingLeonard:
                {
                    m_CrashEffectForSleepingLeonardFx.Play(1.2f);
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, PlayerController.Skill.Dispatch.CharType);
                }
                break;
            case SkillEventManager.SkillEventType.CharElfJessica:
                {
                    ShowEffect("E_Skill_03_Shield_Spark_02", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
                }
                break;
            case SkillEventManager.SkillEventType.CharCleoJessica:
                {
                    ShowEffect("E_Skill_03_Shield_Spark_01", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);                    
                }
                break;
            case SkillEventManager.SkillEventType.CharArabianJessica:
                {
                    ShowEffect("E_Skill_03_Shield_Spark_03", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, PlayerController.Skill.Dispatch.CharType);
                }
                break;
        }

        // When a charge is spent the shield stays up. Otherwise Cleo also removes its tier magnet
        // before the shield is disabled.
        if (!checkUnlimitedShield())
        {
            switch (m_skillEventType)
            {
                case SkillEventManager.SkillEventType.CharCleoJessica:
                    {
                        SkillBase magnetSkill = PlayerController.FindSkill(SkillType.MagnetSkill);
                        if (magnetSkill != null)
                            magnetSkill.removeTierMagnet();
                    }
                    break;
            }
            SkillDisable();
            IsBeginnerShield = false;
        }

        // Runs on every break, including one that only spends a charge. When SkillDisable already
        // ran, this repeats its two-second call.
        PlayerController.Skill.Invincible(2f, true, false, true);
    }

    /// <summary>
    /// Spends one charge while more than one is left. For example, starting at 3: the first hit
    /// leaves 2 (two parts), the second leaves 1, and the third sets -1 and returns false, so three
    /// hits are absorbed. Setting m_skillUseIndex from IndexOf(CharCleoJessica) gives -1, which
    /// lets later events of any type pass the index check.
    /// </summary>
    private bool checkUnlimitedShield()
    {
        if (m_shieldValueIndex > 1)
        {
            m_skillEventType = SkillEventManager.SkillEventType.CharCleoJessica;
            m_shieldValueIndex--;
            m_skillUseIndex = listItemEventType.IndexOf(m_skillEventType);
            createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");

            playSkillDurSound(eSoundEffectCharacter.skill_jessica_cleo);

            EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
            
            return true;
        }

        m_shieldValueIndex = -1;
        return false;
    }

    private void createRotationSubEffect(string effectName)
    {
        removeAllSubEffect();

        // m_shieldValueIndex is a float, so this is float division. For example, 3 charges give
        // 120 degrees, placing parts at 0, 120 and 240. With 0 charges the result is infinity, but
        // the loop does not run.
        float angleValue = 360 / m_shieldValueIndex;
        Vector3 localRotation;
        for (int i = 0; i < m_shieldValueIndex; i++)
        {
            var obj = ShowEffect(effectName, Vector3.zero, Quaternion.identity, m_subEffectObj.transform);
            localRotation = obj.localRotation.eulerAngles;
            localRotation.y = i * angleValue;
            obj.localRotation = Quaternion.Euler(localRotation);

            m_listRotationEffect.Add(obj);
        }

        // Started by name so that StopCoroutine with the same string in removeAllSubEffect can
        // stop it.
        StartCoroutine("startRotationSubEffect");
    }

    private IEnumerator startRotationSubEffect()
    {
        // Waits one frame before each step, so the holder turns m_subEffectRotationValue degrees
        // per frame.
        yield return null;

        Vector3 subEffectRotation = m_subEffectObj.transform.localRotation.eulerAngles;
        subEffectRotation.y += m_subEffectRotationValue;
        m_subEffectObj.transform.localRotation = Quaternion.Euler(subEffectRotation);

        // Starts a fresh copy of itself instead of looping. Each copy is started by the same name,
        // so StopCoroutine can still end the chain.
        StartCoroutine("startRotationSubEffect");
    }

    private void removeAllSubEffect()
    {
        StopCoroutine("startRotationSubEffect");

        // The rotation is reset so the next set of parts starts from the angles computed in
        // createRotationSubEffect.
        m_subEffectObj.transform.localRotation = Quaternion.Euler(Vector3.zero);

        int count = m_listRotationEffect.Count;
        for (int i = 0; i < count; i++)
        {
            HideEffect(m_listRotationEffect[i], 0);
        }

        m_listRotationEffect.Clear();
    }

    protected override void OnEventBossStage(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        base.OnEventBossStage(type, pars);

        switch (type)
        {
            case EventManager.EVENTTYPE.GameBossOut:
                {
                    // After a boss leaves, a shield that is still running has its effect shown
                    // again.
                    if (IsSkillRunning)
                    {
                        if (m_isShopShield)
                        {
                            m_ShieldObjPrefabFx.Play(float.MaxValue, true);
                        }

                        switch (m_skillEventType)
                        {
                            case SkillEventManager.SkillEventType.CharCleoJessica:
                                // Clearing the reference makes ShowShieldEffect create a new main
                                // effect instead of only the parts.
                                m_ShieldObj = null;
                                ShowShieldEffect();
                                break;
                            case SkillEventManager.SkillEventType.InGameShield:

                                if (IsBeginnerShield)
                                {
                                    // The beginner shield is not re-enabled here. The event is
                                    // broadcast again with the -10 marker, and ReceiveSkillEnable
                                    // in this class returns early while IsBeginnerShield is set.
                                    EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameShield, -10f);
                                }
                                else
                                {
                                    // A normal shield is enabled again with SkillCurrentTime as
                                    // its duration. SkillEnable already shows the effect before
                                    // the ShowShieldEffect call that follows.
                                    SkillEnable(SkillCurrentTime);
                                }
                                ShowShieldEffect();
                                break;
                        }
                    }
                }
                break;
        }
    }
}
