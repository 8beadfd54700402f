/*
 * Controls a second boss through the same CtrlBossBase hooks, animator tracks and moveTween
 * special attack as CtrlBoss1, but laid out in reverse. Awake switches the path camera to reverse,
 * Initialize reverses the player's swipes, the appear is started reversed, and the special attack
 * mirrors the lane mapping. The BoxCollider on objModeler is switched off at Start and enabled
 * only for the charge, and a timed Invoke turns it off again. The runaway and death sequences call
 * PlayerController directly, through BossPass and BossClear.
 */
#define COMMON_DEBUG_LOG

using System.Collections;
using UnityEngine;

public class CtrlBoss2 : CtrlBossBase
{
	public const string SOUNDEFT_BOSSDRAFT = "Bossbattle_A_boss_appear";
	public const string SOUNDEFT_BOSSDRAFT2 = "Bossbattle_A_boss_appear2";

	public Transform PosChild;

	public override CameraSelector.CAMERAGROUP bossCamera { get { return CameraSelector.CAMERAGROUP.Boss2; } }

	public override void Start()
	{
		base.Start();
		// Starts with the collider off, and in this class only SpecialAttackPlay enables it.
		OffCollider();
	}

	public override void Awake()
	{
		base.Awake();
		if (m_ctrlMoveOnPath != null)
			m_ctrlMoveOnPath.SetReverseCamera();
	}
	public override void OnEnable()
	{
		base.OnEnable();
	}
	protected override void Initialize()
	{
		base.Initialize();

		// 최초 생성 시 반대
		PlayerController.Input.ReverseSwipe = true;
	}

	/// <summary>
	/// Duplicate types are ignored, and only TYPE_ATTACK_0 starts an attack. Any other type, such
	/// as the TYPE_NONE sent by SpecialAttackEnd, just rearms the check.
	/// </summary>
	public override void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
	{
		if (m_eCurSpecialType == _eType)
			return;
		m_eCurSpecialType = _eType;

		switch (_eType)
		{
			case eSpawnPatternSpecialType.TYPE_ATTACK_0:
				SpecialAttackStart(_eType);
				break;
		}
	}

	public override void OnEventScene_EnterStageB()
	{
		base.OnEventScene_EnterStageB();
		GameObjectSingleton<SoundManager>.Instance.PlayBGM(ContainerDataSoundString.GetSoundString(eSoundBGM.bgm_bossbattle_1));
		if (GamePlayData.SubBossNo < 0)
			GamePlayData.SubBossNo = 0;
	}

	/// <summary>
	/// This empty override means nothing the base class does on leaving the stage runs for this
	/// boss.
	/// </summary>
	public override void OnEventScene_OutStage() { }

