/*
 * Runs one boss encounter: it places the boss ahead of the player, holds input and invincibility
 * through an intro camera shot, then runs a one-second battle timer while the player lowers the
 * boss's HP. Awake and Initialize cache the animators, the face materials and the FX anchor nodes.
 * Start subscribes to the attack spawner, whose callbacks drive the attack animations. Hits flow
 * through OnAttacked into either DamageStart or DieStart, and a timer reaching zero flows into
 * RunawayStart. Clear or fail is settled in SetResult, which writes carry-over state that
 * SetBossInfo reads when the next boss spawns.
 */
#define COMMON_DEBUG_LOG
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derived bosses supply the camera group and usually override the virtual Action, Start/End and
/// event hooks; the base class owns HP, the battle timer, intro gating and the result flow.
/// </summary>
public abstract class CtrlBossBase : ObstacleBase
{
    public float fBattleTime = 100f;
    public float fEnterStageDelay = 3f;
    public float fWaitResultMenuTimeForDie = 1f;
    public float fAppearDistance = 50f;
    public float fAppearBossTalkDelayAfterZoomStart = 1.6f;
    public float fAppearPathEndDelay = 4f;
    public float fRunawayPathEndDelay = 5f;
    /// <summary>
    /// Each effect list is played through StartEventEffect, which skips entries with an empty
    /// prefab name and delays the others by their startDelay.
    /// </summary>
    [SerializeField] public List<BossEventEffectData> SceneMovieAppearEffectList;
    [SerializeField] public List<BossEventEffectData> SceneMovieRunawayEffectList;
    [SerializeField] public List<BossEventEffectData> EventDamageEffectList;
    [SerializeField] public List<BossEventEffectData> EventDamageEffectStageList;
    [SerializeField] public List<BossEventEffectData> EventAttackEffectList;
    [SerializeField] public List<BossEventEffectData> EventSpecialAttackEffectList;
    [SerializeField] public List<BossEventEffectData> EventDieEffectList;
    [SerializeField] public List<BossEventEffectData> EventIntroEffectList;
    public Transform posDamageUI;
    public Transform objModeler;
    public Transform objSubModeler;
    public Transform objSubModelerDummy;
    public Transform objAttackTarget;
    public BossAttackSpawner attackSpawner;
    public Animator[] listAnimator;
    public CameraPathBezierAnimator camPathDie;
    /// <summary>
    /// Maximum HP for the current fight, filled by SetBossInfo from the stage data or the boss
    /// table.
    /// </summary>
    public float fBossHP;
    /// <summary>
    /// Seconds left in the fight; bossTimeCheck lowers it by one per tick and ProcessDie lowers it
    /// by the sally penalty in stage mission mode, both clamped at zero.
    /// </summary>
    public float currentBossTime;
    public float fPauseSpawnTimeAfterDamaged;
    /// <summary>
    /// Move state; the methods below never change it from its initial None.
    /// </summary>
    protected MoveState m_eCurMoveState = MoveState.None;
    protected Vector3 m_vecSpawnPos = Vector3.zero;
    protected Vector3 m_vecCurPos = Vector3.zero;
    protected Vector3 m_vecTargetPos = Vector3.zero;
    protected eSpawnPatternSpecialType m_eCurSpecialType = eSpawnPatternSpecialType.TYPE_NONE;
    /// <summary>
    /// -1 means no special pattern step has been reported yet; Start resets it and
    /// OnSpawnPattern_SpecialType overwrites it.
    /// </summary>
    protected int m_iCurSpecialTypeStep = -1;
    protected Transform m_objPlayer;
    /// <summary>
    /// Keyed by the index in listAnimator; index 0 is treated as the body and index 1 as the face
    /// model throughout this class.
    /// </summary>
    protected Dictionary<int, AnimatorInfo> m_dicAnimatorInfo = new Dictionary<int, AnimatorInfo>();
    protected BoxCollider m_colliderBox;
    protected CtrlMoveOnPath m_ctrlMoveOnPath;
    /// <summary>
    /// Holds FX anchor transforms found under the boss by name; PlayEffect silently does nothing
    /// for keys missing here.
    /// </summary>
    protected Dictionary<BossFXNodeKey, Transform> m_dicFXNodePoint = new Dictionary<BossFXNodeKey, Transform>();
    protected Material[] m_faceMaterial;
    protected Vector3 m_vecModelPosition;
    protected Quaternion m_rotModelRotation;
    /// <summary>
    /// Live HP; OnAttacked clamps it to zero, and SetResult stores it as the carry-over HP after a
    /// failed fight.
    /// </summary>
    protected float m_fCurBossHP;
    protected bool m_isDead;
    /// <summary>
    /// While true, bossTimeCheck will not start the runaway even after the timer reaches zero;
    /// every stop path clears it.
    /// </summary>
    protected bool m_specialAttackRunning;
    public GameObject bottomShadow;
    protected SimpleTweener moveTween = new SimpleTweener();
    protected TweenLerp<Vector3> moveTweenValue;
    /// <summary>
    /// Collects the two intro conditions as flag bits; ReadyToPlay and
    /// PathEvent_AppearAnimationFinished compare it against Completed.
    /// </summary>
    private IntroState introState;
    /// <summary>
    /// Set in DamageStart and cleared in DamageEnd; while set, normal spawner callbacks do not
    /// start the attack animation.
    /// </summary>
    private bool IsDamageAnimation = false;

