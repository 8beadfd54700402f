/*
 * Drives the player character's Animator from gameplay calls and from PlayerAnim events. Action
 * methods route through SetState, which records the requested MoveState, writes it to the
 * Animator's MoveState integer with an optional extra parameter, and flags a state trigger that
 * LateUpdate fires once the base layer is not mid-transition. LateUpdate also reads the real
 * Animator state back through MoveStateConvStr to time random run-idle variations and to announce
 * when a slide has ended. SetCharacter, reached through Initialize, must run before any animator
 * call, and Locker needs its entries before Jump, Landing, LaneChange, SideClash or Slide read it.
 * Once a death state is recorded, SetState ignores further calls unless a rebirth flag is passed.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class PlayerAnimController : MonoBehaviour {
    /// <summary>
    /// When left unassigned, the shadow setup and PlaneShadowEnable do nothing.
    /// </summary>
    [SerializeField]
    private ShadowController shadowController;
    public enum EventList
    {
        Slide,
        CrashLane,
        ChangeLane,
        Jump,
        Landing,
    }
    /// <summary>
    /// Per-action lock flags. Start adds one false entry per EventList value, and the guarded
    /// actions read them with the indexer, which throws KeyNotFoundException for a key that was
    /// never added.
    /// </summary>
    public Dictionary<EventList, bool> Locker = new Dictionary<EventList, bool>();

    /// <summary>
    /// Cast to int for the Direction parameter, so Left is sent as 0 and Right as 1.
    /// </summary>
    public enum OFFSETDIR
    {
        Left,
        Right,
    }

    private struct IDLEANIMINFO
    {
        public float interval;
        public float elapsed;
        public IDLEANIMINFO(float interval)
        {
            this.interval = interval;
            elapsed = 0f;
        }

        public void SetEnable(bool on)
        {
            elapsed = 0f;
        }
    }

    private Animator animator;
    private CharAnimEvent animEvent;
    private SkinnedMeshRenderer charMeshRenderer;
    private MoveState curMoveState = MoveState.None;

    /// <summary>
    /// Returns the first moveStateStr entry whose name matches the current base-layer state, or
    /// None when nothing matches. Each read scans the whole table.
    /// </summary>
    public MoveState State
    {
        get
        {
            var info = animator.GetCurrentAnimatorStateInfo(0);
            foreach (var item in MoveStateConvStr.moveStateStr)
            {
                if (info.IsName(item.Value))
                    return (MoveState)item.Key;
            }

            return MoveState.None;
        }
    }

    public MoveState NextState
    { 
        get
        {
            var info = animator.GetNextAnimatorStateInfo(0);
            foreach (var item in MoveStateConvStr.moveStateStr)
            {
                if (info.IsName(item.Value))
                    return (MoveState)item.Key;
            }

            return MoveState.None;
        }
    }



    /// <summary>
    /// The float.MaxValue interval keeps the run-idle variation from ever firing until SetCharacter
    /// supplies a real interval.
    /// </summary>
    private IDLEANIMINFO runIdle = new IDLEANIMINFO(float.MaxValue);

    public float AnimSpeed
    {
        // Scales playback of the whole Animator, unlike SetPlayerSpeed, which only sets the
        // AnimSpeed parameter.
        set { animator.speed = value; }
    }
    #region //-Initialize
    /// <summary>
    /// Indexer assignment adds a missing key, so this works even before Start has filled Locker.
    /// </summary>
    public void SetLock(EventList Event, bool Value)
    {
        Locker[Event] = Value;
    }


    /// <summary>
    /// Caches the Animator, CharAnimEvent and first SkinnedMeshRenderer of the given object and
    /// restarts the run-idle timer with the new interval. Shadow setup comes last because it uses
    /// the cached renderer and animator.
    /// </summary>
    public void SetCharacter(GameObject o, float idleAnimInterval)
    {
        //Animation Controller
        animator = o.GetComponent<Animator>();

        animEvent = o.GetComponent<CharAnimEvent>();
        charMeshRenderer = o.transform.GetFirstComponent<SkinnedMeshRenderer>();

        runIdle = new IDLEANIMINFO(idleAnimInterval);

        CheckDevicePerformance();
    }
    #endregion

    #region //-SetAnimParams
    public void SetPlayerSpeed(float speed)
    {
        SetParam(eCharacterAnimParams.AnimSpeed, speed);
    }

    public void SetPlayerDir(OFFSETDIR dir)
    {
        SetParam(eCharacterAnimParams.Direction, (int)dir);
    }
    #endregion

    public void Initialize()
    {
        // Binds to PlayerController's character, takes the run-idle interval from LineRushValues,
        // and enables the component so LateUpdate starts running.
        SetCharacter(PlayerController.CharCtrl.gameObject, LineRushValues.GetRushValue().runIdleTime);
        Stand();
        enabled = true;
    }

    public void Destroy()
    {
    }

    void Start()
    {
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerAnim, OnEventAnim);
        Locker.Clear();
        // Casting loop indices back to EventList works because the enum values are the implicit 0
        // to 4.
        for (int i = 0; i < Enum.GetValues(typeof(EventList)).Length; i++)
        {
            Locker.Add((EventList)i, false);
        }
    }

    /// <summary>
    /// pars[0].ival selects the action; SideCrash and SkillReady also read pars[1], and unlisted
    /// values do nothing. FeverStart only changes the RunType parameter without a state change.
    /// </summary>
    void OnEventAnim(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        PlayerController.ANIMEVENT eAnimEvent = (PlayerController.ANIMEVENT)(pars[0].ival);

        switch (eAnimEvent)
        {
            case PlayerController.ANIMEVENT.StepOnBoss:
                StepOnBoss();
                break;
            case PlayerController.ANIMEVENT.SideCrash:
                OFFSETDIR eOffsetDir = (OFFSETDIR)(pars[1].ival);
                SideClash(eOffsetDir);
                break;
            case PlayerController.ANIMEVENT.EnemyCombo:
                EnemyCombo();
                break;
            case PlayerController.ANIMEVENT.AttackBoss:
                Attack();
                break;
            case PlayerController.ANIMEVENT.SkillReady:
                float fType = pars[1].fval;
                Skill_Ready(fType);
                break;
            case PlayerController.ANIMEVENT.FeverStart:
                Run(eRunType.Fever, false);
                break;
            case PlayerController.ANIMEVENT.Run:
                Run(eRunType.Normal, true, false);
                break;
            case PlayerController.ANIMEVENT.ObstacleCrash:
                ObstacleCrash();
                break;
            case PlayerController.ANIMEVENT.HealHp:
                HealHp();
                break;
            case PlayerController.ANIMEVENT.Relay:
                HpEmptyDie();
                break;
        }
    }

    void LateUpdate()
    {
        // Nothing is evaluated while the base layer is blending, so a pending trigger is never
        // fired into an active transition.
        if (animator.IsInTransition(0) == true)
            return;

        // Firing the deferred trigger ends this frame's work, and the run-idle and slide checks
        // resume on the next frame that is not in transition.
        if(lazyStateTrigger)
        {
            animator.SetTrigger(CharAnimParamConvStr.Get(eCharacterAnimParams.StateTrigger));
            lazyStateTrigger = false;
            return;
        }

        var state = State;
        if (state == MoveState.Run)
        {
            // The timer grows only while the animator is in Run and all three gameplay conditions
            // hold; any other frame resets it. For example, with a 5 s interval at 60 fps, about
            // 300 qualifying frames pass, then Run_Idle starts with RunIdleType 0 to 3, since the
            // integer Range excludes 4.
            if (PlayerController.RunCtrl.RunIdle == true && CharSkillDispatch.CheckRunIdleAnim(PlayerController.Skill.Dispatch.CharSkillType, PlayerController.Skill.IsSkill) && InGameManager.MainPlayMode)
            {
                runIdle.elapsed += Time.deltaTime;
                if (runIdle.elapsed >= runIdle.interval)
                {
                    SetState(MoveState.Run_Idle, eCharacterAnimParams.RunIdleType, UnityEngine.Random.Range(0, 4));
                    runIdle.elapsed = 0f;
                }
            }
            else
                runIdle.elapsed = 0;
        }
        else
            runIdle.elapsed = 0;

        // The previous frame recorded Slide but the animator has moved on to something other than
        // Landing, so listeners learn the slide is over.
        if (curMoveState == MoveState.Slide
            && state != MoveState.Slide
            && state != MoveState.Landing)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerSlide, false);
        }

        // Overwrites the recorded state with the state read back from the animator, so SetState's
        // next comparison uses what is actually playing.
        curMoveState = state;
    }

    #region Retrieve Anim State
    /// <summary>
    /// During a transition this checks the destination state, so a state being entered already
    /// counts as current.
    /// </summary>
    bool IsOnState(MoveState state)
    {
        AnimatorStateInfo asi;
        if (animator.IsInTransition(0))
            asi = animator.GetNextAnimatorStateInfo(0);
        else
            asi = animator.GetCurrentAnimatorStateInfo(0);

        return asi.IsName(MoveStateConvStr.Get(state));
    }
    #endregion

    #region Anim Factory
    void SetParam(eCharacterAnimParams param, float val)
    {
        animator.SetFloat(CharAnimParamConvStr.Get(param), val);
    }
    void SetParam(eCharacterAnimParams param, bool val)
    {
        animator.SetBool(CharAnimParamConvStr.Get(param), val);
    }

    /// <summary>
    /// Set by SetState and consumed by LateUpdate, which fires StateTrigger only when no transition
    /// is running.
    /// </summary>
    bool lazyStateTrigger = false;

    /// <summary>
    /// Once Die or Fly_Die is recorded, only calls with isRebirth get through. Every accepted call
    /// raises EnergyWarningUpdate and rewrites the MoveState integer, even when the state is
    /// unchanged. Slide enter and exit events are raised only on an actual change.
    /// </summary>
    void SetState(MoveState state, eCharacterAnimParams? param = null, float val = 0, bool isRebirth = false)
    {
        if (curMoveState == MoveState.Die 
            || curMoveState == MoveState.Fly_Die)
        {
            if (!isRebirth)
                return;
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate);

        if (curMoveState != state)
        {
            if (state == MoveState.Slide)
            {
                EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerSlide, true);
            }

            if (curMoveState == MoveState.Slide)
            {
                EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerSlide, false);
            }

            curMoveState = state;
        }

        animator.SetInteger(CharAnimParamConvStr.Get(eCharacterAnimParams.MoveState), (int)curMoveState);
        if (param != null)
            SetParam((eCharacterAnimParams)param, val);

        // Landing is played immediately, and any pending trigger is cleared so LateUpdate doesn't
        // fire it on top of the landing.
        if (curMoveState == MoveState.Landing)
        {
            animator.Play(MoveStateConvStr.Get(MoveState.Landing));
            lazyStateTrigger = false;
            return;
        }

        lazyStateTrigger = true;
    }
    #endregion

    #region Character Action
    /// <summary>
    /// With isState false, only RunType changes and the current state is kept.
    /// </summary>
    public void Run(eRunType type, bool isState = true, bool isRebirth = false)
    {
        if (isState)
        {
            SetState(MoveState.Run, eCharacterAnimParams.RunType, (int)type, isRebirth);
        }
        else
        {
            SetParam(eCharacterAnimParams.RunType, (int)type);
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate);
    }
    public void Run_Idle(float idleType)
    {
        SetState(MoveState.Run_Idle, eCharacterAnimParams.RunIdleType, idleType);
    }
    public void Tilt3Idle(bool rebirthFlag)
    {
        SetState(MoveState.Tilt3_Idle, null, 0, rebirthFlag);
    }
    public void Rigid_Hit()
    {
        SetState(MoveState.Rigid_Hit);
    }

    public bool Is_Rigid_Hit()
    {
        return IsOnState(MoveState.Rigid_Hit);
    }

    public void Stand(bool rebirthFlag = false)
    {
        SetState(MoveState.Stand, null, 0, rebirthFlag);
    }

    /// <summary>
    /// Without up_type, jumpType cycles 0, 1, 2; for example, 2 becomes (2 + 1) % 3 = 0. jumpType
    /// is shared with BigJump, so after BigJump leaves 3 the next Jump uses (3 + 1) % 3 = 1.
    /// </summary>
    public void Jump(bool up, int up_type = -1)
    {
        if (Locker[EventList.Jump])
            return;

        if (up)
        {
            if (up_type >= 0)
                jumpType = up_type;
            else
                jumpType = (jumpType + 1) % 3;

            SetState(MoveState.Jump, eCharacterAnimParams.JumpType, jumpType);
            animEvent.PlayAction(CharActionType.Jump);
        }
        else
        {
            SetState(MoveState.Fall);
            animEvent.PlayAction(CharActionType.JumpDown);
        }
    }
    /// <summary>
    /// Unlike Jump, this ignores Locker and cycles through four jump types.
    /// </summary>
    public void BigJump(bool up, int up_type = -1)
    {
        if (up)
        {
            if (up_type >= 0)
                jumpType = up_type;
            else
                jumpType = (jumpType + 1) % 4;

            SetState(MoveState.Big_Jump, eCharacterAnimParams.JumpType, jumpType);
            animEvent.PlayAction(CharActionType.Jump);
        }
        else
        {
            SetState(MoveState.Fall);
            animEvent.PlayAction(CharActionType.JumpDown);
        }
    }

    /// <summary>
    /// Skipped when locked, when already landing, or while Dash or Rigid_Hit is current or being
    /// entered.
    /// </summary>
    public void Landing()
    {
        if (Locker[EventList.Landing])
            return;

        if (curMoveState == MoveState.Landing)
            return;

       if(IsOnState(MoveState.Dash))
            return;

        if (IsOnState(MoveState.Rigid_Hit))
            return;

        SetState(MoveState.Landing);
        animEvent.PlayAction(CharActionType.Landing);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerLanding);
    }

    /// <summary>
    /// Blocked by the lock, by a running start-dash skill, by a current or incoming Slide, and by a
    /// recorded Skill_Start.
    /// </summary>
    public void LaneChange(OFFSETDIR dir)
    {
        if (Locker[EventList.ChangeLane])
            return;

        if (PlayerController.FindSkill(SkillType.StartDashSkill).IsSkillRunning)
            return;

        if(IsOnState(MoveState.Slide) || curMoveState == MoveState.Skill_Start)
            return;
        
        SetState(MoveState.Lane_Move, eCharacterAnimParams.Direction, (int)dir);

        animEvent.PlayAction(CharActionType.Move);
    }
    public void Dash(bool on)
    {
        // Turning dash off moves to Dash_End only when Dash is current or being entered.
        if (on)
            SetState(MoveState.Dash);
        else if (IsOnState(MoveState.Dash))
            SetState(MoveState.Dash_End);
    }
    public void SideClash(OFFSETDIR dir)
    {
        if (Locker[EventList.CrashLane])
            return;

        if (FeverRunSkill.IsRocket)
            return;

		if (IsOnState (MoveState.Slide))
			return;
        
        SetState(MoveState.Side_Clash, eCharacterAnimParams.Direction, (int)dir);

        // The clash effect is attached to the node on the side of the crash.
        animEvent.PlayAction(CharActionType.SideClash, dir == OFFSETDIR.Left ? eFXNodeKey.D_Left : eFXNodeKey.D_Right);
    }
    public void Slide()
    {
        if (Locker[EventList.Slide])
            return;

        SetState(MoveState.Slide);
        animEvent.PlayAction(CharActionType.Slide);
    }

    public void BossClear()
    {
        // ThemeType is one-based: a ThemeId of 0 sends 1. Stage-mission mode uses the stage's boss
        // theme instead.
        int theme = InGameParameters.ThemeId + 1;
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
            theme = InGameParameters.StageInfo.bossThemeId + 1;

        SetParam(eCharacterAnimParams.ThemeType, theme);
        SetState(MoveState.Boss_Clear);
    }

    public void BossPass()
    {
        int theme = InGameParameters.ThemeId + 1;
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
            theme = InGameParameters.StageInfo.bossThemeId + 1;

        SetParam(eCharacterAnimParams.ThemeType, theme);
        SetState(MoveState.Boss_Pass);
    }


    const int rollRandomMiss = 60;
    const int normalRollNumMax = 2;
    int m_NormalRollNum = 0;

    /// <summary>
    /// Starts CheckSlipRollAnimation immediately and then every 2 s; the IsInvoking guard prevents
    /// a second repeating call. TiltSlipEnd cancels it.
    /// </summary>
    public void TiltSlip(bool rebirthFlag = false)
    {
        SetState(MoveState.Slip, null, 0, rebirthFlag);
        if (!IsInvoking("CheckSlipRollAnimation"))
            InvokeRepeating("CheckSlipRollAnimation", 0f, 2f);
    }

    public void TiltSlipIdle(bool rebirthFlag = false)
    {
        SetState(MoveState.Slip_Idle, null, 0, rebirthFlag);
        if (!IsInvoking("CheckSlipRollAnimation"))
            InvokeRepeating("CheckSlipRollAnimation", 0f, 2f);
    }

    public void TiltSlipEnd()
    {
        SetState(MoveState.Slip_End);
        CancelInvoke("CheckSlipRollAnimation");
    }

    /// <summary>
    /// Cross-fades by name and bypasses SetState, so the recorded state and MoveState parameter
    /// stay as they were.
    /// </summary>
    public void Tilt3IdleRandom(string strIdleAnimName, float fadeLength)
    {
        if (curMoveState == MoveState.Die || curMoveState == MoveState.Fly_Die)
            return;

        animator.CrossFade(strIdleAnimName, fadeLength);
    }

    void CheckSlipRollAnimation()
    {
        // Range(0, 100) yields 0 to 99.
        int randomValue = UnityEngine.Random.Range(0, 100);

        // A roll of 60 or less is skipped while the counter is 2 or less. The counter climbs 0, 1,
        // 2, 3 over three skips, and at 3 a low roll goes through, so at most three consecutive
        // skips happen.
        if (randomValue <= rollRandomMiss && m_NormalRollNum <= normalRollNumMax)
        {
            m_NormalRollNum++;
            return;
        }

        eRollStateType slipRollType = eRollStateType.eRollNone;

        // A forced low roll lands here as well. The bands are: below 70 left, 70 to 79 right, 80
        // to 89 left turbo, 90 to 99 right turbo; for example, 85 gives eRollLeftTurbo.
        if (randomValue < 70)
        {
            slipRollType = eRollStateType.eRollLeft;
        }
        else if (randomValue < 80)
        {
            slipRollType = eRollStateType.eRollRight;
        }
        else if (randomValue < 90)
        {
            slipRollType = eRollStateType.eRollLeftTurbo;
        }
        else
        {
            slipRollType = eRollStateType.eRollRightTurbo;
        }

        animator.SetTrigger("SlipRollTrigger");
        SetParam(eCharacterAnimParams.SlipRollType, (int)slipRollType);

        m_NormalRollNum = 0;
    }

    public void Attack()
    {
        // Skipped if Attack_Boss is current or next, or while sliding.
        if (State == MoveState.Attack_Boss ||
            NextState == MoveState.Attack_Boss ||
            State == MoveState.Slide ||
            State == MoveState.Slide_End)
            return;

        // Sends the current attackType and then advances it; for example, 2 is sent and then wraps
        // to 0.
        SetState(MoveState.Attack_Boss, eCharacterAnimParams.Direction, attackType);
        attackType = ++attackType % 3;
        
        animEvent.PlayAction(CharActionType.AttackBoss);
    }
    public void NearCombo(OFFSETDIR dir)
    {
        if (State == MoveState.Slip ||
            State == MoveState.Jump ||
            State == MoveState.Slide ||
            State == MoveState.Slide_End)
            return;

        SetState(MoveState.Near_Combo, eCharacterAnimParams.Direction, (int)dir);
    }
    public void StepOnBoss()
    {
        SetState(MoveState.Boss_JumpDown);
    }
    public void EnemyCombo()
    {
        if (State == MoveState.Slip)
            return;

        // Direction is picked randomly as 0 or 1.
        SetState(MoveState.Attack_Monster, eCharacterAnimParams.Direction, UnityEngine.Random.Range(0, 2));
    }

    public void FallDown()
    {
        if (!PlayerController.Die.EnableFallDie)
            return;
        SetState(MoveState.Fall);
    }

    /// <summary>
    /// Cross-fades straight into Die, then records the state so the MoveState parameter matches.
    /// Die, TiltDie and HpEmptyDie differ only in DieType and in the action played.
    /// </summary>
    public void Die()
    {
        animator.CrossFade(MoveStateConvStr.Get(MoveState.Die), 0.2f);
        SetParam(eCharacterAnimParams.DieType, 0);
        animEvent.PlayAction(CharActionType.Die_00_00);
        SetState(MoveState.Die);
    }

    public void TiltDie()
    {
        animator.CrossFade(MoveStateConvStr.Get(MoveState.Die), 0.2f);
        SetParam(eCharacterAnimParams.DieType, 400);
        animEvent.PlayAction(CharActionType.Die_TiltSlip);
        SetState(MoveState.Fly_Die);
    }

    public void HpEmptyDie()
    {
        animator.CrossFade(MoveStateConvStr.Get(MoveState.Die), 0.2f);
        SetParam(eCharacterAnimParams.DieType, 600);
        animEvent.PlayAction(CharActionType.Die_HP_01_00);
        SetState(MoveState.Die);
    }

    public void HealHp()
    {
        
    }

    public void ObstacleCrash()
    {
        
    }

    public void ClashDie(DieType dieType, float duration)
    {
        animEvent.PlayAction(CharActionType.FrontClash);

        // A zero or negative duration falls back to a 0.2 s blend.
        if (duration <= 0)
            duration = 0.2f;
        animator.CrossFade(MoveStateConvStr.Get(MoveState.Die), duration);

        SetParam(eCharacterAnimParams.DieType, (float)dieType);
        SetState(MoveState.Die);
    }

    public void FlyDie(DieType dieType)
    {
        // Restarts Fly_Die from its beginning with no blend.
        animator.Play(MoveStateConvStr.Get(MoveState.Fly_Die), -1, 0);
        SetParam(eCharacterAnimParams.DieType, ((int)dieType));
        animEvent.PlayDieAction(dieType);
        SetState(MoveState.Fly_Die);
    }

    public void Revive()
    {
        SetState(MoveState.Revival_00);
    }

    public void Relay()
    {
        // Forces attackType to 2 without advancing it, so the next Attack also sends 2 before
        // wrapping to 0.
        attackType = 2;
        SetState(MoveState.Attack_Boss, eCharacterAnimParams.Direction, attackType);
        animEvent.PlayAction(CharActionType.AttackBoss);
    }

    public void SetCharType(float charType)
    {
        SetParam(eCharacterAnimParams.CharacterType, charType);
    }

    public void Skill_Ready(float charType)
    {
        SetParam(eCharacterAnimParams.CharacterType, charType);
        // Recording Skill_Start also blocks LaneChange until another state is set.
        SetState(MoveState.Skill_Start);
    }

    public void SkillStart(float charType)
    {
        // Sets skill parameters only; no state change or trigger follows. SkillEnd sets
        // CharSkillType back to 0.
        SetParam(eCharacterAnimParams.CharSkillType, 1f);
        SetParam(eCharacterAnimParams.CharacterType, charType);
    }

    public void SkillEnd()
    {
        SetParam(eCharacterAnimParams.CharSkillType, 0f);
    }

    public void ChangeSkillType(float skillIndex)
    {
        SetParam(eCharacterAnimParams.CharSkillType, skillIndex);
    }
    #endregion

    /// <summary>
    /// When a shadow controller is assigned, it is initialized, the mesh stops casting real
    /// shadows, and the shadow plane is parented to the animated character so it follows it.
    /// </summary>
    void CheckDevicePerformance()
    {
        if(shadowController == null)
        {
            return;
        }
            

        shadowController.Initialize();

        if(charMeshRenderer != null)
        {
            charMeshRenderer.castShadows = false;

            if(animator != null)
            {
                shadowController.shadowPlane.transform.parent = animator.transform;
            }
        }
    }

    public void PlaneShadowEnable(bool bEnable)
    {
        if(shadowController != null)
        {
            shadowController.shadowPlane.SetActive(bEnable);
        }
    }

    public void IngameStartAnim()
    {
        // Plays directly on layer 0 from the start, outside SetState, so the recorded state is not
        // updated.
        animator.Play("IngameStart", 0, 0f);
    }

    /// <summary>
    /// Shared cycle counter for Jump and BigJump.
    /// </summary>
    private int jumpType = 0;
    /// <summary>
    /// Cycles 0 to 2 through Attack and is sent as the Direction parameter.
    /// </summary>
    private int attackType = 0;
}
