/*
 * Drives one boss character's battle behaviour on top of CtrlBossBase. Spawn-pattern signals start
 * one of three laser attack coroutines. Lifecycle overrides (appear, damage, runaway, victory,
 * death) each call the base method and then run a timed coroutine that ends in the matching End
 * call. Animation-event callbacks trigger effects, sounds and layer-0 animator speed changes.
 * Layers 0 and 1, plus the face, are switched together through ChangeActionState and ChangeFace.
 */
using UnityEngine;
using System;
using System.Collections;

public class CtrlBoss4 : CtrlBossBase
{
    public const string SOUNDEFT_BOSSDRAFT = "Bossbattle_A_boss_appear";		// 보스전 Draft (보스활강 + 게임시작)
    public const string SOUNDEFT_BOSSDRAFT2 = "Bossbattle_A_boss_appear2";	// 보스전 Draft (보스 2등장)

    /// <summary>
    /// Camera group used for this boss; it returns Boss1 rather than a group matching the class
    /// number.
    /// </summary>
    public override CameraSelector.CAMERAGROUP bossCamera {
        get { return CameraSelector.CAMERAGROUP.Boss1; }
    }

    public override void Awake()
    {
        base.Awake();
    }
    
    public override void OnEnable()
    {
        base.OnEnable ();
    }

    protected override void Initialize ()
    {
        base.Initialize ();
    }

    /// <summary>
    /// A repeat of the type already stored in m_eCurSpecialType is ignored. SpecialAttackEnd sets
    /// the type back to TYPE_NONE, which lets the same attack type start again later. Only the
    /// three attack types launch a coroutine; any other value just records the new type.
    /// </summary>
    public override void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
    {
        if(m_eCurSpecialType == _eType)
            return;

        m_eCurSpecialType = _eType;

        switch (_eType) {
        case eSpawnPatternSpecialType.TYPE_ATTACK_0:
        case eSpawnPatternSpecialType.TYPE_ATTACK_1:
        case eSpawnPatternSpecialType.TYPE_ATTACK_2:
            SpecialAttackStart (_eType);
            break;
        }
    }

    public override void OnEventScene_EnterStageB ()
    {
        base.OnEventScene_EnterStageB ();

        // BGM 시작
        GameObjectSingleton<SoundManager>.Instance.PlayBGM (ContainerDataSoundString.GetSoundString (eSoundBGM.bgm_bossbattle_1));

		// Clamps a negative SubBossNo to 0, because AppearStart adds it to an enum value to pick
		// the sound.
		if (GamePlayData.SubBossNo < 0)
			GamePlayData.SubBossNo = 0;
    }

    // 아무것도 안하는 중...
    public override void Action_Stop()
    {
        base.Action_Stop();
   }

    protected override void Action_None()
    {
        ChangeActionState (0, ACTION_STATE.None, 0.0f);
        ChangeActionState (1, ACTION_STATE.None, 0.0f);    
		ChangeFace(ACTION_STATE.None, 0f);
	}

    protected override void Action_AttackStart()
    {
        ChangeActionState (0, ACTION_STATE.Attack, 0.0f);
        // Random.Range with int arguments excludes the maximum, so iValue is 0 or 1 with equal
        // odds. That selects the third argument (0 or 1) passed for layer 1.
        int iValue = UnityEngine.Random.Range (0, 2);

        if(iValue == 0)
            ChangeActionState (1, ACTION_STATE.Attack, 0.0f);
        else
            ChangeActionState (1, ACTION_STATE.Attack, 1.0f);

        ChangeFace(ACTION_STATE.Attack, 0f);
    }

    protected override void Action_LineChange(Vector3 _vecDir)
    {
        // The first branch needs the dot product with the modeler's right axis to reach 1. For
        // example, a direction of (2,0,0) against right (1,0,0) gives 2 and takes it, while
        // (0.5,0,0) gives 0.5 and uses the 1.0 variants instead.
        if (Vector3.Dot(_vecDir, objModeler.right) >= 1f) {
            ChangeActionState (0, ACTION_STATE.LineChange);
            ChangeActionState (1, ACTION_STATE.LineChange);
            ChangeFace(ACTION_STATE.LineChange, 0f);
        } else {
            ChangeActionState (0, ACTION_STATE.LineChange, 1.0f);
            ChangeActionState (1, ACTION_STATE.LineChange, 1.0f); 
            ChangeFace(ACTION_STATE.LineChange, 1f);
        }
    }