	public override void Action_Stop()
	{
		base.Action_Stop();
	}
	protected override void Action_None()
	{
		ChangeActionState(0, ACTION_STATE.None);
		ChangeActionState(1, ACTION_STATE.None);
		ChangeFace(ACTION_STATE.None);
	}
	protected override void Action_AttackStart()
	{
		ChangeActionState(0, ACTION_STATE.Attack);

		// Range(0, 2) returns 0 or 1, which picks the default or the alternate attack variant on
		// track 1.
		int iRand = UnityEngine.Random.Range(0, 2);
		if (iRand == 0)
			ChangeActionState(1, ACTION_STATE.Attack);
		else
			ChangeActionState(1, ACTION_STATE.Attack, 1);
		ChangeFace(ACTION_STATE.Attack);
	}
	protected override void Action_LineChange(UnityEngine.Vector3 _vecDir)
	{
		// The offset is not normalised, so only a rightward component of at least 1 unit picks the
		// default variant. For example, -1.5 or +0.5 picks variant 1.
		if (Vector3.Dot(_vecDir, objModeler.right) >= 1.0f)
		{
			ChangeActionState(0, ACTION_STATE.LineChange);
			ChangeActionState(1, ACTION_STATE.LineChange);
			ChangeFace(ACTION_STATE.LineChange);
		}
		else
		{
			ChangeActionState(0, ACTION_STATE.LineChange, 1);
			ChangeActionState(1, ACTION_STATE.LineChange, 1);
			ChangeFace(ACTION_STATE.LineChange, 1);
		}
	}
	protected override void Action_AttackFail()
	{
		ChangeActionState(1, ACTION_STATE.AttackFail);
		ChangeFace(ACTION_STATE.AttackFail);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_talk_fail));
	}

	public override void OnAttacked(float _fDamage)
	{
		base.OnAttacked(_fDamage);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_damage));
	}

	public override void AppearStart(bool isReverse)
	{
		// The caller's isReverse is ignored, and the base always receives true.
		base.AppearStart(true);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_ani1_start));
		StartCoroutine(AppearPlay());
	}
	IEnumerator AppearPlay()
	{
		ChangeActionState(0, ACTION_STATE.Appear);
		ChangeActionState(1, ACTION_STATE.Appear);
		ChangeFace(ACTION_STATE.Appear);

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_appear));

		yield return new UnityEngine.WaitForSeconds(fAppearPathEndDelay);
		AppearEnd();
	}

	public override void VictoryStart()
	{
		base.VictoryStart();
		// Path movement stops at once, before the one-second delay in VictoryPlay.
		// StopAllCoroutines there then ends any other sequence still running on this component.
		if (m_ctrlMoveOnPath != null)
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		StartCoroutine(VictoryPlay());
	}
	IEnumerator VictoryPlay()
	{
		yield return new WaitForSeconds(1.0f);
		StopAllAnimation();
		Action_Victory();
		StopAllCoroutines();
	}

	void OffCollider()
	{
		// Needs a BoxCollider on objModeler itself. If there is none, GetComponent returns null
		// and this line throws, and the same applies to OnCollider.
		objModeler.GetComponent<BoxCollider>().enabled = false;
	}

	void OnCollider()
	{
		objModeler.GetComponent<BoxCollider>().enabled = true;
	}

	public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
	{
		base.SpecialAttackStart(_eType);

		switch (_eType)
		{
			case eSpawnPatternSpecialType.TYPE_ATTACK_0:
				// Both calls use the string overload, so a running SpecialAttackPlay can be
				// stopped by name and replaced.
				StopCoroutine("SpecialAttackPlay");
				StartCoroutine("SpecialAttackPlay");
				break;
			default:
				CommonDebugLog.LogError("Undefined attack type : " + _eType.ToString());
				break;
		}

	}
	IEnumerator SpecialAttackPlay()
	{
		Vector3 vecCurPos = Vector3.zero;
		Vector3 vecStartPos = Vector3.zero;
		Vector3 vecEndPos = Vector3.zero;

		// 공격 시 라인 변경이 되어 있다면 변경.
		vecCurPos = objModeler.localPosition;
		vecEndPos = Vector3.zero;
		if (vecCurPos != vecEndPos)
		{
			Action_LineChange(vecEndPos - vecCurPos);
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while (moveTween.Completed == false)
				yield return null;
		}

		eLineType eCurPlayerLine = PlayerController.RunCtrl.CurrentLane;
		if (eCurPlayerLine != eLineType.Center)
		{
			vecCurPos = objModeler.localPosition;
			vecEndPos = vecCurPos;
			// The lane mapping is mirrored: a player in the Left lane sends the boss to x = +1.5,
			// and any other non-centre lane sends it to -1.5.
			if (eCurPlayerLine == eLineType.Left)
				vecEndPos.x = 1.5f;
			else
				vecEndPos.x = -1.5f;

			Action_LineChange(vecEndPos - vecCurPos);
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while (moveTween.Completed == false)
				yield return null;
		}

		StartEventEffect(EventSpecialAttackEffectList);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sallyattack));
		ChangeActionState(0, ACTION_STATE.SpecialAttack_Start);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_Start);
		ChangeFace(ACTION_STATE.SpecialAttack_Start);
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Start));
		vecStartPos = objModeler.localPosition;

		vecEndPos = vecStartPos;
		// Charges 110% of the player distance, which carries the boss past the player. With
		// fPlayerDistance 10 the charge ends 11 units below the starting z.
		vecEndPos.z += -(m_ctrlMoveOnPath.fPlayerDistance * 1.1f);

		// SpecialAttack 도중 Collider 직접적으로 설정 변경.
		OnCollider(); //충돌 시작

		// The collider is switched off after the despawnTime of the first special-attack effect,
		// counted from here and independent of the tween, so EventSpecialAttackEffectList needs at
		// least one entry.
		Invoke("OffCollider", EventSpecialAttackEffectList[0].despawnTime);

		ChangeActionState(0, ACTION_STATE.SpecialAttack_Play);
		moveTween.Reset(1.0f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
		while (moveTween.Completed == false)
			yield return null;

		// 카메라 흔들림 처리.
		CameraSelector.ShakeClash(0.0f, 0);

		ChangeActionState(0, ACTION_STATE.SpecialAttack_Idle);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_Idle);

		// 공격자가 플레이어에게 붙은 상태로 유예시간.
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Idle));

		// The hold before this point lasts until track 0 completes SpecialAttack_Idle, rather than
		// a fixed time.
		ChangeActionState(0, ACTION_STATE.SpecialAttack_End);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_End);
		vecStartPos = objModeler.localPosition;
		vecEndPos = vecStartPos;
		vecEndPos.z = 0.0f;
		// Eases back to z = 0 over 2.6 s and keeps x, and the block below then restores x = 0.
		moveTween.Reset(2.6f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
		while (moveTween.Completed == false)
			yield return null;

		// 중앙으로 이동하던 시간때문에 위치 재보정 작업.
		vecCurPos = objModeler.localPosition;
		vecEndPos = Vector3.zero;
		if (vecCurPos != vecEndPos)
		{
			Action_LineChange(vecEndPos - vecCurPos);
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while (moveTween.Completed == false)
				yield return null;
		}

		SpecialAttackEnd();
	}
	protected override void SpecialAttackEnd()
	{
		base.SpecialAttackEnd();
		Action_AttackFail();
		// Resetting the type to TYPE_NONE after the fail pose lets the next TYPE_ATTACK_0 pass the
		// duplicate guard.
		OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
	}

	public override void DamageStart()
	{
		base.DamageStart();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sally_hit));
		StartCoroutine(DamagePlay());
	}
	IEnumerator DamagePlay()
	{
		float fTime = GetAnimationClipTime(0, "Damage");
		yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);
		DamageEnd();
	}

	public override void RunawayStart()
	{
		base.RunawayStart();
		// Started from an IEnumerator rather than by name, so StopCoroutine("RunawayPlay") would
		// not stop it.
		StartCoroutine(RunawayPlay());
	}
	IEnumerator RunawayPlay()
	{
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_ani1_end));
		ChangeActionState(0, ACTION_STATE.Runaway);
		ChangeActionState(1, ACTION_STATE.Runaway);
		yield return new WaitForSeconds(2.0f);

		// 보스가 사라져가는 도중 카메라가 복귀하지 않도록 경로 종료.
		if (m_ctrlMoveOnPath != null)
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		RunawayEnd();
	}
	protected override void RunawayEnd()
	{
		// PlayerController.BossPass runs before the base RunawayEnd.
		PlayerController.BossPass();
		base.RunawayEnd();
	}

	public override void DieStart()
	{
		base.DieStart();
		Action_Die();
		// Path movement stops as soon as death starts, and the check relies on Unity's implicit
		// bool on components.
		if (m_ctrlMoveOnPath)
			m_ctrlMoveOnPath.OnStopMoveOnPath();

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sally_end2));

		StartCoroutine(DiePlay());
	}
	IEnumerator DiePlay()
	{
		// Waits for track 0 to finish Die_Start, then reports BossDieAniFinish with the capsule
		// reward.
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Die_Start));
		EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, (int)1, (int)InGameParameters.getBossCapsuleReward());

		if (camPathDie)
			camPathDie.Play();
		yield return new WaitForSeconds(0.36f);

		// The swipe lock is cleared here rather than set, and invincibility is switched on. DieEnd
		// is where this class turns invincibility off again.
		PlayerController.Input.LockSwipe = false;

		InGameManager.Invincible = true;

		PlayerController.BossClear();

		// 보스 사망 처리 대기 시간.
		yield return new WaitForSeconds(fWaitResultMenuTimeForDie);
		DieEnd();
	}
	protected override void DieEnd()
	{
		base.DieEnd();

		InGameManager.Invincible = false;
	}

	/// <summary>
	/// eft_die_fall moves the parent of objModeler to y = 0, keeping x and z, and hides
	/// objSubModeler. The two die-effect events index EventDieEffectList at 0 and 1, so that list
	/// needs two entries.
	/// </summary>
	public override void OnCallbackAnimationEvent(string _strEvent)
	{
		base.OnCallbackAnimationEvent(_strEvent);

		if (_strEvent == "eft_shoot")
		{
			StartEventEffect(EventAttackEffectList);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_attack1));
		}
		else if (_strEvent == "eft_die_fall")
		{
			objModeler.transform.parent.localPosition = new Vector3(objModeler.transform.parent.localPosition.x, 0, objModeler.transform.parent.localPosition.z);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
			if (objSubModeler != null)
				objSubModeler.gameObject.SetActive(false);
		}
		else if (_strEvent == "eft_die_effect_1")
		{
			StartCoroutine(EventEffectPlay(EventDieEffectList[0]));
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
		}
		else if (_strEvent == "eft_die_effect_2")
		{
			StartCoroutine(EventEffectPlay(EventDieEffectList[1]));
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
		}
	}
}
