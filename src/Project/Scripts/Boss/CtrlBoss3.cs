/*
 * Drives the third boss through a scripted life cycle: a timed entrance, normal attacks, a
 * charging special attack, taking damage, dying, winning, or running away. Most steps pair an
 * animation state change on the MAIN and SUB animators with a face change, sounds and effects,
 * while coroutines handle the timing. All movement runs through moveTween and rotTween on
 * objModeler, and each sequence ends by tweening back to vecNormalPos and vecNormalRot. Player
 * swipe input and invincibility are locked during the entrance and death sequences and released
 * when they finish.
 */
#define COMMON_DEBUG_LOG

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CtrlBoss3 : CtrlBossBase
{
	private enum Boss2AnimState
	{
		Appear_Start,
		Appear_Play,
		Appear_End,
	}

	private enum SpecialAttackStep
	{
		Attack_00_00 = 0,
		Attack_00_01,
		Attack_00_02,
		Attack_01_00 = 100,		// spawn pattern에서 설정된 스텝
		Attack_01_01,
		Attack_02_00 = 200,
		Attack_02_01,
	}

	public CameraPathBezierAnimator		sallyFlyPath;
	public GameObject		targetUIPosGO;
	public GameObject	windDust;
	public Transform	sallyMoveTrans;
	public Transform	dieClashObject;
	/// <summary>
	/// Seconds Action_DiePlay waits after the die animation's start phase, before it releases input
	/// and calls DieEnd.
	/// </summary>
	public float dieEndSlowDelay		= 1.24f;
	/// <summary>
	/// Local offset given to dieClashObject just before DieStart unparents it, so the object keeps
	/// that pose in the world after the boss moves on.
	/// </summary>
	public Vector3 vecDieClashObjectPos	= new Vector3(-11.04712f, -10.85783f, 37);
	
	// Fx Objects
	public Transform[] FXNodeList;

	public Collider collider_RHand;
	public Collider collider_LHand;
	public Collider[] lasers;
	
	/// <summary>
	/// Filled in Initialize with one entry per element of lasers, at the same indices: the
	/// GameObject of the first ParticleSystem found under each laser collider.
	/// </summary>
	private GameObject[] laserEffects;

	// ---------------------------------
	#region move anim

	private Vector3 vecNormalPos = new Vector3(-12, -3.0f, 0);
	/// <summary>
	/// Resting pose of objModeler. Every sequence tweens back to it, and CheckEnableDieState waits
	/// for the position before dying.
	/// </summary>
	private Vector3 vecNormalRot = new Vector3(0, -42, 0);

	private Vector3 vecSpecialAttackPos_0 = new Vector3(-6, -1.6f, 10);
	private Vector3 vecSpecialAttackPos_1 = new Vector3(-6, -2.4f, 10);
	/// <summary>
	/// Indexed by (int)m_eCurSpecialType in Action_SpecialAttackPlay, so the order of entries must
	/// follow the special type's integer values.
	/// </summary>
	private Vector3[] vecSpecialAttackRot = 
	{
		new Vector3(0, -90, 0),
		new Vector3(0, -90, 0),
		new Vector3(0, -124, 0),
	};

	private SimpleTweener rotTween = new SimpleTweener();
	/// <summary>
	/// Written by each CreateTween call; Update copies its current value into
	/// objModeler.localRotation while rotTween is running.
	/// </summary>
	private TweenLerp<Quaternion> rotTweenValue = null;

	#endregion
	// ---------------------------------



	private Transform				_targetTrans				= null;
	private Camera					_worldCam					= null;
	private bool					_isEnableTargetUI			= false;
	private System.Action			_targetUIEventCallback		= null;
	private GUIStyle				_targetUIStyle				= null;

	/// <summary>
	/// 카메라 그룹 얻기
	/// 오버라이드해서 사용해주십시요.
	/// </summary>
	public override CameraSelector.CAMERAGROUP bossCamera
	{
		get
		{
			return CameraSelector.CAMERAGROUP.Boss3;
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
	}

	public override void OnSpawnEnable()
	{
		if (m_objPlayer == null)
			m_objPlayer = GameObjectSingleton<PlayerController>.Instance.transform;

		// - 기본 위치 회전 값으로 초기화
		if (objModeler != null)
		{
			// Restores the local pose cached in Initialize, so a reused boss starts from its first
			// pose.
			objModeler.localPosition = m_vecModelPosition;
			objModeler.localRotation = m_rotModelRotation;
		}

		if(sallyMoveTrans != null && objSubModelerDummy != null)
		{
			sallyMoveTrans.parent = objSubModelerDummy;
		}
	
		// 스페셜 타입 초기화
		m_eCurSpecialType = eSpawnPatternSpecialType.TYPE_NONE;
		m_iCurSpecialTypeStep = -1;

		if (m_colliderBox != null)
			m_colliderBox.enabled = true;
	}

	public override void OnDespawnEnable()
	{
		base.OnDespawnEnable();
	}

	protected override void Initialize()
	{
		base.Initialize();

		if (objModeler != null)
		{
			m_vecModelPosition = objModeler.localPosition;
			m_rotModelRotation = objModeler.localRotation;
		}

		// Rebuilds the animator map keyed by index in listAnimator, so the BOSS_ANIM_INDEX values
		// must match the array order.
		m_dicAnimatorInfo.Clear();

		for (int i = 0; i < listAnimator.Length; ++i)
		{
			AnimatorInfo info		= new AnimatorInfo();
			info.ctrlAnimator		= listAnimator[i];

			m_dicAnimatorInfo.Add(i, info);
			if (i == (int)BOSS_ANIM_INDEX.SUB)
			{
				SkinnedMeshRenderer skinnedFace = CommonUtil.GetFirstComponent<SkinnedMeshRenderer>(listAnimator[i].transform);
				// If the SUB animator has no SkinnedMeshRenderer, the method returns here and none
				// of the collider, laser, input-lock or fly-path setup below runs.
				if (skinnedFace == null)
					return;
				m_faceMaterial = BossFaceAniController.Instance.ConvertSkinnedMeshToMaterial(skinnedFace);
			}
		}

		collider_LHand.enabled			= false;
		collider_RHand.enabled			= false;

		windDust.SetActive(false);

		// laser object init
		laserEffects = new GameObject[lasers.Length];
		// Each laser starts with its collider and particle effect off; victory and death switch
		// them off again by the same index.
		for(int i=0; i<lasers.Length; ++i)
		{
			laserEffects[i] = CommonUtil.GetFirstComponent<ParticleSystem>(lasers[i].transform).gameObject;
			laserEffects[i].SetActive(false);
			lasers[i].enabled = false;
		}

		// Player input lock
		PlayerController.Input.LockSwipe	= true;
		// 플레이어 무적 설정
		InGameManager.Invincible = true;

		// Input lock and invincibility set above stay on until OnEventScene_AppearPlay2 clears
		// them at the end of the entrance.
		if (sallyFlyPath == null)
			return;
		sallyFlyPath.animationTarget		= objSubModeler;
	}

	/// <summary>
	/// The string overload of StopCoroutine only stops coroutines started by name, so coroutines
	/// started from an IEnumerator, such as onShowRocketEffect and DamagePlay, keep running.
	/// </summary>
	protected override void StopAllObjectCoroutine()
	{
		// Tween 끄기
		moveTween.Kill();
		rotTween.Kill();

		// Coroutine 중지
		StopCoroutine("Action_SpecialAttackPlay");
		StopCoroutine("OnEventScene_AppearPlay");
		StopCoroutine("OnEventScene_AppearPlay2");
		StopCoroutine("CheckEnableDieState");
		StopCoroutine("Action_DiePlay");
	}

	public override void Update()
	{
		base.Update();

		// Only the rotation tween is advanced here, and its value is written to objModeler every
		// frame until it completes.
		if(!rotTween.Completed)
		{
			rotTween.Update(Time.deltaTime);
			objModeler.localRotation = rotTweenValue.Value;
		}
	}

	/// <summary>
	/// Stores the target transform and raises BossShowTarget with it; the eventCallback argument is
	/// not used.
	/// </summary>
	private void _Enable_TargetUI(GameObject go, System.Action eventCallback)
	{
		_targetTrans		= go.transform;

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

		// 사운드 : 파이널 보스1 등장1
		GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_bossbattle_1));


		// Parks the boss far below the stage until OnEventScene_AppearPlay moves it in front of
		// the player, who is forced to the center lane.
		gameObject.transform.localPosition = new Vector3(0,-1000,0);
		PlayerController.RunCtrl.ChangeToCenterLaneForced(true);
	}

	/// <summary>
	/// 등장 시작
	/// </summary>
	/// <param name="isReverse"> 기본은 false </param>
	public override void AppearStart(bool isReverse)
	{
		// The isReverse argument is ignored and false is always passed to the base.
		base.AppearStart(false);

		// 사운드 : 에니멀 보스2 등장1
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_C_ani1_start));

		if(objSubModelerDummy != null)
		{
		}

		// Both coroutines run in parallel. The entrance movement starts at once, and the landing
		// effects follow 3.18 s and 3.48 s later.
		StartCoroutine("OnEventScene_AppearPlay");

		StartCoroutine("onSallyAppearEffect");
	}

	IEnumerator onSallyAppearEffect()
	{
		yield return new WaitForSeconds(3.18f);
		PlayEffect("E_Big_Start", BossFXNodeKey.Boss_Sit, 3f);

		yield return new WaitForSeconds(0.3f);
		PlayEffect("E_Landing", BossFXNodeKey.Boss_Sit, 3f);
	}

	protected IEnumerator OnEventScene_AppearPlay()
	{
		// Matches the player's position, then zeroes the local position so the boss sits at its
		// parent's origin.
		gameObject.transform.position = PlayerController.BaseTransform.position;
		gameObject.transform.localPosition = new Vector3(0, 0, 0);

		// Plays Appear_00 on the first two animators, which are indices 0 and 1 in
		// m_dicAnimatorInfo.
		for (int i = 0; i < 2; ++i)
		{
			AnimatorInfo ctrlAnimatorInfo = GetAnimatorInfo(i);
			ctrlAnimatorInfo.ctrlAnimator.Play("Appear_00");
		}

		// Turns the model 48 degrees about y for the entrance; OnEventScene_AppearPlay2 then
		// tweens it to vecNormalRot.
		Vector3 modelerRotation = objModeler.rotation.eulerAngles;
		modelerRotation.y += 48f;
		objModeler.rotation = Quaternion.Euler(modelerRotation);

		// Offsets the position back to the center lane, assuming lanes are 2 units apart. For
		// example, a player in the Left lane gains +2 along BaseTransform.right, which lands on
		// the center line.
		Vector3 vecPlayerLineCenter = PlayerController.BaseTransform.position;
		if (PlayerController.RunCtrl.CurrentLane == eLineType.Left)
		{
			vecPlayerLineCenter += PlayerController.BaseTransform.right * 2f;
		}
		else if (PlayerController.RunCtrl.CurrentLane == eLineType.Right)
		{
			vecPlayerLineCenter += PlayerController.BaseTransform.right * -2f;
		}
		cachedTransform.position = vecPlayerLineCenter + PlayerController.BaseTransform.forward * m_ctrlMoveOnPath.fPlayerDistance;
		m_ctrlMoveOnPath.OnStartMoveOnPath(eLineType.Center);


		// The entrance takes 4.0 s before the face change and 1.3 s more before the second phase
		// starts, 5.3 s in all.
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

		// Both tweens take 0.5 s, but the coroutine waits 1.2 s before going idle, so the pose has
		// settled when AppearEnd runs.
		moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

		rotTween.Reset(0.5f);
		rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

		yield return new WaitForSeconds(1.2f);

		Action_Idle();
		AppearEnd();

		// Player input lock
		PlayerController.Input.LockSwipe = false;
		//플레이어 무적 트루에서 폴스로 변경 
		InGameManager.Invincible = false;
	}

	/// <summary>
	/// Spawning stops at once, but dying is deferred to CheckEnableDieState.
	/// </summary>
	public override void OnEventScene_OutStage()
	{
		// 스폰 정지
		attackSpawner.StopAttack(true);

		// 뒷 발판 튀어나올수도 있으니 조금 기다렸다가 DieStart()
		StartCoroutine("CheckEnableDieState");
	}
		
	/// <summary>
	/// Polls once per frame until objModeler is back at vecNormalPos, which can take up to the 2 s
	/// return tween of a special attack, then calls DieStart.
	/// </summary>
	protected override IEnumerator CheckEnableDieState()
	{
		while(true)
		{
			if (CommonUtil.Vector3Equal(objModeler.localPosition, vecNormalPos))
				break;

			yield return 0;
		}

		DieStart();
	}

	/// <summary>
	/// 특수 스폰패턴
	/// </summary>
	/// <param name="_eType"></param>
	public override void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
	{
		// - 이미 실행중인 패턴이 다시 실행됬다면 리턴
		if(m_eCurSpecialType == _eType)
		{
			// Repeating the current type does nothing, so a pattern that fires the same special
			// type again will not restart a running attack.
			return;
		}

		// The step is stored even though no case below reads it; a call with TYPE_NONE only resets
		// the state.
		m_eCurSpecialType = _eType;
		m_iCurSpecialTypeStep = _iStep;

		switch(_eType)
		{
			case eSpawnPatternSpecialType.TYPE_ATTACK_0:
			case eSpawnPatternSpecialType.TYPE_ATTACK_1:
			case eSpawnPatternSpecialType.TYPE_ATTACK_2:
				SpecialAttackStart(_eType);
				break;
		}
	}

	public override void ProdessDieArm()
	{
		ProcessDie();
	}

	public override bool ProcessDie()
	{
		// If the base reports the death, this boss goes into its victory sequence.
		bool isDied = base.ProcessDie();

		if(isDied)
		{
			VictoryStart();
		}

		return isDied;
	}

	#region Aniamtion State

	private void Action_Appear()
	{
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Appear);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Appear);
	}

	private void Action_Appear_Play()
	{
	}

	private void Action_Appear_End()
	{
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.AppearEnd);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.AppearEnd);
	}

	/// <summary>
	/// 보스 승리 시작
	/// </summary>
	public override void VictoryStart()
	{
		// 스폰 정지
		attackSpawner.StopAttack(true);

		// 라인 이동 중지
		if (m_ctrlMoveOnPath != null)
			m_ctrlMoveOnPath.OnStopMoveOnPath();

		// 코루틴 끄기
		StopAllObjectCoroutine();

		// Started by name so that StopAllObjectCoroutine and the string-based stops use the same
		// handle.
		StartCoroutine("Action_VictoryPlay");
	}

	protected IEnumerator Action_VictoryPlay()
	{
		collider_LHand.enabled			= false;
		collider_RHand.enabled			= false;

		// Uses the same index for lasers and laserEffects; both arrays are the same length after
		// Initialize.
		for(int i=0;i<lasers.Length;++i)
		{
			lasers[i].enabled			= false;
			laserEffects[i].SetActive(false);
		}

		// 원래 위치로
		Vector3 endPos = vecNormalPos;
		Quaternion endRot = Quaternion.Euler(vecNormalRot);

		moveTween.Reset(1f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, endPos);

		rotTween.Reset(1f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
		rotTweenValue = rotTween.CreateTween(objModeler.localRotation, endRot);

		// Plays the victory animation only after both 1 s tweens have finished returning to the
		// resting pose.
		while(!moveTween.Completed || !rotTween.Completed)
		{
			yield return null;
		}

		StopAllAnimation();
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Victory);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Victory);
		ChangeFace(ACTION_STATE.Victory);

		// 사운드 : 새리 보스 승리 보이스
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_sally_win));

		// Stops any remaining coroutines on this component, including effect delays started from
		// an IEnumerator.
		StopAllCoroutines();
	}

	protected override void Action_Idle()
	{
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Idle);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Idle);
		ChangeFace(ACTION_STATE.Idle);

		windDust.SetActive(true);
	}

	protected override void Action_AttackStart()
	{
		if(m_isDead)
			return;

		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Attack);
		// Random.Range with int bounds excludes the maximum, so the SUB animator gets variant 0 or
		// 1.
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Attack, Random.Range(0, 2));

		ChangeFace(ACTION_STATE.Attack, 0f);
		// 사운드 : 에너미 보스2 발사체 1
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_B_fire));

		StartCoroutine(onShowRocketEffect());
	}

	IEnumerator onShowRocketEffect()
	{
		// Waits the spawner's spawn delay so the rocket explosions line up with the spawned
		// attack.
		yield return new WaitForSeconds(attackSpawner.spawnDelay );

		PlayEffect("E_Explosion_10", BossFXNodeKey.D_Rocket_L);
		PlayEffect("E_Explosion_10", BossFXNodeKey.D_Rocket_R);
	}

	public override void OnAttacked(float _fDamage)
	{
		base.OnAttacked(_fDamage);
		// 사운드 : 에너미 보스2 피격1
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_damage));
	}

	public override void DamageStart()
	{
		base.DamageStart();

		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Damage);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Damage);
		ChangeFace(ACTION_STATE.Damage);

		PlayEffect("E_Explosion_03", BossFXNodeKey.Attack_Taget);


		StartCoroutine(DamagePlay());
	}

	IEnumerator DamagePlay()
	{
		// Holds the damage state for the Damage clip length plus fPauseSpawnTimeAfterDamaged; a
		// 0.8 s clip with a 0.5 s pause gives 1.3 s before DamageEnd.
		float fTime = GetAnimationClipTime((int)BOSS_ANIM_INDEX.MAIN, "Damage");

		yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);

		DamageEnd();
	}

	protected override void Action_LineChange(Vector3 _vecDir)
	{
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.LineChange);

		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.LineChange);

		ChangeFace(ACTION_STATE.LineChange);
	}

	public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
	{
		base.SpecialAttackStart(_eType);

		switch(_eType)
		{
			case eSpawnPatternSpecialType.TYPE_ATTACK_0:
				// Stopping both coroutines first means a new start always runs the attack from its
				// beginning and never alongside an old copy.
				StopCoroutine("WaitTweenCompletion");
				StopCoroutine("Action_SpecialAttackPlay");
				StartCoroutine("Action_SpecialAttackPlay");
				break;

			// Only TYPE_ATTACK_0 starts an attack here; TYPE_ATTACK_1 and TYPE_ATTACK_2 log an
			// error after the base call.
			default:
				CommonDebugLog.LogError("Undefined attack type : " + _eType.ToString());
				break;
		}
	}

	/// <summary>
	/// Plays the one-hand hit effect 1 s into the attack, on one node for type 0 or on both hand
	/// nodes for type 1.
	/// </summary>
	IEnumerator onShowOneHandEffect()
	{
		yield return new WaitForSeconds(1f);

		if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
		{
			PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_OneHand, 1f);
		}
		else if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
		{
			PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_LHand, 1f);
			PlayEffect("E_BossHit_onehand", BossFXNodeKey.D_RHand, 1f);
		}
	}

	/// <summary>
	/// Runs in three phases. Start tweens into the attack pose, Play charges along local z, and End
	/// tweens back to rest and ends the attack.
	/// </summary>
	protected IEnumerator Action_SpecialAttackPlay()
	{
		Vector3 vecCurPos = Vector3.zero;
		Vector3 vecEndPos = Vector3.zero;
		Quaternion quaEndRot = Quaternion.identity;

		// If the type is neither 0 nor 1, vecEndPos stays at Vector3.zero and the model tweens to
		// the local origin.
		vecCurPos = objModeler.localPosition;

		if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
			vecEndPos = vecSpecialAttackPos_0;
		else if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
			vecEndPos = vecSpecialAttackPos_1;

		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.SpecialAttack_Start, (int)m_eCurSpecialType);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.SpecialAttack_Start);
		ChangeFace(ACTION_STATE.SpecialAttack_Start);

		// Chooses the end rotation for the attack pose from the per-type table.
		quaEndRot = Quaternion.Euler(vecSpecialAttackRot[(int)m_eCurSpecialType]);


		// 사운드 : 에너미 보스2 calssh
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_B_hit), objModeler);


		// World_Cam_shak_03 
		CameraSelector.ShakeClash(1f, 0, true);
		// The 1.3 s ease-out into the attack pose runs while the coroutine waits for the
		// SpecialAttack_Start animation to finish.
		moveTween.Reset(1.3f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

		rotTween.Reset(1.3f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
		rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

		StartCoroutine("onShowOneHandEffect");
		yield return StartCoroutine(OnWaitForActionComplete((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.SpecialAttack_Start));


		// The hand colliders turn on only in the Play phase and stay on until
		// BeforeSpecialAttackFinish.
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.SpecialAttack_Play, (int)m_eCurSpecialType);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.SpecialAttack_Play);

		if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
		{
			collider_RHand.enabled = true;
			/// 이펙트
			PlayEffect("E_BossHit_roll", BossFXNodeKey.D_OneHand, 1.5f);

		}
		else if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
		{
			collider_LHand.enabled = true;
			collider_RHand.enabled = true;
			PlayEffect("E_BossHit_roll", BossFXNodeKey.D_LHand, 1.55f);
			PlayEffect("E_BossHit_roll", BossFXNodeKey.D_RHand, 1.55f);
		}

		// The charge time is 2.3 s unless a type-specific entry exists. Those entries come from
		// per-type tables indexed by GamePlayData.SubBossNo.
		float specialAttackTime = 2.3f;
		if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
		{
			specialAttackTime = LineRushValues.Data.fArrBoss3Special0Speed[GamePlayData.SubBossNo];
		}
		else if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
		{
			specialAttackTime = LineRushValues.Data.fArrBoss3Special1Speed[GamePlayData.SubBossNo];
		}

		// Only z changes, so the charge keeps the current height and side offset and runs in a
		// straight line to z = -28.
		vecCurPos = objModeler.localPosition;
		vecEndPos = vecCurPos;
		vecEndPos.z = -28f;

		// Linear easing gives a constant charge speed, and a longer table time means a slower
		// charge.
		moveTween.Reset(specialAttackTime, new EasingObject.EasingPosition(EasingObject.LinearEasing));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

		while(!moveTween.Completed)
		{
			yield return null;
		}

		// The colliders go off before the end animation, so the boss cannot hit the player on the
		// way back.
		BeforeSpecialAttackFinish();
		
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.SpecialAttack_End, (int)m_eCurSpecialType);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.SpecialAttack_End);
		ChangeFace(ACTION_STATE.SpecialAttack_End);

		vecEndPos = vecNormalPos;
		quaEndRot = Quaternion.Euler(vecNormalRot);

		moveTween.Reset(2f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);

		rotTween.Reset(2f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
		rotTweenValue = rotTween.CreateTween(objModeler.localRotation, quaEndRot);

		// The 2 s return tweens run while this waits for the end animation; the line-change
		// animation then plays until both tweens finish.
		yield return StartCoroutine(OnWaitForActionComplete((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.SpecialAttack_End));

		Action_LineChange(Vector3.zero);

		while(!moveTween.Completed || !rotTween.Completed)
		{
			yield return null;
		}

		// SpecialAttackEnd kills both tweens, so it must run only after they have completed, as
		// the loop above ensures.
		SpecialAttackEnd();
	}

	/// <summary>
	/// Resets the special type through OnSpawnPattern_SpecialType so that a later call with the
	/// same attack type is no longer ignored.
	/// </summary>
	protected override void SpecialAttackEnd()
	{
		base.SpecialAttackEnd();

		StopCoroutine("Action_SpecialAttackPlay");
		Action_AttackFail();
		OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);

		moveTween.Kill();
		rotTween.Kill();
	}

	/// <summary>
	/// Both attack types turn off both hand colliders; other types leave them as they are.
	/// </summary>
	private void BeforeSpecialAttackFinish()
	{
		if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_0)
		{
			collider_LHand.enabled = false;
			collider_RHand.enabled = false;
		}
		else if(m_eCurSpecialType == eSpawnPatternSpecialType.TYPE_ATTACK_1)
		{
			collider_LHand.enabled = false;
			collider_RHand.enabled = false;
		}
	}

	/// <summary>
	/// Aborts a special attack: disables hit colliders, stops the coroutine, clears the special
	/// type, and tweens back to the resting pose over 0.5 s if the model is away from it.
	/// </summary>
	private void Action_SpecialAttackCancle()
	{
		BeforeSpecialAttackFinish();

		StopCoroutine("Action_SpecialAttackPlay");
		OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);

		moveTween.Kill();
		rotTween.Kill();

		// 원래 위치로
		if (!CommonUtil.Vector3Equal(vecNormalPos, objModeler.localPosition)
				|| !CommonUtil.Vector3Equal(vecNormalRot, objModeler.localEulerAngles))
		{
			Vector3 endPos = vecNormalPos;
			Quaternion endRot = Quaternion.Euler(vecNormalRot);

			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, endPos);

			rotTween.Reset(0.5f);
			rotTweenValue = rotTween.CreateTween(objModeler.localRotation, endRot);

			StartCoroutine("WaitTweenCompletion");
		}
	}

	IEnumerator WaitTweenCompletion()
	{
		if(!moveTween.Completed || !rotTween.Completed)
		{
			yield return null;
		}
	}

	protected override void Action_AttackFail()
	{
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.AttackFail);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.AttackFail);

		ChangeFace(ACTION_STATE.AttackFail);
		// 사운드 : 에너미 보스2 발사실패1
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_talk_fail));
	}

	public override void DieStart()
	{
		base.DieStart();

		// Stops every coroutine, including attack, damage and effect timers, before the death
		// sequence starts.
		StopAllCoroutines();

		windDust.SetActive(false);
		collider_LHand.enabled			= false;
		collider_RHand.enabled			= false;

		for(int i=0;i<lasers.Length;++i)
		{
			lasers[i].enabled			= false;
			laserEffects[i].SetActive(false);
		}

		if(dieClashObject != null)
		{
			// The local offset is applied while the object is still parented; unparenting keeps
			// the resulting world pose.
			dieClashObject.localPosition	= vecDieClashObjectPos;
			dieClashObject.parent			= null;
		}

		// Player input lock
		PlayerController.Input.LockSwipe = true;
		// 플레이어 무적 설정
		InGameManager.Invincible = true;

		PlayEffect("E_Explosion_12", BossFXNodeKey.D_Bottom, 0f, true);

		StartCoroutine("Action_DiePlay");
	}

	/// <summary>
	/// Raises BossDieAniFinish with the capsule reward and calls BossClear once the Die_Start
	/// animation has finished, then waits dieEndSlowDelay before DieEnd.
	/// </summary>
	protected IEnumerator Action_DiePlay()
	{
		Action_Die();

		PlayEffect("E_Electricity_01", BossFXNodeKey.D_Bottom, 5f);

		// Wait Die_Start
		yield return StartCoroutine(OnWaitForActionComplete((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Die_Start));
			
		EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, 1, (int)InGameParameters.getBossCapsuleReward()); 
		// 보스 클리어(죽음)
		PlayerController.BossClear();

		yield return new WaitForSeconds(dieEndSlowDelay);

		// Player input lock 해제
		PlayerController.Input.LockSwipe = false;
		// 플레이어 무적 설정
		InGameManager.Invincible = true;

		DieEnd();
	}
		
	/// <summary>
	/// Keeps swipe input locked after death, because a popup can lead to a result window.
	/// </summary>
	protected override void DieEnd()
	{
		base.DieEnd();
		// Player input lock (팝업창 출력으로 리치 결과창이 출력될 수 있으므로
		PlayerController.Input.LockSwipe = true;
		// 플레이어 무적 설정 해제
		InGameManager.Invincible = false;
	}

	public override void RunawayStart()
	{
		base.RunawayStart();

		StartCoroutine("runawayPlay");
	}

	/// <summary>
	/// Plays the runaway animation with sound and effect, then waits 3 s before RunawayEnd reports
	/// the boss as passed.
	/// </summary>
	IEnumerator runawayPlay()
	{
		// 사운드 : 에니멀 보스실패 1
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_C_ani1_end));
		PlayEffect("E_Electricity_01", BossFXNodeKey.D_Bottom, 5f);

		windDust.SetActive(false);
		ChangeActionState((int)BOSS_ANIM_INDEX.MAIN, ACTION_STATE.Runaway);
		ChangeActionState((int)BOSS_ANIM_INDEX.SUB, ACTION_STATE.Runaway);

		yield return new WaitForSeconds(3.0f);
		RunawayEnd();
	}
	/// <summary>
	/// BossPass is called before the base so that the player side handles the escape first.
	/// </summary>
	protected override void RunawayEnd()
	{
		//보스 탈출
		PlayerController.BossPass();

		base.RunawayEnd();
	}


	#endregion

	/// <summary>
	/// Turns the model 30% of the way toward facing away from the player. It measures the LookAt
	/// angle, adds 180, and blends that with the old yaw; for example, an old yaw of 100 and a
	/// LookAt yaw of 10 give a target of 190 and a new yaw of 100 + 0.3 × 90 = 127.
	/// </summary>
	private void showPlayerRotation()
	{
		Vector3 beforePlayAnimeRotationVector = objModeler.rotation.eulerAngles;
		objModeler.LookAt(PlayerController.BaseTransform);
		Vector3 playerRotationvectorAngle = objModeler.rotation.eulerAngles;
		playerRotationvectorAngle.y += 180;
		if(playerRotationvectorAngle.y >= 360f)
			playerRotationvectorAngle.y -= 360f;
		
		if(beforePlayAnimeRotationVector.y >= 360f)
			beforePlayAnimeRotationVector.y -= 360f;
		// Restores the old rotation, because LookAt above changed it only to measure the angle.
		objModeler.rotation = Quaternion.Euler(beforePlayAnimeRotationVector);
		beforePlayAnimeRotationVector.y += 0.3f * (playerRotationvectorAngle.y - beforePlayAnimeRotationVector.y);
		if(beforePlayAnimeRotationVector.y >= 360f)
			beforePlayAnimeRotationVector.y -= 360f;
		objModeler.rotation = Quaternion.Euler(beforePlayAnimeRotationVector);
	}

	public override void OnCallbackAnimationEvent(string _strEvent)
	{
		base.OnCallbackAnimationEvent(_strEvent);

		// Only the eft_shoot event adds a sound here; all other events are handled by the base
		// alone.
		if(_strEvent == "eft_shoot")
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_attack1));
		}
	}
}
