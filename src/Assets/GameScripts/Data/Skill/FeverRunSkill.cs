/*
 * Runs a fever-mode speed skill that several trigger events can start. ReceiveSkillEnable picks
 * the trigger, sets the speed type, target speed and ramp time, and calls SkillEnable. SkillEnable
 * applies that speed, starts the base skill and spawns effects for the active trigger in
 * caseByFeverSetting. SkillDisable clears the speed, restores fall death, near combo and swipe
 * input, resets the camera focus and the bottom FX node, and hides and forgets every spawned
 * effect. Both enable paths do nothing while the start-dash skill is running. CrashFever handles
 * obstacle hits during the skill, and KeepEffectScale shrinks or restores effect sizes for giant
 * mode.
 */
using UnityEngine;

public class FeverRunSkill : SkillBase
{
    /// <summary>
    /// Looked up again on every enable call rather than cached once, so it reflects whichever
    /// start-dash skill instance the player controller currently holds.
    /// </summary>
    private SkillBase startDashSkill;

    /// <summary>
    /// Static, so every instance and outside code share one flag. It is set true only by the
    /// CharWitchJessica trigger and cleared in Initialize and SkillDisable.
    /// </summary>
    public static bool IsRocket = false;

    [SerializeField]
    private eSoundEffectSkill m_eCrashSound = eSoundEffectSkill.skill_mj_obs_dis;

    /// <summary>
    /// Effect slots assigned in the inspector. Each is null-checked before use, so any of them may
    /// be left empty.
    /// </summary>
    [SerializeField] private AttachEffectInfo m_dashEffectFx;
    [SerializeField] private AttachEffectInfo m_FeverWindEffectFx;
    [SerializeField] private AttachEffectInfo m_FeverModeStartFX;
    [SerializeField] private AttachEffectInfo m_FeverModeStayFX;
    [SerializeField] private AttachEffectInfo m_CrashFX;
    [SerializeField] private AttachEffectInfo m_CrashFXForWitchJessica;
    /// <summary>
    /// Effects spawned at runtime through ShowEffect. A null field means "not spawned", which lets
    /// caseByFeverSetting avoid spawning a second copy. SkillDisable hides each one and sets it
    /// back to null so the next run spawns fresh ones.
    /// </summary>
    private Transform m_feverEffect;
    private Transform m_feverEffectSizeFree;
    private Transform m_runSmokeEffect;
    private Transform m_tailEffect;
    private Transform m_cameraEffect;
    private Transform m_RollerDashEffect;
    private Transform m_RollerDashSmokeEffect;
    private Transform m_xzLeftTurboEffect;
    private Transform m_xzRightTurboEffect;
    private Transform m_xzTailEffect;
    private Transform m_xzSpeedEffect;
    private Transform m_feverHealEffect;

    /// <summary>
    /// Target run speed and ramp-up time. ReceiveSkillEnable fills them per trigger before calling
    /// SkillEnable, which passes them to SetSpeed.
    /// </summary>
    private float maxSpeed;
    private float speedDuration;
    /// <summary>
    /// Also chosen per trigger: Dash for CharRollerCony, FeverSkill for most character triggers,
    /// and FeverItem for the item-style runs. SkillDisable clears the speed under the current type
    /// and only then resets this to FeverItem.
    /// </summary>
    private PlayerSpeedController.SpeedType speedType =
        PlayerSpeedController.SpeedType.FeverItem;

