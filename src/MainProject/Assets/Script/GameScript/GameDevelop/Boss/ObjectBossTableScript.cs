/*
 * Controls one boss in a boss battle by overriding the hooks of CtrlBossBase. Each state hook sets
 * animator tracks 0 and 1 and the face through ChangeActionState and ChangeFace, plays a sound,
 * and often starts a coroutine that later calls the matching base End method. The special attack
 * is a timed sequence: it recentres the boss, steps it to the player's side, charges along local z
 * and then returns, with every move driven by the shared moveTween. Animation events that arrive
 * through OnCallbackAnimationEvent trigger effects, sounds and changes to animator speed partway
 * through a clip.
 */
#define COMMON_DEBUG_LOG

using System.Collections;
using UnityEngine;

public class CtrlBoss1 : CtrlBossBase
{
	public const string SOUNDEFT_BOSSDRAFT = "Bossbattle_A_boss_appear";
	public const string SOUNDEFT_BOSSDRAFT2 = "Bossbattle_A_boss_appear2";

	public override CameraSelector.CAMERAGROUP bossCamera { get { return CameraSelector.CAMERAGROUP.Boss1; } }
	public override void Awake()
	{
		base.Awake();
	}
	public override void OnEnable()
	{
		base.OnEnable();
	}
	protected override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Acts only when the special type changes, so a repeated TYPE_ATTACK_0 does not restart an
	/// attack that is already running, and _iStep is unused. Any other type is only recorded, which
	/// lets SpecialAttackEnd rearm the attack by passing TYPE_NONE.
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
		// Clamps a negative SubBossNo to 0, because AppearStart adds it to an enum value to pick a
		// sound.
		if (GamePlayData.SubBossNo < 0)
			GamePlayData.SubBossNo = 0;
	}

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

		// The int overload of Random.Range excludes the upper bound, so track 1 picks between the
		// two attack variants with even odds, while track 0 always uses the default variant.
		int iRand = UnityEngine.Random.Range(0, 2);
		if (iRand == 0)
			ChangeActionState(1, ACTION_STATE.Attack);
		else
			ChangeActionState(1, ACTION_STATE.Attack, 1);
		ChangeFace(ACTION_STATE.Attack);
	}
	protected override void Action_LineChange(UnityEngine.Vector3 _vecDir)
	{
		// The dot product uses the offset without normalising it, so it equals the offset's length
		// along objModeler.right. A move of +1.5 gives 1.5 and picks the default variant, while a
		// leftward move or a rightward move shorter than 1 unit picks variant 1.
		if (UnityEngine.Vector3.Dot(_vecDir, objModeler.right) >= 1.0f)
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
	/// <summary>
	/// Only track 1 and the face switch to AttackFail, and track 0 keeps its current state.
	/// </summary>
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

	/// <summary>
	/// The isReverse argument is ignored, and false is always passed to the base. The sound is
	/// boss_A_ani1_start offset by SubBossNo, so with SubBossNo 2 the enum member two places after
	/// it plays.
	/// </summary>
	public override void AppearStart(bool isReverse)
	{
		base.AppearStart(false);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString((eSoundEffectBossBattle.boss_A_ani1_start + GamePlayData.SubBossNo)));

		StartCoroutine(AppearPlay());
	}
	IEnumerator AppearPlay()
	{
		ChangeActionState(0, ACTION_STATE.Appear);
		ChangeActionState(1, ACTION_STATE.Appear);
		ChangeFace(ACTION_STATE.Appear);
		yield return new UnityEngine.WaitForSeconds(fAppearPathEndDelay);
		AppearEnd();
	}

	public override void VictoryStart()
	{
		base.VictoryStart();
		StartCoroutine(VictoryPlay());
	}
	/// <summary>
	/// After one second, stops path movement and animations, plays the win pose, then ends every
	/// coroutine on this component, including any special attack still running.
	/// </summary>
	IEnumerator VictoryPlay()
	{
		yield return new WaitForSeconds(1.0f);
		if (m_ctrlMoveOnPath != null)
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		StopAllAnimation();
		Action_Victory();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_sally_win));
		StopAllCoroutines();
	}

	public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
	{
		base.SpecialAttackStart(_eType);

		switch (_eType)
		{
			case eSpawnPatternSpecialType.TYPE_ATTACK_0:
				// The string overloads let the running SpecialAttackPlay be stopped by name before
				// a new one starts. StopCoroutine with a string only stops coroutines started by
				// string, so both calls must stay string-based.
				StopCoroutine("SpecialAttackPlay");
				StartCoroutine("SpecialAttackPlay");
				break;
			default:
				CommonDebugLog.LogError("Undefined attack type : " + _eType.ToString());
				break;
		}

	}
	/// <summary>
	/// Each move reuses moveTween: Reset sets the duration and easing, CreateTween sets the
	/// endpoints, and the loop yields a frame at a time until Completed, so moves never overlap.
	/// Positions are local, with x as the lane offset and z as the offset along the track.
	/// </summary>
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

		// Lane signs match the player: Left sends the boss to x = -1.5 and any other non-centre
		// lane to +1.5. In the centre lane the boss stays at the x = 0 reached above.
		eLineType eCurPlayerLine = PlayerController.RunCtrl.CurrentLane;
		if (eCurPlayerLine != eLineType.Center)
		{
			vecCurPos = objModeler.localPosition;
			vecEndPos = vecCurPos;
			if (eCurPlayerLine == eLineType.Left)
				vecEndPos.x = -1.5f;
			else
				vecEndPos.x = 1.5f;

			Action_LineChange(vecEndPos - vecCurPos);
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while (moveTween.Completed == false)
				yield return null;
		}

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_attack2));
		ChangeActionState(0, ACTION_STATE.SpecialAttack_Start);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_Start);
		ChangeFace(ACTION_STATE.SpecialAttack_Start);
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Start));
		vecStartPos = objModeler.localPosition;

		vecEndPos = vecStartPos;
		// Charges 95% of the player distance toward negative z. With fPlayerDistance 10 and a
		// starting z of 0, the charge ends at z = -9.5.
		vecEndPos.z += -(m_ctrlMoveOnPath.fPlayerDistance * 0.95f);

		StartEventEffect(EventSpecialAttackEffectList);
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
		yield return new WaitForSeconds(0.4f);

		ChangeActionState(0, ACTION_STATE.SpecialAttack_End);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_End);
		vecStartPos = objModeler.localPosition;
		vecEndPos = vecStartPos;
		vecEndPos.z = 0.0f;
		// The 3-second return only resets z, so a boss in a side lane is still at x = ±1.5 until
		// the block below runs.
		moveTween.Reset(3.0f, new EasingObject.EasingPosition(EasingObject.QuadEasingInOut));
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
		// The fail pose plays first, then the type resets to TYPE_NONE so the next TYPE_ATTACK_0
		// passes the duplicate check.
		Action_AttackFail();

		OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
	}

	public override void DamageStart()
	{
		base.DamageStart();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
		StartCoroutine(DamagePlay());
	}
	IEnumerator DamagePlay()
	{
		float fTime = GetAnimationClipTime(0, "Damage");
		// Waits for the Damage clip on track 0 plus the pause. For example, a 1.2 s clip and a 0.5
		// s pause call DamageEnd after 1.7 s.
		yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);
		DamageEnd();
	}

	public override void RunawayStart()
	{
		base.RunawayStart();
		// Started by name, so only StopCoroutine("runawayPlay"), with the exact lowercase name,
		// can stop it.
		StartCoroutine("runawayPlay");
	}
	IEnumerator runawayPlay()
	{
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_A_ani2_end));
		hideBottomShadow();

		ChangeActionState(0, ACTION_STATE.Runaway);
		ChangeActionState(1, ACTION_STATE.Runaway);
		yield return new WaitForSeconds(2.0f);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)0);
		RunawayEnd();
	}
	protected override void RunawayEnd()
	{
		base.RunawayEnd();
	}

	public override void DieStart()
	{
		base.DieStart();
		Action_Die();

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_A_ani1_end));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_obs_appear));
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_appear));

		StartCoroutine(DiePlay());
	}
	IEnumerator DiePlay()
	{
		yield return new WaitForEndOfFrame();
		// BossDieAniFinish fires only once track 0 has finished Die_Start, and it carries the
		// capsule reward.
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.Die_Start));
		EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, (int)1, (int)InGameParameters.getBossCapsuleReward());
		if (objSubModeler != null)
			objSubModeler.gameObject.SetActive(false);

		if (camPathDie)
			camPathDie.Play();

		yield return new WaitForSeconds(0.74f);

		// 플레이어 무적, 조작 잠금 및 모션 설정.
		PlayerController.Input.LockSwipe = true;
		InGameManager.Invincible = true;

		PlayerController.JumpCtrl.JumpBossPass();

		// 보스 사망 처리 대기 시간.
		yield return new WaitForSeconds(fWaitResultMenuTimeForDie);
		// DieEnd is the only place in this class that clears the swipe lock and invincibility, so
		// if DiePlay stops early both stay set.
		DieEnd();
	}
	protected override void DieEnd()
	{
		base.DieEnd();

		PlayerController.Input.LockSwipe = false;
		InGameManager.Invincible = false;
	}

	/// <summary>
	/// The two die-bomb events index EventDieEffectList at 0 and 1, so that list needs at least two
	/// entries. The speed events set track 0's animator speed to 5 or 0.1, and that speed persists
	/// until something sets it again.
	/// </summary>
	public override void OnCallbackAnimationEvent(string _strEvent)
	{
		base.OnCallbackAnimationEvent(_strEvent);

		if (_strEvent == "eft_shoot")
		{
			StartEventEffect(EventAttackEffectList);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_attack1));
		}
		else if (_strEvent == "eft_die_bomb")
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
			StartCoroutine(EventEffectPlay(EventDieEffectList[0]));
		}
		else if (_strEvent == "eft_die_bomb2")
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
			StartCoroutine(EventEffectPlay(EventDieEffectList[1]));
		}
		else if (_strEvent == "eft_bomb")
		{
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_obs_appear));
		}
		else if (_strEvent == "ctrl_speedup")
		{
			AnimatorInfo track = GetAnimatorInfo(0);
			track.ctrlAnimator.speed = 5.0f;
		}
		else if (_strEvent == "ctrl_speeddown")
		{
			AnimatorInfo track = GetAnimatorInfo(0);
			track.ctrlAnimator.speed = 0.1f;
		}
	}
}