    protected override void Action_AttackFail()
    {
        ChangeActionState (1, ACTION_STATE.AttackFail);
        ChangeFace(ACTION_STATE.AttackFail, 0f);

        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_talk_fail));
    }

    public override void OnAttacked(float _fDamage)
    {
        base.OnAttacked(_fDamage);

        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_damage));
    }

    public override void AppearStart(bool isReverse)
    {
        // Always passes false to the base, whatever isReverse holds.
        base.AppearStart(false);

        // Picks the sound by offsetting from boss_B_ani1_start. A SubBossNo of 2 plays the enum
        // member two places after it.
        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString ((eSoundEffectBossBattle)((int)eSoundEffectBossBattle.boss_B_ani1_start + GamePlayData.SubBossNo))); 

        StartCoroutine (AppearPlay ());        
    }

    private IEnumerator AppearPlay()
    {
        // Animation 재생 완료될 때까지 대기
        ChangeActionState (0, ACTION_STATE.Appear, 0.0f);
        ChangeActionState (1, ACTION_STATE.Appear, 0.0f);    
        ChangeFace(ACTION_STATE.Appear, 0f);
		
		// Appear lasts a fixed fAppearPathEndDelay; the animation state itself is not polled.
		yield return new WaitForSeconds (fAppearPathEndDelay);

        AppearEnd ();
    }

    public override void VictoryStart()
    {
        base.VictoryStart();

        StartCoroutine (VictoryPlay ());
    }

    private IEnumerator VictoryPlay()
    {
        // 최종공격에 맞은 연출이 보기 좋은 타이밍 spike
        yield return new WaitForSeconds(1);

        // Animation 재생 완료 된후 처리
        if (m_ctrlMoveOnPath != null) {
            // Movement along the path is halted before the victory pose so the boss stays put.
            m_ctrlMoveOnPath.OnStopMoveOnPath();
        }

        StopAllAnimation();
        Action_Victory ();
        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_sally_win));

        // This also ends any attack, damage or other coroutine still running on this component, so
        // nothing resumes after the victory.
        StopAllCoroutines();
    }

    public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
    {
        // Unity's StopCoroutine(string) only stops coroutines started with the string overload,
        // which is why the StartCoroutine calls below pass names. Any running laser sequence is
        // cancelled before the new one starts.
        StopCoroutine ("SpecialAttackPlay");
        StopCoroutine ("SpecialAttackPlay2");
        StopCoroutine ("SpecialAttackPlay3");
        StopCoroutine ("SpecialAttackPlay");
        StopCoroutine ("SpecialAttackPlay2");
        StopCoroutine ("SpecialAttackPlay3");

        switch (_eType) {
        case eSpawnPatternSpecialType.TYPE_ATTACK_0:
            StartCoroutine ("SpecialAttackPlay");
            break;

        case eSpawnPatternSpecialType.TYPE_ATTACK_1:
            StartCoroutine ("SpecialAttackPlay2");
            break;

        case eSpawnPatternSpecialType.TYPE_ATTACK_2:
            StartCoroutine ("SpecialAttackPlay3");
            break;
        }
    }

    private IEnumerator SpecialAttackPlay()
    {
        Vector3 vecCurPos = Vector3.zero;
        Vector3 vecEndPos = Vector3.zero;

        vecCurPos = objModeler.localPosition;
        vecEndPos = Vector3.zero;

        // If the modeler is away from its local origin, it first plays the line-change animation
        // and then eases back to the origin over 0.5 seconds with a quad ease-out, polling each
        // frame until the tween completes.
        if(vecCurPos != vecEndPos) {
            Action_LineChange (vecEndPos-vecCurPos);

            moveTween.Reset (0.5f, new EasingObject.EasingPosition (EasingObject.QuadEasingOut));
            moveTweenValue = moveTween.CreateTween (objModeler.localPosition, vecEndPos);

            while(moveTween.Completed == false) {
                yield return null;
            }
        }

        // Laser states 00 and 01 each wait for completion on layer 0. Laser_02 is started, and the
        // attack is ended right away without waiting for it.
        ChangeActionState(0, ACTION_STATE.Attack_Laser_00, 0f);
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Attack_Laser_00));

        ChangeActionState(0, ACTION_STATE.Attack_Laser_01, 0f);
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Attack_Laser_01));

		ChangeActionState(0, ACTION_STATE.Attack_Laser_02, 0f);

		SpecialAttackEnd();

		yield break;
    }

    private IEnumerator SpecialAttackPlay2()
    {
		// Restarts Laser_02 through ChangeActionStateAgain, then ends the attack after a fixed
		// 0.84 seconds instead of waiting on the animation.
		ChangeActionStateAgain(0, ACTION_STATE.Attack_Laser_02, 0f);

		yield return new WaitForSeconds(0.84f);
		
		SpecialAttackEnd();
		yield break;        
    }

    private IEnumerator SpecialAttackPlay3()
    {
		ChangeActionState(0, ACTION_STATE.Attack_Laser_03, 0f);
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Attack_Laser_03));

		// After Laser_03 completes, this sequence plays the fail reaction and its sound before
		// ending.
		Action_AttackFail();
		SpecialAttackEnd();
		yield break;
	}

    protected override void SpecialAttackEnd()
    {
        // Resets the stored special type to TYPE_NONE; the switch ignores that value, so no
        // coroutine starts.
        OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
	}

	public override void DamageStart()
    {
        base.DamageStart();

        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_bomb));

        StartCoroutine (DamagePlay ());
    }

    private IEnumerator DamagePlay()
    {
        // Damage 만큼 대기..
        float fTime = GetAnimationClipTime (0, "Damage");

        // The wait is the layer-0 Damage clip length plus fPauseSpawnTimeAfterDamaged. For
        // example, a 1.2 s clip with a 0.5 s pause waits 1.7 s before DamageEnd.
        yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);

        DamageEnd ();
    }

    public override void RunawayStart()
    {
        base.RunawayStart();

        // Started by name, so it can be stopped by name as well.
        StartCoroutine("runawayPlay");
    }
    private IEnumerator runawayPlay()
    {
        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.boss_A_ani2_end));

        hideBottomShadow();

        ChangeActionState (0, ACTION_STATE.Runaway, 0.0f);
        ChangeActionState (1, ACTION_STATE.Runaway, 0.0f);

        // Runaway lasts a fixed 2 seconds on both layers before RunawayEnd.
        yield return new WaitForSeconds(2f);

		RunawayEnd ();
    }

    protected override void RunawayEnd()
    {
        // The player pass is triggered before the base runaway cleanup.
        PlayerController.BossPass ();

        base.RunawayEnd();
    }

    public override void DieStart()
    {
        base.DieStart();

		Action_Die ();
        GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.boss_A_ani1_end));
		GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_obs_appear));
		GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_appear));

        StartCoroutine (DiePlay ());
    }

    private IEnumerator DiePlay()
    {
		// 한 프레임 지난 후에 체크 해야함 
		yield return new WaitForEndOfFrame();

		// Waits for the Die_Start action on layer 0 to finish before raising BossDieAniFinish. The
		// event carries 1 and the capsule reward as an int.
		yield return StartCoroutine (OnWaitForActionComplete(0, ACTION_STATE.Die_Start));
        
        EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, new EventParam[] { 1, (int)InGameParameters.getBossCapsuleReward() });
               
        if(objSubModeler != null)
            objSubModeler.gameObject.SetActive(false);

        if(camPathDie) {
            camPathDie.Play ();
        }
        
        if(m_ctrlMoveOnPath != null) {
            m_ctrlMoveOnPath.OnStopMoveOnPath();
        }

		// 하나 먼저 진행하고... 
		yield return new WaitForSeconds (0.36f);
		// Swipe input is locked and InGameManager is made invincible during the boss-pass jump;
		// DieEnd clears the invincibility afterwards.
		PlayerController.Input.LockSwipe = true;
		InGameManager.Invincible = true;
		PlayerController.JumpCtrl.JumpBossPass();
		
		// 나머지 잔여 시간 체크 
		yield return new WaitForSeconds(fWaitResultMenuTimeForDie);

		// The total time after the die animation is 0.36 s plus fWaitResultMenuTimeForDie.
		DieEnd ();
    }

    protected override void DieEnd()
    {
        base.DieEnd();

		// Runs after base.DieEnd so the flag set in DiePlay is cleared last.
		InGameManager.Invincible = false;
    }

    public override void OnCallbackAnimationEvent(string _strEvent)
    {
        base.OnCallbackAnimationEvent(_strEvent);

        if(_strEvent == "eft_shoot") {
            StartEventEffect( EventAttackEffectList );
            GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_attack1));
        }

        else if(_strEvent == "eft_die_bomb") {     
            GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_bomb));

            // The two die-bomb events use entries 0 and 1 of EventDieEffectList, so that list
            // needs at least two elements.
            StartCoroutine(EventEffectPlay(EventDieEffectList[0]));
        }

        else if(_strEvent == "eft_die_bomb2") {
            GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_boss_bomb));

            StartCoroutine(EventEffectPlay(EventDieEffectList[1]));
        }

		else if (_strEvent == "eft_bomb") {
			GameObjectSingleton<SoundManager>.Instance.Play (ContainerDataSoundString.GetSoundString (eSoundEffectBossBattle.Bossbattle_A_obs_appear));
		}

		else if (_strEvent == "ctrl_speedup") {
			AnimatorInfo _animator = GetAnimatorInfo (0);
			// These two events change the layer-0 animator speed, to 5x here and to 0.1x below.
			// Neither branch sets it back to 1.
			_animator.ctrlAnimator.speed = 5.0f;
		}

		else if (_strEvent == "ctrl_speeddown") {
			AnimatorInfo _animator = GetAnimatorInfo (0);
			_animator.ctrlAnimator.speed = 0.1f;
		}
    }

}
