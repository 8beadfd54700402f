/*
 * Drives one boss through its battle: appearing, normal and lane-change animations, a scripted
 * charge attack, taking damage, running away, winning and dying. Each phase starts from an
 * override called by the base class, plays sounds and animation states on layers 0 and 1 plus the
 * face, and often runs a coroutine that waits on timers or animation completion before calling the
 * matching End method. The boss hit box stays disabled except during the charge. The
 * special-attack type is remembered in m_eCurSpecialType, so repeated requests are ignored until
 * the attack finishes and resets it.
 */
#define COMMON_DEBUG_LOG

using UnityEngine;
using System.Collections;

//------------------------------------------------------------------------
// ボス6。
//------------------------------------------------------------------------
public class CtrlBoss6 : CtrlBossBase
{
	public const string SOUNDEFT_BOSSDRAFT = "Bossbattle_A_boss_appear";
	public const string SOUNDEFT_BOSSDRAFT2 = "Bossbattle_A_boss_appear2";
	public Transform PosChild;
	
	//! カメラ切り替え用.
    public override CameraSelector.CAMERAGROUP bossCamera { get { return CameraSelector.CAMERAGROUP.Boss2; } }

	//============================================================
	// UnityEvents.
	//============================================================
	public override void Start() 
	{
		base.Start();
		// The hit box is off from the start and is only switched on for the charge in
		// SpecialAttackPlay.
		OffCollider();
	}
	
	public override void Awake()
	{
		base.Awake();
		
		// 強制的に値を変更.
		if( m_ctrlMoveOnPath != null )
		{
			// Only applied when a path mover exists; the camera reversal is forced here whatever
			// the path's own settings are.
			m_ctrlMoveOnPath.SetReverseCamera();
		}
	}
	
	public override void OnEnable() 
	{
		base.OnEnable();
	}

	protected override void Initialize()
	{
		base.Initialize();	
		// Swipe input is reversed for this boss, paired with the reversed camera set in Awake.
		PlayerController.Input.ReverseSwipe = true;
	}
	
	//============================================================
	// オーバーライド.
	//============================================================
	public override void OnSpawnPattern_SpecialType(eSpawnPatternSpecialType _eType, int _iStep)
	{
		// A repeated request for the type already running is ignored, so an ongoing charge is not
		// restarted. Only TYPE_ATTACK_0 starts anything; other types, including TYPE_NONE, are
		// just recorded, which re-arms the next TYPE_ATTACK_0.
		if( m_eCurSpecialType == _eType )
		{
			return;
		}
		
		m_eCurSpecialType = _eType;
		
		switch( _eType )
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
		
		// Clamps a negative sub-boss number up to 0 and leaves other values unchanged.
		if( GamePlayData.SubBossNo < 0 )
		{
			GamePlayData.SubBossNo = 0;
		}
	}
	
	public override void OnEventScene_OutStage()
	{		
	}
	
	//============================================================
	// Action.
	//============================================================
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
		// Random.Range with integers excludes the upper bound, so nIndex is 0 or 1, giving an even
		// split between the two layer-1 attack variants.
		int nIndex = Random.Range(0, 2);
		
		if( nIndex == 0 )
			ChangeActionState(1, ACTION_STATE.Attack);
		else
			ChangeActionState(1, ACTION_STATE.Attack, 1.0f);
		
