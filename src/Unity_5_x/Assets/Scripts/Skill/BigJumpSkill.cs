/*
 * Runs a character-triggered big jump and the action on landing, chosen by which skill event
 * enabled it. ReceiveSkillEnable fills bigJumpData with jump values for that event and enables the
 * skill. Initialize subscribes OnJumpStateEvent to player jump and landing events, and CleanUp
 * removes those listeners. On landing, the CharVacanceJessica and CharFrozenCorpseJessica paths
 * disable the skill and fire the RadiusObstacleSkill found at Initialize. The CharRainCoatCony
 * path turns DoubleCherrySkill on during each big jump and off on landing. The effect handles and
 * m_isJumpDoubleCherrySkill are shared across these steps, and coroutines are started by name so
 * they can be stopped by name.
 */
using UnityEngine;
using System.Collections;

public class BigJumpSkill : SkillBase
{
    [SerializeField]
    AttachEffectInfo m_CrashFX;

    [SerializeField]
    eSoundEffectSkill m_eCrashSound = eSoundEffectSkill.skill_mj_obs_dis;

    /// <summary>
    /// Read through IsInvincible. CharVacanceJessica sets it true, and checkInvincible clears it
    /// 0.3 seconds after that jump lands.
    /// </summary>
    [SerializeField]
    private bool m_isInvincible = false;

    //더블 체리 스킬
    [SerializeField]
    private bool m_isJumpDoubleCherrySkill = false;

    //점프 파티클
    private Transform m_jumpEffectTr = null;
    /// <summary>
    /// Splash shown on CharRainCoatCony and CharFrozenCorpseJessica landings. A new
    /// CharRainCoatCony big jump hides it early.
    /// </summary>
    private Transform m_landingEffect = null;

    DoubleCherrySkill m_doubleCherrySkill = null;

    #region Vacance Jessica(某戚褐 叔鳶)
    [SerializeField]
    private bool JessicaSet = false;
    #endregion
    [SerializeField]
    private CharacterManagerValue bigJumpData;
    [SerializeField]
    private RadiusObstacleSkill explosionSkill = null;
    [SerializeField]
    public float obstacleKillDistance = 5;
    [SerializeField]
    public float obstacleKillTime = 0.55f;
    public CharacterManagerValue BigJumpData { get { return bigJumpData; } }
    public bool IsInvincible { get { return m_isInvincible; } }

