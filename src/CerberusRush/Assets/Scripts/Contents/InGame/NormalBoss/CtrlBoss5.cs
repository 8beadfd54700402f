/*
 * Runs one boss encounter: entrance, idle, normal attacks, damage, charge-style special attacks,
 * victory, death and runaway, each by overriding CtrlBossBase hooks. Most sequences are coroutines
 * started by name, so StopAllObjectCoroutine and SpecialAttackStart can stop them by the same
 * name. The model moves between a rest pose and attack poses with two tweens: moveTween for
 * position and rotTween for rotation, which Update applies after the base update. Animators 0 and
 * 1 get the same action state changes, and the hand hitboxes are enabled only during a special
 * attack's play phase. Swipe lock and global invincibility are set for the entrance and death
 * sequences and changed again when those sequences end.
 */
using UnityEngine;
using System;
using System.Collections;

public class CtrlBoss5 : CtrlBossBase
{
    //---------------------------------------------------------------------------------------------------
    // 보스 5 - Sally
    //---------------------------------------------------------------------------------------------------
    public CameraPathBezierAnimator sallyFlyPath;

    /// <summary>
    /// Animator 0 and animator 1 (whose skinned mesh also supplies the face material) receive
    /// matching action states throughout.
    /// </summary>
    public GameObject targetUIPosGO;
    public GameObject windDust;
    public Transform sallyMoveTrans;
    public Transform dieClashObject;
    public Transform[] FXNodeList;

    public Collider collider_RHand;
    public Collider collider_LHand;
    public Collider[] lasers;
    /// <summary>
    /// Filled in Initialize in parallel with lasers: entry i is the particle GameObject found under
    /// lasers[i], so both arrays must keep the same indexes.
    /// </summary>
    private GameObject[] laserEffects;

    /// <summary>
    /// Read every frame in Update while rotTween runs. Each sequence replaces it together with a
    /// rotTween.Reset call.
    /// </summary>
    private TweenLerp<Quaternion> rotTweenValue;

    private Transform _targetTrans;
    private Camera _worldCam;
    private bool _isEnableTargetUI;
    private Action _targetUIEventCallback;
    private GUIStyle _targetUIStyle;

    /// <summary>
    /// Seconds Action_DiePlay waits after reporting the clear, before DieEnd.
    /// </summary>
    public float dieEndSlowDelay = 1.24f;

    /// <summary>
    /// Assigned as the object's local position while it is still parented. The object is then
    /// unparented, which keeps that world placement.
    /// </summary>
    public Vector3 vecDieClashObjectPos = new Vector3(-11.04712f, -10.85783f, 37.0f);

    /// <summary>
    /// Rest pose of the model in local space. Entrance, special-attack return, victory and cancel
    /// all tween back here, and CheckEnableDieState waits for it.
    /// </summary>
    private Vector3 vecNormalPos = new Vector3(-12.0f, -3.0f, 0.0f);
    private Vector3 vecNormalRot = new Vector3(0.0f, -42.0f, 0.0f);

    private Vector3 vecSpecialAttackPos_0 = new Vector3(-6.0f, -1.6f, 10.0f);
    private Vector3 vecSpecialAttackPos_1 = new Vector3(-6.0f, -2.4f, 10.0f);

    /// <summary>
    /// Indexed directly by the numeric value of the current special type, so that value must fall
    /// within 0..2 or the lookup throws.
    /// </summary>
    private Vector3[] vecSpecialAttackRot = new Vector3[]
                                            {
                                                new Vector3(0.0f, -90.0f, 0.0f),
                                                new Vector3(0.0f, -90.0f, 0.0f),
                                                new Vector3(0.0f, -124.0f, 0.0f)
                                            };

    private enum Boss2AnimState
    {
        Appear_Start = 0,
        Appear_Play,
        Appear_End
    };

    private enum SpecialAttackStep
	{
		Attack_00_00 = 0,
        Attack_00_01,
        Attack_00_02,
        Attack_01_00 = 100,
		Attack_01_01,
		Attack_02_00 = 200,
        Attack_02_01,
	}

    /// <summary>
    /// Separate from the base moveTween so that position and rotation can run for different
    /// durations or stop at different times. Only Update advances it.
    /// </summary>
    private SimpleTweener rotTween = new SimpleTweener();