    protected override void Awake()
    {
        base.Awake();
        // The order of the entries below acts as a priority in ReceiveSkillEnable, because an
        // incoming type whose index is higher than m_skillUseIndex is turned away. Moving an entry
        // changes which triggers can override a running one.
        skillType = SkillType.FeverModeSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.CharWitchJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharBallerinaLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharRollerCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharXZCony);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharRedCatJessica);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharBoardLeonard);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharPilotCony);

        listItemEventType.Add(SkillEventManager.SkillEventType.CharDraculaBrown);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharSalaryBrown);

        listItemEventType.Add(SkillEventManager.SkillEventType.InGameFeverRun);

        listItemEventType.Add(SkillEventManager.SkillEventType.TestDashSkill);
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
    /// Calls base.Initialize first, then clears the shared rocket flag and initializes each
    /// inspector-assigned effect slot that is present.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        IsRocket = false;

        if (m_dashEffectFx != null)
        {
            m_dashEffectFx.Initialize();
        }

        if (m_FeverWindEffectFx != null)
        {
            m_FeverWindEffectFx.Initialize();
        }

        if (m_FeverModeStartFX != null)
        {
            m_FeverModeStartFX.Initialize();
        }

        if (m_FeverModeStayFX != null)
        {
            m_FeverModeStayFX.Initialize();
        }

        if (m_CrashFX != null)
        {
            m_CrashFX.Initialize();
        }

        if (m_CrashFXForWitchJessica != null)
        {
            m_CrashFXForWitchJessica.Initialize();
        }
    }

    /// <summary>
    /// Does nothing and does not call base.Reset. Per-run state is reset in Initialize and
    /// SkillDisable instead.
    /// </summary>
    public override void Reset()
    {
    }

    public override void SkillEnable(float time = -1)
    {
        // A running start dash blocks this skill entirely, so no speed, animation or effect
        // changes happen.
        startDashSkill = PlayerController.FindSkill(SkillType.StartDashSkill);
        if (startDashSkill && startDashSkill.IsSkillRunning)
        {
            return;
        }

        // When the skill is re-triggered while already running, it first broadcasts a SkillDisable
        // for its own skill type with ItemClearBuff, then applies the new speed and effects.
        if (IsSkillRunning)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                (int)skillType,
                (int)SkillEventManager.SkillEventType.ItemClearBuff,
                -1);
        }

        // Any active invincibility is stopped first. SkillDisable later grants a fresh two-second
        // invincibility when the run ends.
        PlayerController.Skill.StopInvincible(true);

        // Fall death and near-combo scoring are switched off for the whole run. SkillDisable
        // switches them back on.
        PlayerController.Die.EnableFallDie = false;
        PlayerController.NearCombo = false;

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.FeverStart);

        // Reads speedType, maxSpeed and speedDuration, so callers must set all three first. Every
        // branch in ReceiveSkillEnable does this before calling SkillEnable.
        PlayerController.RunCtrl.SetSpeed(speedType, maxSpeed, speedDuration);

        //2016.09.29 자식 SkillEnable 에서 먼저 플레이 돼야 하는 내용 수정
        base.SkillEnable(time);

        //수정: 글로벌 세팅에서 옵션 값으로 일칙.
        caseByFeverSetting();
    }

    /// <summary>
    /// Tears down in a fixed order: base disable, duration sound, run animation, then the speed
    /// clear, flag restores, camera and node resets, invincibility, and effect shutdown.
    /// </summary>
    public override void SkillDisable()
    {
        base.SkillDisable();

        stopSkillDurSound();

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.Run);

        // The roller dash drops its speed almost at once, over 0.01, while every other trigger
        // eases out over 0.75. The choice depends on m_skillEventType still holding the trigger
        // that was active.
        if(m_skillEventType == SkillEventManager.SkillEventType.CharRollerCony)
        {
            PlayerController.RunCtrl.ClearSpeed(speedType, 0.01f);
        }
        else
        {
            PlayerController.RunCtrl.ClearSpeed(speedType, 0.75f);
        }

        PlayerController.RunCtrl.RunIdle = true;
        PlayerController.Die.EnableFallDie = true;
        PlayerController.NearCombo = true;
        PlayerController.Input.LockUpDownSwipe = false;

        IsRocket = false;

        // Undoes the raised camera focus that the CharWitchJessica and CharXZCony triggers set in
        // giant mode, and the one-unit lift that CharWitchJessica gives the bottom FX node.
        CameraSelector.LerpFocus(Vector3.zero);
        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom).localPosition = Vector3.zero;

        // Two seconds of invincibility cover the moment the fever ends. It is skipped once the
        // game is over.
        if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
        {
            PlayerController.Skill.Invincible(2f, true);
        }

        //수정: new 스킬효과.
        if (m_dashEffectFx != null)
        {
            m_dashEffectFx.EndPlay();
        }
        if (m_FeverModeStayFX != null)
        {
            m_FeverModeStayFX.EndPlay();
        }
        if (m_FeverWindEffectFx != null)
        {
            m_FeverWindEffectFx.EndPlay();
        }


        // Each spawned transform is hidden with no delay and then nulled, so the null checks in
        // caseByFeverSetting spawn new effects on the next run.
        if (m_feverEffect != null)
        {
            HideEffect(m_feverEffect, 0f);
            m_feverEffect = null;
        }

        if (m_feverEffectSizeFree != null)
        {
            HideEffect(m_feverEffectSizeFree, 0f);
            m_feverEffectSizeFree = null;
        }

        if (m_tailEffect != null)
        {
            HideEffect(m_tailEffect, 0f);
            m_tailEffect = null;
        }

        if (m_RollerDashEffect)
        {
            HideEffect(m_RollerDashEffect, 0f);
            m_RollerDashEffect = null;
        }

        if (m_RollerDashSmokeEffect)
        {
            HideEffect(m_RollerDashSmokeEffect, 0f);
            m_RollerDashSmokeEffect = null;
        }

        if (m_xzLeftTurboEffect)
        {
            HideEffect(m_xzLeftTurboEffect, 0f);
            m_xzLeftTurboEffect = null;
        }

        if (m_xzRightTurboEffect)
        {
            HideEffect(m_xzRightTurboEffect, 0f);
            m_xzRightTurboEffect = null;
        }

        if (m_xzSpeedEffect)
        {
            HideEffect(m_xzSpeedEffect, 0f);
            m_xzSpeedEffect = null;
        }

        if (m_xzTailEffect)
        {
            HideEffect(m_xzTailEffect, 0f);
            m_xzTailEffect = null;
        }

        if (m_runSmokeEffect)
        {
            HideEffect(m_runSmokeEffect, 0f);
            m_runSmokeEffect = null;
        }

        if (m_cameraEffect != null)
        {
            HideEffect(m_cameraEffect, 0f);
            m_cameraEffect = null;
        }

        if (m_feverHealEffect != null)
        {
            HideEffect(m_feverHealEffect, 0f);
            m_feverHealEffect = null;
        }


        // Reset only after ClearSpeed above has used the old value. Reversing the two would clear
        // the wrong speed channel for Dash or FeverSkill runs.
        speedType = PlayerSpeedController.SpeedType.FeverItem;

        // Pairs with the DpRateChange true sent by the InGameFeverRun, CharPilotCony and
        // CharBoardLeonard triggers.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false); //2배 아닌 것 체크용.
    }

    /// <summary>
    /// Cleans up the inspector effect slots and then calls SkillDisable, so teardown also restores
    /// player flags and hides runtime effects.
    /// </summary>
    public override void CleanUp()
    {
        base.CleanUp();

        if (m_dashEffectFx != null)
        {
            m_dashEffectFx.Cleanup();
        }
        if (m_FeverModeStartFX != null)
        {
            m_FeverModeStartFX.Cleanup();
        }
        if (m_FeverModeStayFX != null)
        {
            m_FeverModeStayFX.Cleanup();
        }
        if (m_FeverWindEffectFx != null)
        {
            m_FeverWindEffectFx.Cleanup();
        }
        if (m_CrashFX != null)
        {
            m_CrashFX.Cleanup();
        }
        if (m_CrashFXForWitchJessica != null)
        {
            m_CrashFXForWitchJessica.Cleanup();
        }

        SkillDisable();
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        // Same start-dash guard as SkillEnable, checked here before the base receive logic runs.
        startDashSkill = PlayerController.FindSkill(SkillType.StartDashSkill);
        if (startDashSkill && startDashSkill.IsSkillRunning)
        {
            return;
        }

        base.ReceiveSkillEnable(type, pars);

        // Example: if m_skillUseIndex is 0 (the CharWitchJessica slot) and InGameFeverRun arrives
        // at slot 9, then 9 > 0, so CheckOverwrittenSkill is called with the incoming duration and
        // the early return below follows. A type missing from the list gets index -1, which never
        // exceeds an m_skillUseIndex of -1 or above, so it always reaches the switch.
        if (listItemEventType.IndexOf(type) > m_skillUseIndex)
        {
            CheckOverwrittenSkill(type, SkillEventManager.SkillEventType.InGameFeverRun, pars[0].fval);
        }

        int curIndex = listItemEventType.IndexOf(type);
        // An m_skillUseIndex of -1 lets any trigger through. Otherwise only a trigger at the same
        // or a lower index than m_skillUseIndex proceeds.
        if (m_skillUseIndex != -1 && curIndex > m_skillUseIndex)
        {
            return;
        }

        // Every branch sets speedType, maxSpeed and speedDuration before calling SkillEnable,
        // because SkillEnable reads them. Only InGameFeverRun, CharXZCony and TestDashSkill extend
        // pars[0].fval with AddBonusTime, and CharRollerCony ignores pars and uses a fixed 0.7.
        float duration = 0f;

        switch (type)
        {
            case SkillEventManager.SkillEventType.InGameFeverRun:
                // RunIdle is set false both before and after SkillEnable, so the value still holds
                // after the base enable and effect setup have run.
                PlayerController.RunCtrl.RunIdle = false;

                speedType = PlayerSpeedController.SpeedType.FeverItem;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                duration = AddBonusTime(duration);
                SkillEnable(duration);

                PlayerController.RunCtrl.RunIdle = false;

                // Switches on the doubled DP rate. SkillDisable turns it off again.
                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                break;

            case SkillEventManager.SkillEventType.CharPilotCony:
                PlayerController.RunCtrl.RunIdle = false;

                speedType = PlayerSpeedController.SpeedType.FeverItem;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                PlayerController.RunCtrl.RunIdle = false;

                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);

                // The second argument is false here and for the witch and ballerina sounds, and
                // true for the red cat and board sounds. stopSkillDurSound in SkillDisable ends
                // whichever one is playing.
                playSkillDurSound(eSoundEffectCharacter.skill_cony_pilot, false);

                break;

            case SkillEventManager.SkillEventType.CharWitchJessica:
                // Set before SkillEnable, so the flag is already true while the enable and its
                // effects run.
                IsRocket = true;
                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                // Uses a fixed 0.2 ramp instead of the shared fever increase time, so this trigger
                // reaches top speed faster.
                speedDuration = 0.2f;

                duration = pars[0].fval;

                // In giant mode the camera focus is lifted by two units before the enable.
                // SkillDisable lerps it back to zero.
                if (PlayerController.Skill.FindSkill(SkillType.GiantSkill).IsSkillRunning)
                {
                    CameraSelector.LerpFocus(new Vector3(0f, 2f, 0f));
                }
                SkillEnable(duration);
                // Unlike the other triggers, this one leaves the run controller idle after
                // enabling.
                PlayerController.RunCtrl.RunIdle = true;

                playSkillDurSound(eSoundEffectCharacter.skill_jesica_witch_2nd, false);

                // Lifts the bottom FX node one unit for this trigger. SkillDisable puts it back at
                // zero.
                PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom).localPosition = new Vector3(0f, 1f, 0f);
                break;

            case SkillEventManager.SkillEventType.CharBallerinaLeonard:
            // CharFrankenLeonard is not in listItemEventType, so it gets index -1 in the checks
            // above and always reaches this shared branch.
            case SkillEventManager.SkillEventType.CharFrankenLeonard:
                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                playSkillDurSound(eSoundEffectCharacter.skill_reonard_ballet_2nd, false);

                // Ends any running into-the-slide skill with ItemClearBuff. Most character
                // triggers below do the same.
                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.CharRollerCony:

                // The only trigger that uses the Dash speed type and the dash move data rather
                // than the fever move data.
                speedType = PlayerSpeedController.SpeedType.Dash;

                //고유 기능 값.
                maxSpeed = LineRushValues.Data.dashMoveData.runSpeed;
                speedDuration = LineRushValues.Data.dashMoveData.increaseTime;

                SkillEnable(0.7f);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.CharXZCony:
                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                duration = AddBonusTime(duration);
                if (PlayerController.Skill.FindSkill(SkillType.GiantSkill).IsSkillRunning)
                {
                    CameraSelector.LerpFocus(new Vector3(0f, 2f, 0f));
                }
                SkillEnable(duration);

                playSkillDurSound(eSoundEffectCharacter.skill_cony_robot_dur, false);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.CharRedCatJessica:

                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                playSkillDurSound(eSoundEffectCharacter.skill_jessica_redcat_dur, true);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.CharBoardLeonard:
                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                playSkillDurSound(eSoundEffectCharacter.skill_leonard_board_dur, true);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
                break;

            case SkillEventManager.SkillEventType.CharDraculaBrown:
                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.CharSalaryBrown:

                speedType = PlayerSpeedController.SpeedType.FeverSkill;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                SkillEnable(duration);

                EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable,
                    (int)SkillType.IntoTheSlideSkill,
                    (int)SkillEventManager.SkillEventType.ItemClearBuff,
                    -1);
                break;

            case SkillEventManager.SkillEventType.TestDashSkill:
                PlayerController.RunCtrl.RunIdle = false;

                speedType = PlayerSpeedController.SpeedType.FeverItem;

                maxSpeed = LineRushValues.Data.feverMoveData.runSpeed;
                speedDuration = LineRushValues.Data.feverMoveData.increaseTime;

                duration = pars[0].fval;
                duration = AddBonusTime(duration);
                SkillEnable(duration);

                PlayerController.RunCtrl.RunIdle = false;
                break;
        }
    }

    /// <summary>
    /// Crash effects and the crash sound play only when m_CrashFX is assigned. Obstacle handling
    /// through CrashObstacleBase runs in every case except CharDraculaBrown, which returns early.
    /// </summary>
    public void CrashFever(ObstacleBase obstacleBase)
    {
        if (m_CrashFX != null)
        {
            switch (m_skillEventType)
            {
                case SkillEventManager.SkillEventType.CharWitchJessica:

                    // The fly-boom effect is parented to the front FX node and hidden after 1.2.
                    // The other character cases below pass 1 as the last argument.
                    Transform ex = ShowEffect("E_Skill_FlyBoom",
                        Vector3.zero,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front).rotation,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front));
                    HideEffect(ex, 1.2f);
                    break;

                case SkillEventManager.SkillEventType.CharXZCony:
                    ShowEffect("E_Invincible_06",
                        Vector3.zero,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front).rotation,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 1f);
                    break;

                case SkillEventManager.SkillEventType.CharRedCatJessica:
                    ShowEffect("E_Invincible_07",
                        Vector3.zero,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front).rotation,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 1f);
                    break;

                case SkillEventManager.SkillEventType.CharBoardLeonard:
                    ShowEffect("E_Invincible_08",
                        Vector3.zero,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front).rotation,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 1f);
                    break;

                case SkillEventManager.SkillEventType.CharDraculaBrown:
                    // Returns before the crash sound and before CrashObstacleBase, so a hit during
                    // this trigger produces neither effect, sound nor obstacle handling.
                    return;

                default:
                    // Used by every trigger without its own case, such as InGameFeverRun or
                    // CharRollerCony.
                    m_CrashFX.Play(float.MaxValue, true);
                    break;
            }

            //스킬이 발동할 때만.
            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));
        }        
        //무적 및 일반 충돌, 넉백 처리.
        CrashObstacleBase(obstacleBase);
    }

    /// <summary>
    /// Called at the end of SkillEnable. It spawns effects for whatever m_skillEventType holds at
    /// that point. spotFront is the camera's front spot node, used as the parent for the screen
    /// speed effects.
    /// </summary>
    private void caseByFeverSetting()
    {
        Transform spotFront = CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);

        switch (m_skillEventType)
        {
            case SkillEventManager.SkillEventType.InGameFeverRun:
            case SkillEventManager.SkillEventType.CharPilotCony:
                    // Both item-style runs share the dash effect and run smoke. The dash particle
                    // is spawned at half scale when the giant skill's m_skill is set, matching
                    // KeepEffectScale.
                    m_dashEffectFx.Play(float.MaxValue, true);
                if (m_dashEffectFx.SpawnedParticle != null)
                {
                    GiantModeSkill giantSkill = PlayerController.Skill.FindSkill(SkillType.GiantSkill) as GiantModeSkill;
                    if (giantSkill.m_skill)
                    {
                        m_dashEffectFx.SpawnedParticle.localScale = Vector3.one * 0.5f;
                    }
                    else
                    {
                        m_dashEffectFx.SpawnedParticle.localScale = Vector3.one;
                    }
                }

                // The null check keeps a re-trigger from stacking a second smoke effect on the
                // bottom node.
                if (m_runSmokeEffect == null)
                {
                    m_runSmokeEffect = ShowEffect("E_Run_Smoke",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom),
                    -1f);
                }

                //풍압은 항시 켜있는 것으로 변경했음. 확장틀을 이용함. 

                break;

            case SkillEventManager.SkillEventType.CharWitchJessica:

                //수정: 스킬시 잔상 꼬리효과 변경.
                if (m_tailEffect == null)
                {
                    // The tail follows the D_Tail node's rotation, and the speed effect uses the
                    // camera front spot's rotation, so each lines up with its parent.
                    m_tailEffect = ShowEffect("E_Skill_03_Fly_tail",
                    Vector3.zero,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Tail).rotation,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Tail));
                }

                if (m_cameraEffect == null)
                {
                    m_cameraEffect = ShowEffect("E_Speed_A",
                        Vector3.zero,
                        spotFront.rotation,
                        spotFront);
                }


                break;

            case SkillEventManager.SkillEventType.CharRollerCony:

                //2016.11.02 수정

                if (m_RollerDashEffect == null)
                {
                    // Both roller effects attach to the bottom node. The smoke uses the same
                    // effect name as the run smoke but is stored in its own field.
                    m_RollerDashEffect = ShowEffect("E_Skill_02_Dash",
                        Vector3.zero,
                        Quaternion.identity,
                        PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                }

                if (m_RollerDashSmokeEffect == null)
                {
                    m_RollerDashSmokeEffect = ShowEffect("E_Run_Smoke",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                }
               
                break;

            case SkillEventManager.SkillEventType.CharXZCony:

                if (m_xzLeftTurboEffect == null)
                {
                    // One turbo effect is placed on each side node. The speed effect goes on the
                    // camera front spot and the light tail on the bottom node.
                    m_xzLeftTurboEffect = ShowEffect("E_Skill_02_Tubo",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Muliti_Left));
                }

                if (m_xzRightTurboEffect == null)
                {
                    m_xzRightTurboEffect = ShowEffect("E_Skill_02_Tubo",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Muliti_Right));
                }

                if (m_xzSpeedEffect == null)
                {
                    m_xzSpeedEffect = ShowEffect("E_Speed_A",
                    Vector3.zero,
                    Quaternion.identity,
                    spotFront);
                }

                if (m_xzTailEffect == null)
                {
                    m_xzTailEffect = ShowEffect("E_Skill_02_Light_tail",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                }

                break;

            case SkillEventManager.SkillEventType.CharRedCatJessica:
                // Unlike the branches above, this one, Board, Dracula and Salary assign their
                // fields without a null check.
                m_feverEffect = ShowEffect("E_Skill_03_Speed",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom),
                    -1f, true);
                break;

            case SkillEventManager.SkillEventType.CharBoardLeonard:
                m_feverEffect = ShowEffect("E_Skill_04_Music_Speed",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom),
                    -1f, true);
                break;

            case SkillEventManager.SkillEventType.CharFrankenLeonard:

                if (m_xzSpeedEffect == null)
                {
                    // Reuses the m_xzSpeedEffect field, so SkillDisable hides it through the same
                    // path as the CharXZCony speed effect.
                    m_xzSpeedEffect = ShowEffect("E_Skill_04_Franken_00",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom));
                }

                break;

            case SkillEventManager.SkillEventType.CharDraculaBrown:
                // Stored in m_feverEffectSizeFree, which KeepEffectScale does not touch, so this
                // effect keeps its size in giant mode.
                m_feverEffectSizeFree = ShowEffect("E_Skill_01_Dracula_01",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front));
                break;

            case SkillEventManager.SkillEventType.CharSalaryBrown:
                m_feverEffect = ShowEffect("E_Skill_01_SalaryDash",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom),
                    -1f, true);

                // A second bottom effect is stored separately so that KeepEffectScale and
                // SkillDisable can reach it.
                m_feverHealEffect = ShowEffect("E_Life_Get_Fire",
                    Vector3.zero,
                    Quaternion.identity,
                    PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom),
                    -1f, true);
                break;

            // The test dash spawns no effects of its own.
            case SkillEventManager.SkillEventType.TestDashSkill:
                break;
        }
    }

    /// <summary>
    /// For giant mode the body and heal effects and the spawned dash particle are set to half size,
    /// for example a scale of 1 becomes 0.5. Leaving giant mode sets them back to Vector3.one.
    /// Fields that are null or destroyed are skipped by the Unity bool checks.
    /// </summary>
    protected override void KeepEffectScale(bool isGiantMode)
    {
        base.KeepEffectScale(isGiantMode);
        if (isGiantMode == true)
        {
            if (m_feverEffect) m_feverEffect.localScale = Vector3.one * 0.5f;          
            if (m_feverHealEffect) m_feverHealEffect.localScale = Vector3.one * 0.5f;
            if (m_dashEffectFx != null && m_dashEffectFx.SpawnedParticle)
            {
                m_dashEffectFx.SpawnedParticle.localScale = Vector3.one * 0.5f;
            }
        }
        else
        {
            if (m_feverEffect) m_feverEffect.localScale = Vector3.one;
            if (m_feverHealEffect) m_feverHealEffect.localScale = Vector3.one;
            if (m_dashEffectFx != null && m_dashEffectFx.SpawnedParticle)
            {
                m_dashEffectFx.SpawnedParticle.localScale = Vector3.one;
            }
        }
    }
}