    #region 般斗越
    protected override void Awake()
    {
        base.Awake();
        skillType = SkillType.BigJumpSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.CharVacanceJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharRainCoatCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharFrozenCorpseJessica);
    }

    public override void Initialize()
    {
        base.Initialize();
        // A fresh, zeroed jump profile. ReceiveSkillEnable fills it per event before any jump uses
        // it.
        bigJumpData = new CharacterManagerValue();
        bigJumpData.jumpHeight = 0;
        bigJumpData.jumpUpRunSpeed = 0;
        bigJumpData.jumpUpDistance = 0;
        bigJumpData.jumpStayRunSpeed = 0;
        bigJumpData.jumpStayDistance = 0;
        bigJumpData.jumpDownRunSpeed = 0;
        bigJumpData.jumpDownDistance = 0;
        bigJumpData.jumpSkipSpeed = 0;
        bigJumpData.jumpSkipDamping = 0;
        bigJumpData.bigJumpMoveState = MoveState.Run;
        // Both sibling skills are looked up once here and reused later by the landing and
        // double-cherry steps.
        explosionSkill = (RadiusObstacleSkill)PlayerController.FindSkill(SkillType.RadiusObstacleSkill);
        m_doubleCherrySkill = (DoubleCherrySkill)PlayerController.FindSkill(SkillType.DoubleCherrySkill);
        // Both events go to one handler, which switches on the event type. CleanUp must unregister
        // the same pair.
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerJump, OnJumpStateEvent);
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerLanding, OnJumpStateEvent);
    }

    public override void Reset()
    {
    }

    public override void CleanUp()
    {
        base.CleanUp();
        EventManager.UnregisterListener(EventManager.EVENTTYPE.PlayerJump, OnJumpStateEvent);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.PlayerLanding, OnJumpStateEvent);
    }

    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);
        // The default -1 means: start a random big jump now, using bigJumpData and the big-jump
        // camera. With an explicit duration, the skill is enabled but no jump is started here.
        if (time == -1)
        {
            PlayerController.JumpCtrl.BigJump(eBigJumpType.eBigJumpRandom, bigJumpData, CameraSelector.CAMERATYPE.BigJump, true);
        }
    }

    public override void SkillDisable()
    {
        base.SkillDisable();
        // Turns DoubleCherrySkill off if a CharRainCoatCony jump had turned it on, then releases
        // the swipe lock set by the jump paths.
        if (m_isJumpDoubleCherrySkill == true)
        {
            m_doubleCherrySkill.SkillDisable();
        }
        PlayerController.Input.LockUpDownSwipe = false;
        if (m_jumpEffectTr)
        {
            HideEffect(m_jumpEffectTr, 0.0f);
            m_jumpEffectTr = null;
        }
        // Stopping by name works only because the coroutine was started with the string overload.
        // A disable within its 0.1 second delay therefore keeps DoubleCherrySkill from switching
        // on.
        StopCoroutine("checkCheery2XSkillEnable");
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(skillEventType, pars);

        switch (skillEventType)
        {
            case SkillEventManager.SkillEventType.CharVacanceJessica:
                // When JessicaSet is true the profile is left untouched, so whatever bigJumpData
                // already holds drives the jump.
                if (!JessicaSet)
                {
                    bigJumpData.jumpHeight = 12;
                    bigJumpData.jumpUpRunSpeed = 17;
                    bigJumpData.jumpUpDistance = 20;
                    bigJumpData.jumpStayRunSpeed = 17;
                    bigJumpData.jumpStayDistance = 2;
                    bigJumpData.jumpDownRunSpeed = 17;
                    bigJumpData.jumpDownDistance = 11;
                    bigJumpData.jumpSkipSpeed = 0;
                    bigJumpData.jumpSkipDamping = 0;
                    bigJumpData.bigJumpMoveState = MoveState.Run;
                }
                // Called with no argument, so the jump starts immediately. The invincibility and
                // swipe lock set after it are undone by the landing path.
                SkillEnable();
                m_jumpEffectTr = ShowEffect("E_Invincible_01", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center), -1);
                m_isInvincible = true;
                PlayerController.Input.LockUpDownSwipe = true;
                break;
            case SkillEventManager.SkillEventType.CharRainCoatCony:
                bigJumpData.jumpHeight = 7;
                bigJumpData.jumpUpRunSpeed = 17;
                bigJumpData.jumpUpDistance = 4;
                bigJumpData.jumpStayRunSpeed = 17;
                bigJumpData.jumpStayDistance = 2;
                bigJumpData.jumpDownRunSpeed = 17;
                bigJumpData.jumpDownDistance = 6;
                bigJumpData.jumpSkipSpeed = 0;
                bigJumpData.jumpSkipDamping = 0;
                bigJumpData.bigJumpMoveState = MoveState.Run;
                // The duration comes from the event's first parameter. Because it goes on to
                // SkillEnable, no jump is started there unless it equals -1.
                float time = pars[0].fval;
                SkillEnable(time);
                m_isInvincible = false;
                break;
            case SkillEventManager.SkillEventType.CharFrozenCorpseJessica:
                bigJumpData.jumpHeight = 12;
                bigJumpData.jumpUpRunSpeed = 17;
                bigJumpData.jumpUpDistance = 20;
                bigJumpData.jumpStayRunSpeed = 17;
                bigJumpData.jumpStayDistance = 2;
                bigJumpData.jumpDownRunSpeed = 17;
                bigJumpData.jumpDownDistance = 11;
                bigJumpData.jumpSkipSpeed = 0;
                bigJumpData.jumpSkipDamping = 0;
                bigJumpData.bigJumpMoveState = MoveState.Run;
                // Same profile as the CharVacanceJessica default, but without invincibility or the
                // jump effect.
                SkillEnable(-1);
                m_isInvincible = false;
                PlayerController.Input.LockUpDownSwipe = true;
                break;
        }
    }

    void OnJumpStateEvent(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        switch (type)
        {
            case EventManager.EVENTTYPE.PlayerJump:
                {
                    // This handler stays registered while the skill is idle, so events are ignored
                    // unless the skill is running.
                    if (IsSkillRunning == false)
                        return;

                    // The event parameters are the jump type and then the jump phase, both passed
                    // as integers.
                    PlayerJumpController.JUMPTYPE jumpType = (PlayerJumpController.JUMPTYPE)(pars[0].ival);
                    PlayerJumpController.JUMPSTATE jumpupState = (PlayerJumpController.JUMPSTATE)(pars[1].ival);

                    if (m_skillEventType == SkillEventManager.SkillEventType.CharRainCoatCony)
                    {
                        // Only the rising phase of a big jump enables the cherry skill, and only
                        // if it is not already running, so repeated Up events do not restart it.
                        if (jumpType == PlayerJumpController.JUMPTYPE.Big && jumpupState == PlayerJumpController.JUMPSTATE.Up)
                        {
                            if (m_doubleCherrySkill.IsSkillRunning == false)
                            {
                                // A splash from the previous landing may still be inside its 0.5
                                // second life. Hiding it now and stopping its timer keeps that
                                // timer from later hiding the next landing's splash early.
                                if (m_landingEffect)
                                {
                                    HideEffect(m_landingEffect, 0.0f);
                                    m_landingEffect = null;
                                    StopCoroutine("removeLandingEffect");
                                }
                                m_isJumpDoubleCherrySkill = true;
                                StartCoroutine("checkCheery2XSkillEnable");
                                m_jumpEffectTr = ShowEffect("E_Skill_02_Rainbow_Tail", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1);
                            }
                        }
                    }
                }
                break;
            case EventManager.EVENTTYPE.PlayerLanding:
                if (IsSkillRunning == true)
                {
                    switch (m_skillEventType)
                    {
                        case SkillEventManager.SkillEventType.CharVacanceJessica:
                            // Disabling first releases the swipe lock and hides the jump effect.
                            // Invincibility stays on for another 0.3 seconds through
                            // checkInvincible.
                            SkillDisable();
                            obstacleKillDistance = 15.0f;
                            explosionSkill.StartDynamicRadius(obstacleKillDistance, "E_Skill_03_Clash_boom", obstacleKillTime);
                            ShowEffect("E_Skill_03_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.0f, true);
                            StartCoroutine("checkInvincible");
                            break;
                        case SkillEventManager.SkillEventType.CharRainCoatCony:
                            // m_landingEffect acts as a guard. A second landing event during the
                            // splash's 0.5 second life neither toggles the cherry skill nor spawns
                            // another splash.
                            if (m_landingEffect == null)
                            {
                                if (m_isJumpDoubleCherrySkill == true)
                                {
                                    m_doubleCherrySkill.SkillDisable();
                                }
                                m_landingEffect = ShowEffect("E_Skill_02_big_Water_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1);
                                StartCoroutine("removeLandingEffect");

                                m_isJumpDoubleCherrySkill = false;
                            }
                            // The rainbow tail from the big jump is removed on every running
                            // landing, even when the guard above skipped the splash.
                            if (m_jumpEffectTr)
                            {
                                HideEffect(m_jumpEffectTr, 0.0f);
                                m_jumpEffectTr = null;
                            }
                            break;
                        case SkillEventManager.SkillEventType.CharFrozenCorpseJessica:
                            // A static radius of 20 is enabled for 0.3 seconds. Any splash still
                            // shown is replaced by the new wave effect.
                            SkillDisable();
                            obstacleKillDistance = 20.0f;
                            explosionSkill.startStaticRadius(obstacleKillDistance, "E_Skill_03_Gangsi_Explosion",false);
                            explosionSkill.SkillEnable(0.3f);
                            if (m_landingEffect != null)
                            {
                                HideEffect(m_landingEffect, 0);
                                m_landingEffect = null;
                            }
                            m_landingEffect = ShowEffect("E_Skill_03_Gangsi_Wave", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                            // Also raises an InGameMagnet skill event with 2.0 as its parameter.
                            EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameMagnet, (EventParam)2.0f);
                            break;
                    }
                }
                break;
        }
    }

    IEnumerator checkCheery2XSkillEnable()
    {
        // The 0.1 second delay gives SkillDisable a window to cancel this enable by name.
        yield return new WaitForSeconds(0.1f);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.skill_cony_raincoat_dur));
        m_doubleCherrySkill.SetChangeEffect("E_Skill_01_Change");
        m_doubleCherrySkill.SkillEnable();
    }
    /// <summary>
    /// Ends the invincibility window 0.3 seconds after a CharVacanceJessica landing.
    /// </summary>
    IEnumerator checkInvincible()
    {
        yield return new WaitForSeconds(0.3f);
        m_isInvincible = false;
    }
    /// <summary>
    /// Clears the CharRainCoatCony splash after 0.5 seconds, unless a new big jump has already
    /// hidden it and stopped this coroutine.
    /// </summary>
    IEnumerator removeLandingEffect()
    {
        yield return new WaitForSeconds(0.5f);

        if (m_landingEffect)
        {
            HideEffect(m_landingEffect, 0.0f);
            m_landingEffect = null;
        }
    }

    /// <summary>
    /// The crash effect and sound play only when an effect is assigned. The obstacle is crashed
    /// through the base class in either case.
    /// </summary>
    public void CrashBigJump(ObstacleBase obstacleBase)
    {
        if (m_CrashFX != null)
        {
            m_CrashFX.Play(float.MaxValue);
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));
        }
        CrashObstacleBase(obstacleBase);
    }
    #endregion
}//BigJumpSkill.cs