    /// <summary>
    /// Completed equals Property | PathAnim (0x01 | 0x02 = 0x03), so the intro counts as finished
    /// only after both bits have been OR-ed in, in either order.
    /// </summary>
    [Flags]
    private enum IntroState
    {
        Ready = 0x00,
        Property = 0x01,
        PathAnim = 0x02,
        Completed = 0x03
    }

    protected CtrlBossBase() { }
    public abstract CameraSelector.CAMERAGROUP bossCamera { get; }

    /// <summary>
    /// Static, so the value is shared by every boss instance; it is written only in AppearStart.
    /// </summary>
    private static bool m_isReverse = false;
    public static bool IsReverse
    {
        get { return m_isReverse; }
    }

    public override void Awake()
    {
        base.Awake();
        (transform as Transform).parent = transform;
        (transform as Transform).rotation = Quaternion.identity;
        // The spawn position is captured after the rotation reset and before Initialize turns the
        // boss to face along the current road.
        m_vecSpawnPos = cachedTransform.position;
        m_colliderBox = CommonUtil.GetFirstComponent<BoxCollider>(transform);
        m_ctrlMoveOnPath = GetComponent<CtrlMoveOnPath>();
        // Initialize runs last so the collider and path mover it may rely on are already cached;
        // it also replaces the identity rotation set above with the road's rotation.
        Initialize();
    }

    public override void Start()
    {
        base.Start();
        // The player transform is looked up only when nothing assigned it earlier, so a value set
        // before Start is kept.
        if (m_objPlayer == null)
        {
            m_objPlayer = PlayerController.CharTransform;
        }
        if (objModeler != null)
        {
            // Restores the model pose captured in Initialize, undoing any offset left by earlier
            // tweens or animation.
            objModeler.localPosition = m_vecModelPosition;
            objModeler.localRotation = m_rotModelRotation;
        }
        if (objSubModeler != null)
        {
            if (objSubModelerDummy != null)
            {
                // Moves the sub-model under the dummy transform before showing it, so it follows
                // the dummy rather than its prefab parent.
                objSubModeler.parent = objSubModelerDummy;
            }
            (objSubModeler).gameObject.SetActive(true);
        }
        m_eCurSpecialType = eSpawnPatternSpecialType.TYPE_NONE;
        m_iCurSpecialTypeStep = -1;
        if (m_colliderBox != null)
        {
            m_colliderBox.enabled = true;
        }
        // The spawner callbacks drive the attack animation and the special-pattern bookkeeping;
        // attackSpawner must be assigned or Start throws here.
        attackSpawner.OnNormalItemSpawned += OnSpawnPattern_NormalType;
        attackSpawner.OnSpecialItemSpawned += OnSpawnPattern_SpecialType;
    }