		ChangeFace(ACTION_STATE.Attack);
	}
	
	protected override void Action_LineChange(Vector3 _vecDir)
	{
		// The dot product is not normalised, so the first branch needs at least one unit of
		// rightward movement. Example: moving from x 0 to 1.5 gives 1.5 and takes the first
		// branch, while 0 to -1.5 gives -1.5 and takes the 1.0f variant, as does any rightward
		// move shorter than one unit.
		if( Vector3.Dot(_vecDir, objModeler.right) >= 1.0f )
		{
			ChangeActionState(0, ACTION_STATE.LineChange);
			ChangeActionState(1, ACTION_STATE.LineChange);
			ChangeFace(ACTION_STATE.LineChange);
		}
		else
		{
			ChangeActionState(0, ACTION_STATE.LineChange, 1.0f);
			ChangeActionState(1, ACTION_STATE.LineChange, 1.0f);
			ChangeFace(ACTION_STATE.LineChange, 1.0f);
		}
	}
	
	protected override void Action_AttackFail()
	{
		ChangeActionState(1, ACTION_STATE.AttackFail);
		ChangeFace(ACTION_STATE.AttackFail);
		
		// セリフ.
		GameObjectSingleton<SoundManager>.Instance.Play(
			ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_talk_fail)
		);
	}
	
	public override void OnAttacked(float _fDamage)
	{
		base.OnAttacked(_fDamage);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_damage));
	}
		
	//============================================================
	// ボス関係の処理.
	//============================================================
	// 出現.
	public override void AppearStart(bool isReverse)
	{
		// The isReverse argument is ignored; the base class always receives true.
		base.AppearStart(true);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_ani1_start));
		
		StartCoroutine(AppearPlay());
	}
	
	private IEnumerator AppearPlay()
	{
		ChangeActionState(0, ACTION_STATE.Appear);
		ChangeActionState(1, ACTION_STATE.Appear);
		ChangeFace(ACTION_STATE.Appear);
		
		// セリフ.
		GameObjectSingleton<SoundManager>.Instance.Play(
			ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_appear)
		);
		
		// AppearEnd runs only after fAppearPathEndDelay seconds, however long the appear animation
		// lasts.
		yield return new WaitForSeconds(fAppearPathEndDelay);
		AppearEnd();
		
		yield break;
	}
	
	// 勝利.
	public override void VictoryStart()
	{
		base.VictoryStart();
		
		if( m_ctrlMoveOnPath != null )
		{
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		}
		
		StartCoroutine(VictoryPlay());
	}
	
	private IEnumerator VictoryPlay()
	{
		yield return new WaitForSeconds(1.0f);
		StopAllAnimation();
		
		// 勝利ポーズ.
		Action_Victory();
		
		// 全てのコルーチンを中止.
		StopAllCoroutines();
	
		yield break;
	}
	
	// ボスの判定を一時停止.
	private void OffCollider()
	{
		objModeler.GetComponent<BoxCollider>().enabled = false;
	}
	
	private void OnCollider()
	{
		objModeler.GetComponent<BoxCollider>().enabled = true;
	}
	
	//============================================================
	// 特殊アクション.
	//============================================================
	public override void SpecialAttackStart(eSpawnPatternSpecialType _eType)
	{
		base.SpecialAttackStart(_eType);
		
		switch( _eType )
		{
		case eSpawnPatternSpecialType.TYPE_ATTACK_0:
			// The string overloads are used so that this stop can find the coroutine by name; the
			// attack always restarts from its first step.
			StopCoroutine("SpecialAttackPlay");
			StartCoroutine("SpecialAttackPlay");
			break;
		default:
			CommonDebugLog.LogError("Undefined attack type : " + _eType.ToString());
			break;
		}
	}
	
	private IEnumerator SpecialAttackPlay()
	{		
		Vector3 vecCurPos = Vector3.zero;
		Vector3 vecStartPos = Vector3.zero;
		Vector3 vecEndPos = Vector3.zero;
		
		// 中央に移動.		
		vecCurPos = objModeler.localPosition;
		// Step one returns the boss to the local origin, the centre lane, and skips the tween if
		// it is already there.
		vecEndPos = Vector3.zero;
		
		if( vecCurPos != vecEndPos )
		{
			Action_LineChange(vecEndPos - vecCurPos);
			
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while( !moveTween.Completed ) { yield return null; }
		}
		
		// プレイヤーと反対車線に移動.
		eLineType eCurPlayerLine = PlayerController.RunCtrl.CurrentLane;
		
		// When the player is in the centre lane the boss stays centred. Otherwise it takes x 1.5
		// for a Left player and -1.5 for any other lane, keeping y and z.
		if( eCurPlayerLine != eLineType.Center )
		{
			vecCurPos = objModeler.localPosition;
			vecEndPos = vecCurPos;
			
			if( eCurPlayerLine == eLineType.Left )
				vecEndPos.x = 1.5f;
			else
				vecEndPos.x = -1.5f;
			
			Action_LineChange(vecEndPos - vecCurPos);
			
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while( !moveTween.Completed ) { yield return null; }
		}		
		
		// オーラ.
		StartEventEffect(EventSpecialAttackEffectList);
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sallyattack));
		
		// 突進.
		ChangeActionState(0, ACTION_STATE.SpecialAttack_Start);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_Start);
		ChangeFace(ACTION_STATE.SpecialAttack_Start);
		
		// The charge waits for the layer-0 wind-up animation to finish.
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Start));		
				
		vecStartPos = objModeler.localPosition;
		vecEndPos = vecStartPos;
		// The charge overshoots the player distance by 10 percent. Example: fPlayerDistance 10
		// moves z from 0 to -11.
		vecEndPos.z += -(m_ctrlMoveOnPath.fPlayerDistance * 1.1f);
		
		OnCollider();
		// The hit box stays on for the despawn time of the first special effect, independent of
		// the 1 second tween, so EventSpecialAttackEffectList must hold at least one entry.
		Invoke("OffCollider", EventSpecialAttackEffectList[0].despawnTime);
		
		ChangeActionState(0, ACTION_STATE.SpecialAttack_Play);
		
		moveTween.Reset(1.0f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
		
		while( !moveTween.Completed ) { yield return null; }
		
		// カメラを最初に戻す.
		CameraSelector.ShakeClash(0.0f, 0, true);
		
		// 突進判定終了.
		ChangeActionState(0, ACTION_STATE.SpecialAttack_Idle);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_Idle);
		
		yield return StartCoroutine(OnWaitForActionComplete(0, ACTION_STATE.SpecialAttack_Idle));
		
		// プレイヤーの手前で停止した後、後ろに戻る.
		ChangeActionState(0, ACTION_STATE.SpecialAttack_End);
		ChangeActionState(1, ACTION_STATE.SpecialAttack_End);
		
		vecStartPos = objModeler.localPosition;
		vecEndPos = vecStartPos;
		
		// The retreat keeps the current lane and only returns z to 0, over a slower 2.6 second
		// ease-out.
		vecEndPos.z = 0.0f;
		
		moveTween.Reset(2.6f, new EasingObject.EasingPosition(EasingObject.QuadEasingOut));
		moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
		
		while( !moveTween.Completed ) { yield return null; }
		
		// 元の位置に戻る.
		vecCurPos = objModeler.localPosition;
		vecEndPos = Vector3.zero;
		
		if( vecCurPos != vecEndPos )
		{
			Action_LineChange(vecEndPos - vecCurPos);
			
			moveTween.Reset(0.5f, new EasingObject.EasingPosition(EasingObject.QuadEasingIn));
			moveTweenValue = moveTween.CreateTween(objModeler.localPosition, vecEndPos);
			while( !moveTween.Completed ) { yield return null; }
		}
		
		// SpecialAttackEnd resets the special type to TYPE_NONE, which lets a later TYPE_ATTACK_0
		// request run again.
		SpecialAttackEnd();
		
		yield break;
	}
	
	protected override void SpecialAttackEnd()
	{
		base.SpecialAttackEnd();
		Action_AttackFail();
		
		// Normal に戻す.
		OnSpawnPattern_SpecialType(eSpawnPatternSpecialType.TYPE_NONE, -1);
	}
	
	public override void DamageStart()
	{	
		base.DamageStart();
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sally_hit));
		
		StartCoroutine(DamagePlay());
	}
	private IEnumerator DamagePlay()
	{
		var fTime = GetAnimationClipTime(0, "Damage");
		// Waits for the layer-0 "Damage" clip plus the post-damage pause. Example: a 1.2 second
		// clip with a 0.5 pause calls DamageEnd after 1.7 seconds.
		yield return new WaitForSeconds(fTime + fPauseSpawnTimeAfterDamaged);
		DamageEnd();
		
		yield break;
	}
	
	public override void RunawayStart()
	{	
		base.RunawayStart();
		StartCoroutine(RunawayPlay());
	}
	private IEnumerator RunawayPlay()
	{
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_ani1_end));
		
		ChangeActionState(0, ACTION_STATE.Runaway);
		ChangeActionState(1, ACTION_STATE.Runaway);
		
		yield return new WaitForSeconds(2.0f);
		
		if( m_ctrlMoveOnPath != null )
		{
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		}
		
		RunawayEnd();
		yield break;
	}
	protected override void RunawayEnd()
	{
		// The player is notified of the pass before the base class finishes the runaway.
		PlayerController.BossPass();
		base.RunawayEnd();
	}
		
	public override void DieStart() 
	{	
		base.DieStart();
		Action_Die();
		
		if( m_ctrlMoveOnPath )
		{
			m_ctrlMoveOnPath.OnStopMoveOnPath();
		}

		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.boss_B_sally_end2));
		StartCoroutine (DiePlay());
	}
	private IEnumerator DiePlay()
	{
		yield return StartCoroutine (OnWaitForActionComplete (0, ACTION_STATE.Die_Start));
		// Sends the finish event once the layer-0 Die_Start animation completes, passing 1 and the
		// capsule reward truncated to an int.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.BossDieAniFinish, 1, (int)InGameParameters.getBossCapsuleReward());

		if( camPathDie )
		{
			camPathDie.Play();
		}
		yield return new WaitForSeconds(0.36f);
		
		PlayerController.Input.LockSwipe = false;	// 操作不能の解除.
		// Invincibility lasts from BossClear until DieEnd clears it after
		// fWaitResultMenuTimeForDie.
		InGameManager.Invincible = true;			// 無敵設定.
		
		PlayerController.BossClear();
		
		// 金銀銅用のカメラが再生されて直後にリザルトメニュー.
		yield return new WaitForSeconds (fWaitResultMenuTimeForDie);
		
		DieEnd ();
		yield break;
	}
		
	protected override void DieEnd() 
	{
		base.DieEnd();
		InGameManager.Invincible = false;	// 無敵設定.
	}
		
	//============================================================
	// コールバック.
	//============================================================
	public override void OnCallbackAnimationEvent(string _strEvent)
	{
		base.OnCallbackAnimationEvent(_strEvent);
		
		if( _strEvent == "eft_shoot" )
		{
			StartEventEffect(EventAttackEffectList);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_attack1));
		}
		else if( _strEvent == "eft_die_fall" )
		{
			// 撃破時攻撃.
			// 地面に落とす.
			objModeler.transform.parent.localPosition = 
				new Vector3(
					objModeler.transform.parent.localPosition.x, 
					0.0f, 
					objModeler.transform.parent.localPosition.z);
			
			// 操縦ギアが爆発.
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
			
			if( objSubModeler != null )
			{
				objSubModeler.gameObject.SetActive(false);
			}
		}
		else if( _strEvent == "eft_die_effect_1" )
		{
			// The two die-effect events index entries 0 and 1, so EventDieEffectList needs at
			// least two entries.
			StartCoroutine(EventEffectPlay(EventDieEffectList[0]));
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
		}
		else if( _strEvent == "eft_die_effect_2" )
		{
			StartCoroutine(EventEffectPlay(EventDieEffectList[1]));
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectBossBattle.Bossbattle_A_boss_bomb));
		}
	}
}