	public override CameraSelector.CAMERAGROUP bossCamera
	{
		// This boss uses the Boss3 camera group.
		get { return CameraSelector.CAMERAGROUP.Boss3; }
	}
	
    public override void OnEnable()
    {
        base.OnEnable();
    }

    /// <summary>
    /// Does not call the base. It restores the model's local pose captured in Initialize, so a
    /// reused instance starts from its authored pose rather than where the last fight left it.
    /// </summary>
    public override void OnSpawnEnable()
    {
        if (m_objPlayer == null)
        {
            m_objPlayer = PlayerController.Instance.transform;
        }

        if (objModeler != null)
        {
            objModeler.localPosition = m_vecModelPosition;
            objModeler.localRotation = m_rotModelRotation;
        }

        // Puts the move transform back under the sub-model dummy each time the boss spawns.
        if (sallyMoveTrans != null && objSubModelerDummy != null)
        {
            sallyMoveTrans.parent = objSubModelerDummy;
        }

        // Clearing the type matters because OnSpawnPattern_SpecialType ignores a request for the
        // type already current.
        m_eCurSpecialType = eSpawnPatternSpecialType.TYPE_NONE;
        m_iCurSpecialTypeStep = -1;

        if (m_colliderBox != null)
        {
            m_colliderBox.enabled = true;
        }
    }

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();
    }

    protected override void Initialize()
    {
        base.Initialize();
			
		if(objModeler != null)
		{
			// Captures the authored pose once. OnSpawnEnable writes it back on every later spawn.
			m_vecModelPosition = objModeler.localPosition;
			m_rotModelRotation = objModeler.localRotation;
		}
			
        // Animator info is keyed by array index, which is how ChangeActionState(0/1, ...) and
        // GetAnimatorInfo address the two animators.
        m_dicAnimatorInfo.Clear();
		for(int i=0;i<listAnimator.Length;i++)
		{
			AnimatorInfo animInfo = new AnimatorInfo();
			animInfo.ctrlAnimator = listAnimator[i];
			m_dicAnimatorInfo.Add(i, animInfo);
            if (i == 1)
            {
                // Only animator 1 supplies the face mesh. The material built from it is what the
                // ChangeFace calls act on.
                SkinnedMeshRenderer skin = listAnimator[i].transform.GetFirstComponent<SkinnedMeshRenderer>();
                if (skin == null)
                {
                    return;
                }

                m_faceMaterial = BossFaceAniController.Instance.ConvertSkinnedMeshToMaterial(skin);
            }
		}

        collider_LHand.enabled = false;
        collider_RHand.enabled = false;
        windDust.SetActive(false);
        // Every laser starts with its collider off and its particle object hidden.
        laserEffects = new GameObject[lasers.Length];
        for (int i = 0; i < lasers.Length; i++)
        {
            laserEffects[i] = (lasers[i].transform.GetFirstComponent<ParticleSystem>()).gameObject; 
            laserEffects[i].SetActive(false);
            lasers[i].enabled = false;
        }

        // Input and damage stay blocked from here until OnEventScene_AppearPlay2 finishes the
        // entrance.
        PlayerController.Input.LockSwipe = true;
        InGameManager.Invincible = true;

        if (sallyFlyPath == null)
            return;

        sallyFlyPath.animationTarget = objSubModeler;
    }

    /// <summary>
    /// StopCoroutine(string) only stops coroutines that were started with the same string.
    /// DamagePlay, onShowRocketEffect and the other coroutines started from an IEnumerator keep
    /// running after this.
    /// </summary>
    protected override void StopAllObjectCoroutine()
    {
        if (moveTween.Completed == false)
        {
            moveTween.Kill();
        }

        if (rotTween.Completed == false)
        {
            rotTween.Kill();
        }

        StopCoroutine("Action_SpecialAttackPlay");

        StopCoroutine("OnEventScene_AppearPlay");
        StopCoroutine("OnEventScene_AppearPlay2");
        StopCoroutine("CheckEnableDieState");
        StopCoroutine("Action_DiePlay");
    }

    public override void Update()
    {
        base.Update();
        // Only the rotation tween is stepped and written here. Its value overwrites
        // objModeler.localRotation each frame until the tween completes.
        if( rotTween.Completed == false )
        {
            rotTween.Update(Time.deltaTime);
            objModeler.localRotation = rotTweenValue.Value;
        }
    }
    
    /// <summary>
    /// Raises the show-target event with the given object's transform and remembers that transform.
    /// The callback argument is not stored.
    /// </summary>
    private void _Enable_TargetUI(GameObject go, Action eventCallback)
    {
        _targetTrans = go.transform;
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossShowTarget, true, new EventParam(_targetTrans));
    }

    private void _Disable_TargetUI()
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossShowTarget, false, (string)null);
        _targetTrans = null;
    }
    
    public override void OnEventScene_EnterStageB()
    {
        base.OnEventScene_EnterStageB();

        GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_bossbattle_1));
        // Parks the boss 1000 units below its parent until OnEventScene_AppearPlay moves it back
        // to zero.
        gameObject.transform.localPosition = new Vector3(0.0f, -1000.0f, 0.0f);

        eLineType eCurLane = PlayerController.RunCtrl.CurrentLane;
        // Pulls the player one lane toward the centre, so from Left the player moves +1 and from
        // Right -1. A player already in Center stays put.
        switch (eCurLane)
        {
            case eLineType.Left:
                PlayerController.RunCtrl.ChangeLaneRelative(1, PlayerRunController.LaneChangeType.AnimToPos);
                break;
            case eLineType.Right:
                PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.AnimToPos);
                break;
        }
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_C_ani1_start));
    }

    public override void AppearStart(bool isReverse)
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_C_ani1_start));
        if (objSubModelerDummy != null)
        {
        }
        // Started by name so that StopAllObjectCoroutine can cancel the entrance.
        StartCoroutine("OnEventScene_AppearPlay");
        StartCoroutine("onSallyAppearEffect");
    }
    
    IEnumerator onSallyAppearEffect()
    {
        // Effects fire at 3.18 s and 3.48 s after the entrance starts, during the 4 s wait in
        // OnEventScene_AppearPlay.
        yield return new WaitForSeconds(3.18f);
        PlayEffect("E_Big_Start", BossFXNodeKey.Boss_Sit, 3.0f);
        yield return new WaitForSeconds(0.3f);
        PlayEffect("E_Landing", BossFXNodeKey.Boss_Sit, 3.0f);
    }

    protected IEnumerator OnEventScene_AppearPlay()
    {
        gameObject.transform.localPosition = Vector3.zero;
        
        for (int i = 0; i < 2; ++i)
        {
            AnimatorInfo animInfo = GetAnimatorInfo(i);
            animInfo.ctrlAnimator.Play("Appear_00");
        }
        
        // Turns the model 48 degrees further on Y for the entrance. OnEventScene_AppearPlay2 later
        // tweens it to the rest rotation.
        Vector3 vecModelerRotation = objModeler.rotation.eulerAngles;
        vecModelerRotation.y += 48.0f;
        objModeler.rotation = Quaternion.Euler(vecModelerRotation);
        
        eLineType eCurPlayerLine = PlayerController.RunCtrl.CurrentLane;

        Transform objPlayerMoveBase = m_objPlayer.parent;

        Vector3 vecPlayerLineCenter = objPlayerMoveBase.position;

        // Moves the boss's reference point to the centre lane. From Left it shifts 2 units along
        // the base's right vector, from Right 2 units the other way, and from Center not at all.
        switch (eCurPlayerLine)
        {
            case eLineType.Left:
                vecPlayerLineCenter += objPlayerMoveBase.right * 2;
                break;
            case eLineType.Right:
                vecPlayerLineCenter += objPlayerMoveBase.right * (-2);
                break;
        }

        // Places the boss fPlayerDistance ahead of that centre point before path following starts
        // on the centre lane.
        cachedTransform.position = vecPlayerLineCenter + objPlayerMoveBase.forward * m_ctrlMoveOnPath.fPlayerDistance;
        m_ctrlMoveOnPath.OnStartMoveOnPath(eLineType.Center);

        // The entrance lasts 5.3 s here (4.0 s, face change, then 1.3 s) before the second phase
        // begins.
        yield return new WaitForSeconds(4.0f);
        ChangeFace(ACTION_STATE.Appear);
        yield return new WaitForSeconds(1.3f);

        StartCoroutine("OnEventScene_AppearPlay2");
    }   
    
    private IEnumerator OnEventScene_AppearPlay2()
    {
        Action_Appear_End();

        Vector3 vecEndPos = vecNormalPos;
        Quaternion quaEndRot = Quaternion.Euler(vecNormalRot);

        // Both tweens run for 0.5 s, but the coroutine waits 1.2 s before switching to idle and
        // handing control back.
        moveTween.Reset(0.5f, EasingObject.QuadEasingIn);
        moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

        rotTween.Reset(0.5f);
        rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

        yield return new WaitForSeconds(1.2f);

        Action_Idle();
        AppearEnd();

        // Releases the locks that Initialize set.
        PlayerController.Input.LockSwipe = false;
        InGameManager.Invincible = false;
    }

    public override void OnEventScene_OutStage()
    {
        attackSpawner.StopAttack(true);

        // Dying is held back until the model is back at its rest position, so a special attack in
        // flight completes its return first.
        StartCoroutine("CheckEnableDieState");
    }

    protected override IEnumerator CheckEnableDieState()
    {
        while (true)
        {
            // The check repeats once per frame until the positions match. It never ends if the
            // model does not reach vecNormalPos.
            if (CommonUtil.Vector3Equal(objModeler.localPosition, vecNormalPos))
            {
                break;
            }
            yield return 0;
        }
        DieStart();
    }

    public override void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
    {
        // A repeat of the current type is ignored. SpecialAttackEnd resets the type to TYPE_NONE,
        // which lets the same type start again.
        if( m_eCurSpecialType == _eType )
        {
            return;
        }
        m_eCurSpecialType = _eType;
        m_iCurSpecialTypeStep = _iStep;

        // TYPE_NONE and any type other than the three attack types only update the stored state.
        if (_eType == eSpawnPatternSpecialType.TYPE_ATTACK_0 || _eType == eSpawnPatternSpecialType.TYPE_ATTACK_1 || _eType == eSpawnPatternSpecialType.TYPE_ATTACK_2)
        {
            SpecialAttackStart(_eType);
        }
    }

    public override void ProdessDieArm()
    {
        // The result of ProcessDie is discarded here.
        ProcessDie();
    }

    public override bool ProcessDie()
    {
        // When the base reports true, the victory sequence replaces whatever the boss was doing.
        bool bIsDie = base.ProcessDie();
        if(bIsDie)
        {
            VictoryStart();
        }
        return bIsDie;
    }

    private void Action_Appear()
    {
        ChangeActionState(0, ACTION_STATE.Appear);
        ChangeActionState(1, ACTION_STATE.Appear);
    }

    private void Action_Appear_Play()
    {
    }

    private void Action_Appear_End()
    {
        ChangeActionState(0, ACTION_STATE.AppearEnd);
        ChangeActionState(1, ACTION_STATE.AppearEnd);
    }

    public override void VictoryStart()
    {
        // Spawning, path following and the named coroutines are stopped before the victory
        // coroutine starts.
        attackSpawner.StopAttack(true);
        if (m_ctrlMoveOnPath != null)
        {
            m_ctrlMoveOnPath.OnStopMoveOnPath();
        }
        StopAllObjectCoroutine();

        StartCoroutine("Action_VictoryPlay");
    }

    protected IEnumerator Action_VictoryPlay()
    {
        collider_LHand.enabled = false;
        collider_RHand.enabled = false;

        // Victory turns off all hitboxes and laser effects first, so the return to the rest pose
        // over 1 s cannot hit the player.
        for (int i = 0; i < lasers.Length; i++)
        {
            lasers[i].enabled = false;
            laserEffects[i].SetActive(false);
        }

        Vector3 endPos = vecNormalPos;
        Quaternion endRot = Quaternion.Euler(vecNormalRot);

        moveTween.Reset(1.0f, EasingObject.QuadEasingInOut);
        moveTweenValue = moveTween.CreateTween(objModeler.localPosition, endPos);

        rotTween.Reset(1.0f, EasingObject.QuadEasingInOut);
        rotTweenValue = rotTween.CreateTween(objModeler.localRotation, endRot);

        while (moveTween.Completed == false || rotTween.Completed == false)
        {
            yield return null;
        }

        StopAllAnimation();

        ChangeActionState(0, ACTION_STATE.Victory);
        ChangeActionState(1, ACTION_STATE.Victory);
        ChangeFace(ACTION_STATE.Victory);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_sally_win));

        // Ends every coroutine on this behaviour, including this one, once the victory pose and
        // sound are started.
        StopAllCoroutines();
    }

    protected override void Action_Idle()
    {
        ChangeActionState(0, ACTION_STATE.Idle);
        ChangeActionState(1, ACTION_STATE.Idle);
        ChangeFace(ACTION_STATE.Idle);

        // Wind dust first appears when the boss goes idle at the end of the entrance. DieStart and
        // runawayPlay hide it again.
        windDust.SetActive(true);
    }

    protected override void Action_AttackStart()
    {
        // A dead boss ignores attack starts.
        if(m_isDead)
        {
            return;
        }

        ChangeActionState(0,ACTION_STATE.Attack);
        // Random.Range(int, int) excludes its upper bound, so animator 1 gets variant 0 or 1.
        ChangeActionState(1,ACTION_STATE.Attack,UnityEngine.Random.Range(0,2));
        ChangeFace(ACTION_STATE.Attack);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_B_fire));
        StartCoroutine(onShowRocketEffect());
    }
    
    IEnumerator onShowRocketEffect()
    {
        // Waits the spawner's delay so the rocket flashes line up with the spawned attack.
        yield return new WaitForSeconds(attackSpawner.spawnDelay);
        PlayEffect("E_Explosion_10", BossFXNodeKey.D_Rocket_L, 0.0f);
        PlayEffect("E_Explosion_10", BossFXNodeKey.D_Rocket_R, 0.0f);
    }

    public override void OnAttacked(float _fDamage)
    {
        base.OnAttacked(_fDamage);
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_damage));
    }

    public override void DamageStart()
    {
        base.DamageStart();

        ChangeActionState(0, ACTION_STATE.Damage);
        ChangeActionState(1, ACTION_STATE.Damage);
        ChangeFace(ACTION_STATE.Damage);
        PlayEffect("E_Explosion_03", BossFXNodeKey.Attack_Taget, 0.0f);
        StartCoroutine(DamagePlay());
    }

    private IEnumerator DamagePlay()
    {
        // Waits the length of animator 0's Damage clip plus the spawn pause. For example, a 1.0 s
        // clip with a 0.5 s pause ends damage after 1.5 s.
        float fTime = GetAnimationClipTime(0, "Damage");
        yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);

        DamageEnd();
    }

    protected override void Action_LineChange(Vector3 _vecDir)
    {
        ChangeActionState(0, ACTION_STATE.LineChange);
        ChangeActionState(1, ACTION_STATE.LineChange);
        ChangeFace(ACTION_STATE.LineChange);
    }

    public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
    {
        base.SpecialAttackStart(_eType);

        // Restarts the special-attack sequence from its beginning. Any running instance and any
        // pending cancel wait are stopped by name first.
        StopCoroutine("WaitTweenCompletion");
        StopCoroutine("Action_SpecialAttackPlay");
        StartCoroutine("Action_SpecialAttackPlay");
    }

    IEnumerator onShowOneHandEffect()
    {
        yield return new WaitForSeconds(1.0f);
        // One second into the windup, TYPE_ATTACK_0 shows a single-hand effect, TYPE_ATTACK_1
        // shows one on each hand, and other types show none.
        if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
        {
            PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_OneHand, 1);
        }
        else if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
        {
            PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_LHand, 1);
            PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_RHand, 1);
        }
    }
    
    protected IEnumerator Action_SpecialAttackPlay()
    {
        Vector3 vecCurPos = Vector3.zero;

        Vector3 vecEndPos = Vector3.zero;
        Quaternion quaEndRot = Quaternion.identity;

        vecCurPos = objModeler.localPosition;
        // Only types 0 and 1 have a windup position. For any other type vecEndPos stays
        // Vector3.zero, so the windup tweens the model to its local origin.
        if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
        {
            vecEndPos = vecSpecialAttackPos_0;
        }
        else if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
        {
            vecEndPos = vecSpecialAttackPos_1;
        }

        ChangeActionState(0, ACTION_STATE.SpecialAttack_Start, (int)m_eCurSpecialType);
        ChangeActionState(1, ACTION_STATE.SpecialAttack_Start);
        ChangeFace(ACTION_STATE.SpecialAttack_Start);

        quaEndRot = Quaternion.Euler(vecSpecialAttackRot[(int)m_eCurSpecialType]);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_B_hit), objModeler);
        
        CameraSelector.ShakeClash(1.0f, 0, true);

  
        // Windup: position and rotation ease out together over 1.3 s while the start animation
        // plays. The next step waits for that animation, not for the tweens.
        moveTween.Reset(1.3f, EasingObject.QuadEasingOut);
        moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

        rotTween.Reset(1.3f, EasingObject.QuadEasingOut);
        rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

        StartCoroutine("onShowOneHandEffect");
        yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Start));

        ChangeActionState(0, ACTION_STATE.SpecialAttack_Play, (int)m_eCurSpecialType);
        ChangeActionState(1, ACTION_STATE.SpecialAttack_Play);

        // Play phase: TYPE_ATTACK_0 arms the right hand only, TYPE_ATTACK_1 arms both hands.
        // BeforeSpecialAttackFinish disarms them.
        if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
        {
            collider_RHand.enabled = true;
            PlayEffect("E_BossHit_roll", BossFXNodeKey.D_OneHand, 1.5f);
        }
        else if ( m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1 )
        {
            collider_LHand.enabled = true;
            collider_RHand.enabled = true;
            PlayEffect("E_BossHit_roll", BossFXNodeKey.D_LHand, 1.55f);
            PlayEffect("E_BossHit_roll", BossFXNodeKey.D_RHand, 1.55f);
        }

        // Length of the charge in seconds, taken per sub-boss from the Boss3 tables. It stays 2.3
        // s for types other than 0 and 1.
        float specialAttackTime = 2.3f;
        if( m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0 )
        {
            specialAttackTime = LineRushValues.Data.fArrBoss3Special0Speed[GamePlayData.SubBossNo];
        }
        else if( m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1 )
        {
            specialAttackTime = LineRushValues.Data.fArrBoss3Special1Speed[GamePlayData.SubBossNo];
        }

        // The charge keeps x and y and drives z linearly to -28. From vecSpecialAttackPos_0 (z =
        // 10) that is 38 units over specialAttackTime.
        vecCurPos = objModeler.localPosition;
        vecEndPos = vecCurPos;
        vecEndPos.z = -28.0f;

        moveTween.Reset(specialAttackTime, EasingObject.LinearEasing);
        moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

        while (moveTween.Completed == false)
        {
            yield return null;
        }

        BeforeSpecialAttackFinish();

        ChangeActionState(0, ACTION_STATE.SpecialAttack_End, (int)m_eCurSpecialType);
        ChangeActionState(1, ACTION_STATE.SpecialAttack_End);
        ChangeFace(ACTION_STATE.SpecialAttack_End);

        // Return phase: a 2 s ease-in-out back to the rest pose. The line-change animation starts
        // once the end animation finishes, and SpecialAttackEnd runs only after both tweens
        // complete.
        vecEndPos = vecNormalPos;
        quaEndRot = Quaternion.Euler(vecNormalRot);

        moveTween.Reset(2.0f, EasingObject.QuadEasingInOut);
        moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

        rotTween.Reset(2.0f, EasingObject.QuadEasingInOut);
        rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

        yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_End));

        Action_LineChange(Vector3.zero);

        while (moveTween.Completed == false || rotTween.Completed == false)
        {
            yield return null;
        }

        SpecialAttackEnd();
    }

    protected override void SpecialAttackEnd()
    {
        base.SpecialAttackEnd();

        // Stops the sequence by name, resets the special type so it can trigger again, and kills
        // both tweens so nothing keeps moving the model.
        StopCoroutine("Action_SpecialAttackPlay");

        Action_AttackFail();

        OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
        moveTween.Kill();
        rotTween.Kill();
    }

    private void BeforeSpecialAttackFinish()
    {
        // Both attack types disarm both hands. Other types leave the colliders as they are.
        if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
        {
            collider_LHand.enabled = false;
            collider_RHand.enabled = false;
        }
        else if (m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
        {
            collider_LHand.enabled = false;
            collider_RHand.enabled = false;
        }
    }

    private void Action_SpecialAttackCancle()
    {
        BeforeSpecialAttackFinish();

        StopCoroutine("Action_SpecialAttackPlay");

        OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
        moveTween.Kill();
        rotTween.Kill();

        // Tweens back over 0.5 s only if the position or Euler angles differ from the rest pose.
        // Otherwise the model stays where it is.
        if (CommonUtil.Vector3Equal(vecNormalPos, objModeler.localPosition) == false ||
            CommonUtil.Vector3Equal(vecNormalRot, objModeler.localEulerAngles) == false)
        {
            Vector3 endPos = vecNormalPos;
            Quaternion endRot = Quaternion.Euler(vecNormalRot);

            moveTween.Reset(0.5f);
            moveTweenValue = moveTween.CreateTween(objModeler.localPosition, endPos);

            rotTween.Reset(0.5f);
            rotTweenValue = rotTween.CreateTween(objModeler.localRotation, endRot);

            StartCoroutine("WaitTweenCompletion");
        }
    }

    private IEnumerator WaitTweenCompletion()
    {
        if (moveTween.Completed == false || rotTween.Completed == false)
        {
            yield return null;
        }
    }

    protected override void Action_AttackFail()
    {
        ChangeActionState(0, ACTION_STATE.AttackFail);
        ChangeActionState(1, ACTION_STATE.AttackFail);
        ChangeFace(ACTION_STATE.AttackFail);

        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_talk_fail));
    }

    public override void DieStart()
    {
        // StopAllCoroutines runs before Action_DiePlay is started, so only the death sequence is
        // left running afterwards.
        base.DieStart();
        Action_Die();
        StopAllCoroutines();

        windDust.SetActive(false);
        collider_LHand.enabled = false;
        collider_RHand.enabled = false;
        for (int i = 0; i < lasers.Length; i++)
        {
            lasers[i].enabled = false;
            laserEffects[i].SetActive(false);
        }

        if (dieClashObject != null)
        {
            dieClashObject.localPosition = vecDieClashObjectPos;
            // Detaching keeps the world position set just above, so the object no longer moves
            // with the boss.
            dieClashObject.parent = null; // world에 쓰이므로
        }

        PlayerController.Input.LockSwipe = true;
        InGameManager.Invincible = true;

        ChangeActionState(0, ACTION_STATE.Die_Start);
        ChangeActionState(1, ACTION_STATE.Die_Start);
        ChangeFace(ACTION_STATE.Die_Start);

        PlayEffect("E_Electricity_01", BossFXNodeKey.D_Bottom, 5.0f);

        StartCoroutine("Action_DiePlay");
    }

    protected IEnumerator Action_DiePlay()
    {
        yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Die_Start));

        // Reports the end of the death animation with the capsule reward, then clears the boss on
        // the player side.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, 1, (int)InGameParameters.getBossCapsuleReward());

        PlayerController.BossClear();

        yield return new WaitForSeconds(dieEndSlowDelay);

        // Swipe is unlocked and invincibility kept only briefly. DieEnd, called next, runs the
        // base and then leaves swipe locked and invincibility off.
        PlayerController.Input.LockSwipe = false;
        InGameManager.Invincible = true;
        DieEnd();
    }

    protected override void DieEnd()
    {
        base.DieEnd();
        PlayerController.Input.LockSwipe = true;
        InGameManager.Invincible = false;
    }

    public override void RunawayStart()
    {
        base.RunawayStart();

        // Runaway plays its sound, effect and animation, then ends after a fixed 3 s.
        StartCoroutine("runawayPlay");
    }

    IEnumerator runawayPlay()
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_C_ani1_end));
        PlayEffect("E_Electricity_01", BossFXNodeKey.D_Bottom, 5.0f);
        windDust.SetActive(false);
        ChangeActionState(0, ACTION_STATE.Runaway);
        ChangeActionState(1, ACTION_STATE.Runaway);
        yield return new WaitForSeconds(3.0f);
        RunawayEnd();
    }

    private void showPlayerRotation()
    {
        // LookAt is used only to measure the direction to the player. The saved rotation is put
        // back before the blend.
        Vector3 vecSavedRotation = objModeler.rotation.eulerAngles;
       
        objModeler.LookAt(PlayerController.Instance.transform.position);

        Vector3 vecPlayerRotation = objModeler.rotation.eulerAngles;
        vecPlayerRotation.y += 180.0f;

        objModeler.rotation = Quaternion.Euler(vecSavedRotation);

        // Moves 30% of the way toward the yaw that faces away from the player. For example, a
        // saved y of 10 and a target of 110 gives 10 + 0.3 × 100 = 40.
        vecSavedRotation.y += 0.3f * (vecPlayerRotation.y - vecSavedRotation.y);

        objModeler.rotation = Quaternion.Euler(vecSavedRotation);
    }

    protected override void RunawayEnd()
    {
        // Tells the player controller the boss was passed before the base finishes the runaway.
        PlayerController.BossPass();
        base.RunawayEnd();
    }
}