    /// <summary>
    /// Stopping coroutines on disable also ends the battle timer and any delayed event effects.
    /// </summary>
    public virtual void OnDisable()
    {
        StopAllObjectCoroutine();
    }

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();
        // The boss is destroyed rather than returned to a pool, which matches GetSpawnPoolType
        // returning None.
        Destroy(this.gameObject);
    }

    public override void Update()
    {
        // While a move tween runs, its interpolated value overwrites the model's local position
        // each frame; once it completes, the position is left as it is.
        if (!moveTween.Completed)
        {
            moveTween.Update(Time.deltaTime);
            objModeler.localPosition = moveTweenValue.Value;
        }
    }

    public bool ReadyToPlay
    {
        get { return introState == IntroState.Completed; }
    }

    /// <summary>
    /// Derived classes that override this should call it, because the animator table, face
    /// materials and FX nodes used by every action method are built here.
    /// </summary>
    protected virtual void Initialize()
    {
        if (objModeler != null)
        {
            m_vecModelPosition = objModeler.localPosition;
            m_rotModelRotation = objModeler.localRotation;
        }
        m_dicAnimatorInfo.Clear();
        m_isDead = false;
        for (int iIndex = 0; iIndex < listAnimator.Length; iIndex++)
        {
            AnimatorInfo modelerInfo = new AnimatorInfo();
            // Null slots are skipped without an entry, so GetAnimatorInfo returns null for that
            // index and every action aimed at it becomes a no-op.
            if (listAnimator[iIndex] == null)
                continue;

            modelerInfo.ctrlAnimator = listAnimator[iIndex];
            m_dicAnimatorInfo.Add(iIndex, modelerInfo);
            // Only the animator at index 1 is searched for a face renderer; without one,
            // m_faceMaterial stays unset for ChangeFace.
            if (iIndex == 1)
            {
                SkinnedMeshRenderer faceRenderer = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(listAnimator[iIndex].transform);
                if (faceRenderer == null)
                {
                    continue;
                }
                m_faceMaterial = BossFaceAniController.Instance.ConvertSkinnedMeshToMaterial(faceRenderer);
            }
        }
        cachedTransform.rotation = RoadPatternSpawner.CurRoad.transform.rotation;

        m_dicFXNodePoint.Clear();
#region ***boss FXNode setting***
        // FX node keys 1 through 8 are tried; a key whose child is not found by name is simply
        // left out of the dictionary.
        for (int i = 1; i < 9; i++)
        {
            BossFXNodeKey nodeKey = (BossFXNodeKey)i;
            GameObject obj = CommonUtil.FindChildGameObject(cachedTransform.gameObject, BossFXNodeKeyConvStr.Get(nodeKey), false);
            if (obj != null)
            {
                m_dicFXNodePoint.Add(nodeKey, obj.transform);
            }
        }
#endregion
    }

    /// <summary>
    /// Switches to this boss's camera group in its run view.
    /// </summary>
    public virtual void OnEventScene_EnterStageB()
    {
        CameraSelector.SelectCameraGroup(this.bossCamera, CameraSelector.CAMERATYPE.Run);
    }

    public virtual void OnEventScene_OutStage()
    {
    }

    /// <summary>
    /// Clearing the special-attack flag here keeps bossTimeCheck from seeing a stale true once it
    /// is restarted.
    /// </summary>
    protected virtual void StopAllObjectCoroutine()
    {
        m_specialAttackRunning = false;
        StopAllCoroutines();
    }

    protected bool IsActionState(ACTION_STATE _eState)
    {
        // Only the body animator (index 0) is checked; a missing animator reads as not in the
        // state.
        AnimatorInfo modelerInfo = GetAnimatorInfo(0);
        if (modelerInfo == null)
        {
            return false;
        }
        if (modelerInfo.eActionState == _eState)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores the state and step on the AnimatorInfo, then drives the Animator: Victory and Runaway
    /// also jump directly to a named clip, the ActionState and ActionStep parameters are set, and
    /// Die_Start fires the Die trigger while every other state fires Play.
    /// </summary>
    protected void ChangeActionState(int _iAnimatorID, ACTION_STATE _eState, float _fStep = 0f)
    {
        AnimatorInfo modelerInfo = GetAnimatorInfo(_iAnimatorID);
        if (modelerInfo == null)
        {
            return;
        }
        modelerInfo.eActionState = _eState;
        modelerInfo.fActionStep = _fStep;

        if(_eState==ACTION_STATE.Victory)
        {
            modelerInfo.ctrlAnimator.Play("Victory");
        }
        else if(_eState==ACTION_STATE.Runaway)
        {
            modelerInfo.ctrlAnimator.Play("Mission_Pass");
        }
        modelerInfo.ctrlAnimator.SetInteger("ActionState", (int)_eState);
        modelerInfo.ctrlAnimator.SetFloat("ActionStep", _fStep);
        if (_eState == ACTION_STATE.Die_Start)
        {
            modelerInfo.ctrlAnimator.SetTrigger("Die");
        }
        else
        {
            modelerInfo.ctrlAnimator.SetTrigger("Play");
        }
    }

    /// <summary>
    /// Restarts the Animator state whose name equals the enum name from normalized time 0 on layer
    /// 0; unlike ChangeActionState, it touches neither the stored state nor the parameters.
    /// </summary>
    public void ChangeActionStateAgain(int _iAnimatorID, ACTION_STATE _eState, float _fStep)
    {
        AnimatorInfo modelerInfo = GetAnimatorInfo(_iAnimatorID);
        if (modelerInfo == null)
        {
            return;
        }
        modelerInfo.ctrlAnimator.Play(_eState.ToString(), 0, 0f);
    }

    /// <summary>
    /// Pairs with Action_Resume: it halts every coroutine including the battle timer, stops path
    /// movement and attacks, and sends all animators back to state 0.
    /// </summary>
    public virtual void Action_Stop()
    {
        m_specialAttackRunning = false;
        StopAllCoroutines();

        if (m_ctrlMoveOnPath != null)
        {
            m_ctrlMoveOnPath.OnStopMoveOnPath();
        }
        attackSpawner.StopAttack(false);
        StopAllAnimation();
    }

    public virtual void Action_Resume()
    {
        // The timer is started by its string name so that StopCoroutine("bossTimeCheck") in
        // DieStart can stop it.
        StartCoroutine("bossTimeCheck");

        if (m_ctrlMoveOnPath != null)
        {
            m_ctrlMoveOnPath.OnStartMoveOnPath(eLineType.Center);
        }
        attackSpawner.StartAttack(MapFileManager.AttackPattern);
        Action_Idle();
    }

    protected virtual void Action_None()
    {
        ChangeActionState(0, ACTION_STATE.None, 0f);
    }

    protected virtual void Action_Idle()
    {
        ChangeActionState(0, ACTION_STATE.Idle, 0f);
        // The int overload of Random.Range excludes its maximum, so fStep is 0 or 1; it picks one
        // of two idle variants for both the face animator and the face animation key.
        float fStep = UnityEngine.Random.Range(0, 2);
        ChangeActionState(1, ACTION_STATE.Idle, fStep);
        ChangeFace(ACTION_STATE.Idle, fStep);
    }

    protected virtual void Action_Victory()
    {
        ChangeActionState(0, ACTION_STATE.Victory, 0f);
        ChangeActionState(1, ACTION_STATE.Victory, 0f);
        // ChangeFace with one argument uses face type 0.
        ChangeFace(ACTION_STATE.Victory);
    }

    protected virtual void Action_Runaway()
    {
        ChangeActionState(0, ACTION_STATE.Runaway, 0f);
        ChangeActionState(1, ACTION_STATE.Runaway, 0f);
    }

    protected virtual void Action_Die()
    {
        ChangeActionState(0, ACTION_STATE.Die_Start, 0f);
        ChangeActionState(1, ACTION_STATE.Die_Start, 0f);
        ChangeFace(ACTION_STATE.Die_Start);
    }

    protected virtual void Action_AttackStart()
    {
        ChangeActionState(0, ACTION_STATE.Attack, 0f);
    }
	
    protected virtual void Action_LineChange(Vector3 _vecDir)
    {
    }

    public void Action_IngameStartSally()
    {
        ChangeActionState(1, ACTION_STATE.IngameStart, 0f);
    }

    public void Action_IngameStartStart()
    {
        ChangeActionState(0, ACTION_STATE.IngameStart, 0f);
    }

    public void Action_IngameStartAnger()
    {
        ChangeActionState(0, ACTION_STATE.AttackFail, 0f);
    }

    public void Action_IngameStartDamage()
    {
        ChangeActionState(0, ACTION_STATE.Damage, 0f);
    }

    protected void ChangeFace(ACTION_STATE state)
    {
        ChangeFace(state, 0);
    }

    protected void ChangeFace(ACTION_STATE state, float type)
    {
        // The key depends on the current theme, the action state and the integer type; an empty
        // key means no face animation exists for that combination and nothing is played.
        string str = AnimationFaceKey_String.BossFaceKey.GetKey(InGameParameters.ThemeId, state, (int)type);
        if (str == string.Empty)
        {
            return;
        }
        BossFaceAniController.Instance.PlayFaceAnimation(m_faceMaterial, str);
    }

    /// <summary>
    /// Forwards to the string overload using the enum's name as the Animator state name.
    /// </summary>
    protected IEnumerator OnWaitForActionComplete(int _iAnimatorID, ACTION_STATE _eState)
    {
        yield return StartCoroutine(OnWaitForActionComplete(_iAnimatorID, _eState.ToString()));
    }

    protected float GetAnimationClipTime(int _iAnimatorID, string _strStateName)
    {
        AnimatorInfo modelerInfo = GetAnimatorInfo(_iAnimatorID);
        if (modelerInfo == null)
        {
            return 0f;
        }
        // Returns the normalized time of whatever state is current on layer 0, for example 0.5
        // halfway through a clip or above 1 after looping; it returns 0 when the animator index
        // has no entry.
        AnimatorStateInfo animStateInfo = modelerInfo.ctrlAnimator.GetCurrentAnimatorStateInfo(0);

        return animStateInfo.normalizedTime;
    }

    /// <summary>
    /// Polls layer 0 once per frame. It finishes when the named state reaches 99% of its normalized
    /// time, or when that state was entered and then left. If the state is never entered, it keeps
    /// polling. With no animator at that index it ends at once.
    /// </summary>
    protected IEnumerator OnWaitForActionComplete(int _iAnimatorID, string _strStateName)
    {
        bool animationEnterFlag = false;
        AnimatorInfo modelerInfo = GetAnimatorInfo(_iAnimatorID);
        if (modelerInfo != null)
        {
            do
            {
                AnimatorStateInfo animStateInfo = modelerInfo.ctrlAnimator.GetCurrentAnimatorStateInfo(0);
                if (animStateInfo.IsName(_strStateName))
                {
                    if(!animationEnterFlag){
                        animationEnterFlag = true;
                    }
                    if (animStateInfo.normalizedTime >= 0.99f)
                    {
                        break;
                    }
                }
                else
                {
                    if (animationEnterFlag)
                    {
                        // 이미 등록되어 있다가, 현재 애니메이션이 해당 애니메이션이 아니라면 Exit
                        yield break;                        
                    }
                }
                yield return 0;
            }
            while (true);
        }
    }

    public AnimatorInfo GetAnimatorInfo(int _iAnimatorID)
    {
        if (!m_dicAnimatorInfo.ContainsKey(_iAnimatorID))
        {
            return null;
        }
        return m_dicAnimatorInfo[_iAnimatorID];
    }

    protected void PlayAnimation(int _iAnimatorID, ACTION_STATE _eState, float _fStep)
    {
        AnimatorInfo modelerInfo = GetAnimatorInfo(_iAnimatorID);
        if (modelerInfo == null)
        {
            return;
        }
        // Normalized time 1 jumps straight to the end of the named state instead of playing it
        // from the start.
        modelerInfo.ctrlAnimator.Play(_eState.ToString(), 0, 1f);
    }

    protected void StopAllAnimation()
    {
        int index = 0;
        // Every stored animator is reset to ActionState 0 with step 0 and the Play trigger,
        // matching what ChangeActionState would do for ACTION_STATE.None.
        foreach (KeyValuePair<int, AnimatorInfo> pair in m_dicAnimatorInfo)
        {
            if (pair.Value != null)
            {
                pair.Value.eActionState = ACTION_STATE.None;
                pair.Value.fActionStep = 0f;
                pair.Value.ctrlAnimator.SetInteger("ActionState", 0);
                pair.Value.ctrlAnimator.SetFloat("ActionStep", 0f);
                pair.Value.ctrlAnimator.SetTrigger("Play");
            }
            index++;
        }
    }

    public virtual void OnCallbackAnimationEvent(string _strEvent)
    {
    }

    /// <summary>
    /// Disabling the box collider keeps the player from colliding with the boss during runaway and
    /// death.
    /// </summary>
    void SetIgnoreCollider()
    {
        if (m_colliderBox!=null)
        {
            m_colliderBox.enabled = false;
        }
    }

    #region Intro

    /// <summary>
    /// Starts the intro. It records the reverse flag and makes the player invincible with swipes
    /// locked. It then places the boss on the centre lane at the path mover's player distance, with
    /// a negative distance in reverse, and starts an intro camera shot whose end is reported back
    /// through PathEvent_AppearAnimationFinished.
    /// </summary>
    public virtual void AppearStart(bool isReverse)
    {
        m_isReverse = isReverse;

        InGameManager.Invincible = true;
        PlayerController.Input.LockSwipe = true;
        float distance;
        var lane = PlayerController.RunCtrl.CurrentLane;
        var pos = PlayerController.LaneTransform;
        // The player's lane position is shifted by one road width toward the centre, so the boss
        // always starts in the centre lane whichever lane the player is in.
        if (lane == eLineType.Left)
        {
            pos += PlayerController.BaseTransform.right * PathController.RoadWidth;
        }
        else if (lane == eLineType.Right)
        {
            pos -= PlayerController.BaseTransform.right * PathController.RoadWidth;
        }
        if (m_ctrlMoveOnPath != null)
        {
            // For example, a player distance of 30 places the boss 30 units ahead of the player,
            // or 30 units behind when isReverse is true.
            distance = m_ctrlMoveOnPath.fPlayerDistance * (isReverse ? -1 : 1);
            cachedTransform.position = pos + PlayerController.BaseTransform.forward * distance;
            m_ctrlMoveOnPath.OnStartMoveOnPath(eLineType.Center);
        }

        introState = IntroState.Ready;
        var targetToLookAt = GetComponentInChildren<Animator>().transform;
        var cam = CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Intro, transform, targetToLookAt);
        if (cam != null)
        {
            cam.AnimationFinished += PathEvent_AppearAnimationFinished;
        }
        else
        {
            // Without an intro camera no path-animation callback will come, so its bit is set now
            // and only AppearEnd is still needed to complete the intro.
            introState = IntroState.PathAnim;
        }

        StartEventEffect(SceneMovieAppearEffectList);
    }

    /// <summary>
    /// Supplies the Property half of the intro; a null argument is how
    /// PathEvent_AppearAnimationFinished tells this call apart from the camera callback.
    /// </summary>
    protected virtual void AppearEnd()
    {
        PathEvent_AppearAnimationFinished(null);
    }

    IEnumerator WaitAppearTip()
    {
        // SetBossInfo runs synchronously when the coroutine starts, before
        // PathEvent_AppearAnimationFinished goes on to reset currentBossTime; attacks start one
        // frame later.
        SetBossInfo();

        yield return null;
        attackSpawner.StartAttack(MapFileManager.AttackPattern);


        // When the player has the preemptive skill, the player's boss-attack animation plays after
        // 0.5 s, the skill damages this boss, and the skill is disabled 3 s later.
        if (InGameParameters.FindAndCheckSkill(SkillType.BossPreemptiveSkill))
        {
            yield return new WaitForSeconds(0.5f);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.AttackBoss);
            var preemptiveSkill = (BossPreemptiveSkill) PlayerController.FindSkill(SkillType.BossPreemptiveSkill);
            if (preemptiveSkill)
            {
                preemptiveSkill.AttackToBoss(this);
            }
            yield return new WaitForSeconds(3f);

            EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)SkillType.BossPreemptiveSkill, InGameParameters.Runner.itemId, -1);
        }
    }
    #endregion Intro

    #region Runaway
    /// <summary>
    /// Begins the timeout exit: the player is locked and invincible, attacks stop, the collider is
    /// disabled and the boss info UI is hidden. RunawayEnd later settles the result as a failure.
    /// </summary>
    public virtual void RunawayStart()
    {
        PlayerController.Input.LockSwipe = true;
        InGameManager.Invincible = true;
        attackSpawner.StopAttack(true);
        SetIgnoreCollider();

        m_specialAttackRunning = false;

        // All coroutines, including the battle timer, are stopped before the runaway effects
        // start, so the delayed effects started below are not cancelled.
        StopAllCoroutines();


        StartEventEffect(SceneMovieRunawayEffectList);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossShowInfo, false, new EventParam(this));
    }

    protected virtual void RunawayEnd()
    {
        InGameManager.Invincible = false;
        PlayerController.Input.LockSwipe = false;
        SetResult(BossResult.Fail);
        
    }
    #endregion Runaway

    #region Victory
    public virtual void ProdessDieArm()
    {
    }

    /// <summary>
    /// Handles the player running into the boss. The player is not killed; this always returns
    /// false. A hit-and-stun effect and sound play, and in stage mission mode the remaining time
    /// drops by the sally penalty.
    /// </summary>
    public override bool ProcessDie()
    {
        // While the player is already in the rigid-hit reaction, a repeat contact is ignored
        // entirely.
        if (PlayerController.Ani.Is_Rigid_Hit())
        {
            return false;
        }

        CameraSelector.ShakeClash(0f, 1, true);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));

        PlayerController.LockSwipeLimitTimeAndInvincible();

        // Play Electric Ice Effect
        if ((InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && (InGameParameters.StageInfo.bossThemeId == 1 || InGameParameters.StageInfo.bossThemeId == 4)) ||
            InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4)
        {
            PlayerController.Effect.PlayFX("E_Electricity_03", eFXNodeKey.D_Front, 2f);
        }
        else
        {
            PlayerController.Effect.PlayFX("E_Electricity_02", eFXNodeKey.D_Front, 2f);
        }

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_sallybonus_ice));

        // Player Rigid Hit Animation
        PlayerController.RunCtrl.Rigid_Hit();

        // Boss Match Flag
        PlayerController.obstacleMatchFlag = true;

        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            // For example, 20 s left with a 5 s penalty leaves 15 s; a penalty larger than the
            // remaining time clamps it to 0, and the UI timer is updated with the flag set to
            // true.
            currentBossTime -= InGameParameters.gamepoint.sallyReduceTime;
            if (currentBossTime < 0)
            {
                currentBossTime = 0;
            }
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossBattleTimer, currentBossTime, true);
        }
        return false;
    }

    public virtual void VictoryStart()
    {
        attackSpawner.StopAttack(true);
    }

    protected virtual void VictoryEnd()
    {
    }

    #endregion Victory

    #region Damage

    /// <summary>
    /// Stage mission and the other modes use separate damage effect lists; the damage animation
    /// blocks attack animations until DamageEnd, and the face uses the Die_Start key.
    /// </summary>
    public virtual void DamageStart()
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            // Stage Damage Effect
            StartEventEffect(EventDamageEffectStageList);
        }
        else
        {
            // Adventure Mode Damage Effect
            StartEventEffect(EventDamageEffectList);
        }

        ServerGameData.BossAttackCount++;
        IsDamageAnimation = true;
        ChangeActionState(0, ACTION_STATE.Damage, 0f);
        ChangeActionState(1, ACTION_STATE.Damage, 0f);
        ChangeFace(ACTION_STATE.Die_Start);
        CameraSelector.ShakeClash(0f, 0, false);
    }

    protected virtual void DamageEnd()
    {
        IsDamageAnimation = false;
    }
    #endregion DamageEnd

    #region DieFlow
    /// <summary>
    /// Stops the timer and every other coroutine, freezes the model's rigidbody, disables the
    /// collider and locks the player, so neither the timeout nor further contacts can interfere;
    /// DieEnd settles the result as a clear.
    /// </summary>
    public virtual void DieStart()
    {
        StopCoroutine("bossTimeCheck");
        attackSpawner.StopAttack(true);
        m_specialAttackRunning = false;
        StopAllCoroutines();

        Rigidbody rigid = objModeler.GetComponent<Rigidbody>();
        if (rigid != null)
        {
            rigid.isKinematic = true;
        }
        SetIgnoreCollider();

        PlayerController.Input.LockSwipe = true;
        InGameManager.Invincible = true;
        m_isDead = true;
    }

    protected virtual void DieEnd()
    {
        SetResult(BossResult.Clear);
    }

    #endregion DieFlow

    #region CallbackEvent
    /// <summary>
    /// The attack animation plays only when the spawner requests it and no damage animation is
    /// running.
    /// </summary>
    public virtual void OnSpawnPattern_NormalType(bool anim)
    {
        if (!IsDamageAnimation && anim)
        {
            Action_AttackStart();
        }
    }

    public virtual void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
    {
        m_eCurSpecialType = _eType;
        m_iCurSpecialTypeStep = _iStep;
    }
    #endregion

    #region Action
    /// <summary>
    /// Sets maximum HP and battle time. Stage mission mode reads them from the stage data; other
    /// modes use the boss table, with HP scaled up 25% for each earlier clear (for example 1000 HP
    /// after 2 clears becomes 1000 × 1.5 = 1500). It then broadcasts HP, timer and camera
    /// attachment to the UI.
    /// </summary>
    protected virtual void SetBossInfo()
    {
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            fBossHP = InGameParameters.StageInfo.bossHp;
            fBattleTime = InGameParameters.StageInfo.bossTime;
        }
        else
        {
            LRBoss boss = new LRBoss();
            boss.theme_id = InGameParameters.GetBossThemeId();
            GameInfoDB.GetBossInfo(boss);
            fBossHP = boss.boss_hp * (1 + InGameParameters.LastBossMaxHp * 0.25f);
            fBattleTime = boss.time_limit;
        }
        // After a failed attempt the boss returns with its leftover HP plus 10% of max: with 1500
        // max and 400 left it starts at 550, capped at 1500.
        if (InGameParameters.MissBoss)
        {
                m_fCurBossHP = InGameParameters.MissBossHp + fBossHP * 0.1f;
                if (m_fCurBossHP > fBossHP)
                {
                    m_fCurBossHP = fBossHP;
                }
        }
        else
        {
            m_fCurBossHP = fBossHP;
        }
        currentBossTime = fBattleTime;

        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossShowInfo, true, new EventParam(this));
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossHpSet, fBossHP, m_fCurBossHP, 0f, true, transform.position);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossBattleTimer, fBattleTime, false);

        // The camera attachment height is 11 when the model has no box collider, the collider
        // height for theme 0, and the collider height plus 1.5 otherwise (for example 4 becomes
        // 5.5).
        if (objModeler.GetComponent<BoxCollider>() == null)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossAttachCamera, new EventParam(objModeler.transform), new Vector3(0, 11, 0));
        }
        else if (InGameParameters.ThemeId == 0)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossAttachCamera, new EventParam(objModeler.transform), new Vector3(0, objModeler.GetComponent<BoxCollider>().size.y, 0));
        }
        else
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossAttachCamera, new EventParam(objModeler.transform), new Vector3(0, objModeler.GetComponent<BoxCollider>().size.y + 1.5f, 0));
        }
    }

    /// <summary>
    /// Hits landing at or below zero HP are ignored. HP is clamped at zero and the full damage is
    /// reported as a negative delta, so 80 damage against 50 HP leaves 0 and reports -80.
    /// </summary>
    public virtual void OnAttacked(float _fDamage)
    {
        if (m_fCurBossHP <= 0)
        {
            return;
        }
        m_fCurBossHP -= _fDamage;

        if (m_fCurBossHP < 0)
        {
            m_fCurBossHP = 0;
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossHpSet, fBossHP, m_fCurBossHP, -_fDamage, false, transform.position);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_sallybonus_get_score));

        // Reaching zero while the game is already over does not start the death flow; that hit
        // plays the damage reaction instead.
        if (m_fCurBossHP <= 0 && !InGameManager.IsGameOver)
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossHpGaugeHide);
            attackSpawner.StopAttack(false);

            DieStart();
        }
        else
        {
            DamageStart();
        }
    }

    protected virtual void Action_AttackFail()
    {
    }

    public virtual void SpecialAttackStart(eSpawnPatternSpecialType _eType)
    {
        m_specialAttackRunning = true;
    }

    protected virtual void SpecialAttackEnd()
    {
        m_specialAttackRunning = false;
    }
    #endregion Action

    #region ETC
    /// <summary>
    /// The base implementation yields once and does nothing else.
    /// </summary>
    protected virtual IEnumerator CheckEnableDieState()
    {
        yield return 0;
    }

    protected Transform GetFxNodePoint(BossFXNodeKey _eNodeKey)
    {
        if (!m_dicFXNodePoint.ContainsKey(_eNodeKey))
        {
            return null;
        }
        return m_dicFXNodePoint[_eNodeKey];
    }

    protected void PlayEffect(string _strEft, BossFXNodeKey _fxNodeKey , float _fDespawnTime = 0f, bool positionFlag = false)
    {
        Transform trans;

        Transform fxNodePoint = GetFxNodePoint(_fxNodeKey);
        if (fxNodePoint == null)
        {
            return;
        }
        
        // With positionFlag the effect is spawned at the node's world pose without a parent;
        // otherwise it is parented to the node at zero offset so it follows the boss.
        if(positionFlag)
            trans = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, _strEft, fxNodePoint.position, fxNodePoint.rotation);
        else
            trans = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, _strEft, Vector3.zero, Quaternion.identity, fxNodePoint);

        if (trans)
        { 
            trans.localScale = Vector3.one;
            ObjectPoolManager.PlayParticle (trans, _fDespawnTime);
        }
    }

    /// <summary>
    /// Spawns the effect under its anchor and resets its local pose. When isNullParent is set it is
    /// then detached, staying where the anchor was at spawn time. A non-positive despawnTime falls
    /// back to 5 seconds.
    /// </summary>
    protected void PlayEffect(BossEventEffectData data)
    {
        if (data.prefabParticleName.Length == 0)
        {
            CommonDebugLog.LogWarning("PlayEffect - data.prefabParticle :: " + data.prefabParticleName);
            return;
        }
        if (data.effectPosition == null)
        {
            CommonDebugLog.LogWarning("PlayEffect - data.effectPosition :: " + data.effectPosition);
            return;
        }
        Transform trans = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, data.prefabParticleName, Vector3.zero, Quaternion.identity, data.effectPosition);

        if (trans == null)
        {
            CommonDebugLog.LogWarning("ObjectPool Spawn fail : " + data.prefabParticleName);
            return;
        }
        trans.parent = data.effectPosition;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;

        if (data.isNullParent)
        {
            trans.parent = null;
        }

        if (data.despawnTime > 0)
        {
            ObjectPoolManager.PlayParticle(trans, data.despawnTime);
        }
        else
        {
            // Detail이 설정되어 있지 않으면 5초 데 이펙트 재생
            ObjectPoolManager.PlayParticle(trans, 5f);
        }
    }

    public override SpawnPoolType GetSpawnPoolType()
    {
        return SpawnPoolType.None;
    }

    protected override bool ProcessCollisionEnter(Collision kCollision)
    {
        bool bRet = base.ProcessCollisionEnter(kCollision);
        return bRet;
    }

    public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
    {
        bool bRet = base.ProcessCollisionEnter(kCollisionTransform, normalVector, contactPoint);
        return bRet;
    }
    #endregion

    #region Result
    /// <summary>
    /// A failure increments the fail count and stores the remaining HP for the next boss; a clear
    /// increments the success count and the clear counter that raises the next boss's HP by 25%.
    /// </summary>
    protected virtual void SetResult(BossResult result)
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossShowInfo, false, (string)null);

        if (result == BossResult.Fail)
        {
            ServerGameData.BossFailCount++;
            InGameParameters.MissBoss = true;
            InGameParameters.MissBossHp = m_fCurBossHP;
        }
        else
        {
            ServerGameData.BossSuccessCount++;
            InGameParameters.MissBoss = false;
            InGameParameters.LastBossMaxHp++;
        }
        StartCoroutine(WaitResultUI(result));
    }

    protected virtual IEnumerator WaitResultUI(BossResult result)
    {
        LRBoss boss = new LRBoss();
        float bossScore = 0;
        float bossAddScore = 0;
        float bossTotalScore = 0;
        float bossExp = 0;
        float bossCoin = 0;
        if (result == BossResult.Clear)
        {
            boss.theme_id = InGameParameters.GetBossThemeId();
            GameInfoDB.GetBossInfo(boss);

            bossScore = boss.reward_point;
            bossExp = boss.reward_exp;
            bossCoin = boss.reward_coin;

            bossAddScore = ScoreUpSkill.GetScoreBonus(ScoreBonusType.BossScore, bossScore);
            bossAddScore += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.BOSSBATTLE_POINTGET, bossScore);
            bossTotalScore = bossScore + bossAddScore;

            // Coin and score are multiplied by 1 plus the fraction of time left: with 30 of 100 s
            // left, 100 coins become 130, and 30 is sent as the remaining-time percentage.
            bossCoin *= 1 + (currentBossTime / fBattleTime);
            bossTotalScore *= 1 + (currentBossTime / fBattleTime);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossClearFail, true, bossTotalScore, bossExp, bossCoin, (currentBossTime / fBattleTime) * 100);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount);
        }
        else
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossClearFail, false, 0f, 0f, 0f, 0f);
        }

        // In stage mission mode the stage-finish check waits 3 s after the result is broadcast.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            yield return new WaitForSeconds(3f);
            InGameParameters.checkStagemissionFinished();
            EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionReachFinish);
        }

        yield break;
    }
    #endregion

    #region Event

    /// <summary>
    /// Effects with a start delay of 0 play at once; the others run as coroutines on this
    /// component, so StopAllCoroutines cancels any that have not started yet.
    /// </summary>
    public void StartEventEffect(List<BossEventEffectData> effectList)
    {
        foreach (BossEventEffectData data in effectList)
        {
            if (data.prefabParticleName.Length > 0)
            {
                if (data.startDelay == 0)
                {
                    PlayEffect(data);
                }
                else
                {
                    StartCoroutine(EventEffectPlay(data));
                }
            }
        }
    }

    protected IEnumerator EventEffectPlay(BossEventEffectData data)
    {
        yield return new WaitForSeconds(data.startDelay);
        PlayEffect(data);
    }

    /// <summary>
    /// Called once by the intro camera when its path ends and once with null from AppearEnd; each
    /// call sets its own bit, and only the call that completes both bits continues. The fight then
    /// starts: invincibility ends, swipes unlock except in the first four tutorials, the boss info
    /// is set up, and the timer starts.
    /// </summary>
    protected void PathEvent_AppearAnimationFinished(PlayCameraAnim playCamera)
    {
        if (playCamera != null)
        {
            introState |= IntroState.PathAnim;
            playCamera.AnimationFinished -= PathEvent_AppearAnimationFinished;
        }
        else
        {
            introState |= IntroState.Property;
        }
        if (introState != IntroState.Completed)
        {
            return;
        }

        InGameManager.Invincible = false;
        if ((InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL && (InGameParameters.TutorialNumber <= 4)))
        {

        }
        else
        {
            PlayerController.Input.LockSwipe = false;
        }
        PlayerController.Die.EnableFallDie = true;
        StartCoroutine(WaitAppearTip());

        // This overwrites the time SetBossInfo just set, using the stage time in stage mission
        // mode and otherwise the freshly set fBattleTime.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            currentBossTime = InGameParameters.StageInfo.bossTime;
        }
        else
        {
            currentBossTime = fBattleTime;
        }
        StartCoroutine("bossTimeCheck");
    }

    /// <summary>
    /// Each tick waits 1 s, lowers the time by one, clamps it at zero and updates the UI. At zero
    /// it starts the runaway unless a special attack is running; otherwise it restarts itself by
    /// name, so the name-based StopCoroutine still finds it.
    /// </summary>
    IEnumerator bossTimeCheck()
    {
        yield return new WaitForSeconds(1f);

        currentBossTime--;

        if(currentBossTime <= 0)
        {
            currentBossTime = 0;
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossBattleTimer, currentBossTime, false);

        if (currentBossTime <= 0 && !m_specialAttackRunning)
        {
            RunawayStart();
        }
        else
        {
            StartCoroutine("bossTimeCheck");
        }
    }

    /// <summary>
    /// Hides the bottom shadow object if one is assigned.
    /// </summary>
    public void hideBottomShadow()
    {
        if(bottomShadow != null)
        {
            bottomShadow.SetActive(false);
        }
    }

    #endregion
}
