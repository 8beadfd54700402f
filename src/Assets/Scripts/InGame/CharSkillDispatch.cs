/*
 * Drives one runner character's skill through a cycle of gauge filling, readiness, activation and
 * timed expiry, coordinated through EventManager events and the PlayerController.Skill flags
 * AllowSkillConditionCheck, IsSkillReadyComplete and IsSkill. Initialize must run first: it
 * registers the handlers and picks a condition delegate, and CleanUp removes them. Game events
 * reach OnSkillConditionCheck, whose delegate turns each one into an amount that
 * checkSkillCondition adds to the gauge. A full gauge starts a passive skill at once, or announces
 * SkillReady for an active one, which then waits for a SkillEnable state event. SkillStart runs a
 * ready-phase coroutine and then a timer coroutine that ends the skill and re-arms the gauge
 * through TurnOnSkillCheck.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharSkillDispatch : MonoBehaviour
{
	/// <summary>
	/// The members carry explicit numbers so each condition keeps a stable integer, because Unity
	/// serializes enum fields such as skillConditionType.conditionType by value.
	/// InitializeConditionEvent maps every member here to exactly one condition delegate.
	/// </summary>
	public enum SkillConditionType
	{
		None			= 0,
		Result			= 1,
		Duration		= 2,
		JumpCount		= 3,
		Distance		= 4,
		Cherry			= 5,
		Combo			= 6,
		NpcHit			= 7,
		ObstacleDestroy	= 8,
		SlideCount		= 9,
		SlidingCherry	= 10,
		NpcObstacleKill	= 11,
		BossAppear		= 12,
		TurnCorner		= 13,
		HpHealing		= 14,
		HpHealingUp		= 15,
	}

	/// <summary>
	/// Selects how SkillStart sets an active skill's duration. Time uses effectValue as seconds,
	/// and the other two leave skillEffectTime at 0. ValueForContinue also skips the RunCharSkill
	/// timer, so such a skill stays on until a SkillOff state, StopCharSkill or another reset
	/// clears IsSkill.
	/// </summary>
	public enum SkillEffectType
	{
		Time,
		ValueForOnce,
		ValueForContinue,
	}

	/// <summary>
	/// Inspector data holding the condition kind and the gauge target. conditionValue is the
	/// divisor in every SkillConditionGauge event, which sends the fill ratio, the skill type and
	/// the amount still missing.
	/// </summary>
	[SerializeField] private CharSkillDispatch.SkillConditionState skillConditionType = new CharSkillDispatch.SkillConditionState();
	/// <summary>
	/// Inspector data for the effect. effectValue is both the Time-type duration in seconds and the
	/// value passed with the skill's own event in RunPreActionBeforeCharSkill.
	/// </summary>
	[SerializeField] private CharSkillDispatch.SkillEffectState skillEffectType = new CharSkillDispatch.SkillEffectState();

	/// <summary>
	/// Keys the skill for the static allow-lists, for the gauge and progress events, and for the
	/// typed EventManager event fired when the ready phase ends.
	/// </summary>
	[SerializeField] private SkillEventManager.SkillEventType m_skillEventType;
	/// <summary>
	/// Initialize overwrites this from the runner's skill type, so the inspector value only matters
	/// before Initialize runs.
	/// </summary>
	[SerializeField] private bool m_isPassive;
	/// <summary>
	/// Seconds the ready phase waits, with RunIdle switched off, before the skill's own event
	/// fires.
	/// </summary>
	[SerializeField] private float m_skillReadyTime;
	[SerializeField] private float conditionValue;

	[SerializeField] private eSoundEffectCharacter m_soundSkillReadyEffect	= eSoundEffectCharacter.NONE;
	[SerializeField] private List<string> m_listSkillReadyEffectName		= new List<string>();
	[SerializeField] private bool m_isSkillReadyMotion						= true;
	[SerializeField] private bool m_isSkillReadyEffectGiantSync				= true;
	[SerializeField] private string m_runWalkEffectName;
	[SerializeField] private eFXNodeKey m_readyEffctKey						= eFXNodeKey.D_Front;
	/// <summary>
	/// Seconds ShowSkillReadyEffect waits before it spawns the ready effects.
	/// </summary>
	[SerializeField] private float m_skillReadyEffectDelay					= 0.42f;

	/// <summary>
	/// Gauge progress toward skillConditionType.conditionValue. checkSkillCondition clamps it to
	/// that target, and every end or reset path returns it to 0.
	/// </summary>
	private float conditionCurrentValue = 0f;
	/// <summary>
	/// Seconds of the current activation already used, scaled by Time.timeScale. RunCharSkill ends
	/// the skill once this reaches skillEffectTime, and onSkillTimeChange can wind it back.
	/// </summary>
	private float skillCurrentEffectTime =0f;
	private float frameRealTime = 0f;
	/// <summary>
	/// Duration target read by RunCharSkill. SkillStart sets it for active skills, and
	/// SetSkillMaxTime can only raise it. Otherwise it keeps its last value.
	/// </summary>
	private float skillEffectTime = 0f;
	/// <summary>
	/// Set when RunCharSkill completes and cleared only in Initialize. While it is set, ResultEvent
	/// refuses every check, so a Result condition completes through the gauge check at most once
	/// per Initialize.
	/// </summary>
	private bool onePlayFlag = false;
	/// <summary>
	/// Checked only for passive skills, in SkillConditionCompleted. Its value comes from
	/// SkillPassiveEnable events.
	/// </summary>
	private bool isPassiveEnable = true;

	private SkillConditionEventDelegate conditionEvent;
	/// <summary>
	/// While true, TurnOnSkillCheck sends no SkillConditionCheck request for an idle active skill
	/// or for a Result condition. The boss handlers set it or clear it, depending on
	/// checkSkillContinueForBoss.
	/// </summary>
	[HideInInspector] public bool stopCheckCondition = false;
	/// <summary>
	/// Records that OnSkillUseStateCheck itself disabled the skill button on a big jump, so landing
	/// re-enables the button only in that case.
	/// </summary>
	private bool isSkillUiDisable = false;
	private int m_charType;

	/// <summary>
	/// Returns the runner item id stored by Initialize, widened to float.
	/// </summary>
	public float CharType { get { return m_charType; } }
	public float EffectValue { get { return skillEffectType.effectValue; } set { skillEffectType.effectValue = value; } }
	public SkillConditionState ConditionState { get { return skillConditionType; } }
	public float ConditionValue { get { return skillConditionType.conditionValue; } set { skillConditionType.conditionValue = value; } }
	public SkillEventManager.SkillEventType CharSkillType { get { return m_skillEventType; } }
	/// <summary>
	/// True only for a non-passive skill while PlayerController.Skill.IsSkill is set. Passive
	/// skills always report false.
	/// </summary>
	public bool isSkillRunning { get { return !m_isPassive && PlayerController.Skill.IsSkill; } }

	/// <summary>
	/// Must run before any other call. It registers the event handlers first, then stores the
	/// runner id, derives the passive flag from the runner's skill type and clears onePlayFlag. The
	/// closing gauge event sends the fill ratio and the remainder: on a fresh component with
	/// conditionValue 30, that is 0 and 30.
	/// </summary>
	public void Initialize()
	{
		InitializeGameStateEvent();
		InitializeConditionEvent();
		InitializeInGameEvent();
		InitializePlayerEvent();
		InitializeSkillEvent();
		PlayerController.Skill.AllowSkillConditionCheck = true;

		m_charType = InGameParameters.Runner.itemId;
		m_isPassive = (InGameParameters.Runner.skill.skillType == LRCharacterSkillType.PASSIVE);
		PlayerController.SetCharType(m_charType);
		onePlayFlag = false;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillConditionGauge, conditionCurrentValue/skillConditionType.conditionValue, (int)m_skillEventType, skillConditionType.conditionValue - conditionCurrentValue );
	}

	/// <summary>
	/// Removes every registration Initialize made and stops all coroutines on this component,
	/// including the ready and timer coroutines started by name. The PlayerController.Skill flags
	/// are left as they are.
	/// </summary>
	public void CleanUp()
	{
		UnInitializeGameStateEvent();
		UnInitializeConditionEvent();
		UnInitializeInGameEvent();
		UnInitializePlayerEvent();
		UnInitializeSkillEvent();
		StopAllCoroutines();
	}

	/// <summary>
	/// Only raises the duration target. With skillEffectTime at 5, a maxTime of 3 leaves 5 and a
	/// maxTime of 8 sets 8. RunCharSkill rereads the target each frame, so raising it mid-skill
	/// lengthens the running skill, but SkillStart overwrites it for active skills.
	/// </summary>
	public void SetSkillMaxTime( float maxTime )
	{
		if( this.skillEffectTime > maxTime ) {
			return;
		}
		this.skillEffectTime = maxTime;
	}

	/// <summary>
	/// Re-arms gauge filling from zero and then requests a check. For a Result condition, that
	/// check can complete the skill immediately unless onePlayFlag is set.
	/// </summary>
	public void ReturnToConditionWaiting() 
	{
		PlayerController.Skill.AllowSkillConditionCheck = true;
		this.conditionCurrentValue = 0f;
		this.skillCurrentEffectTime = 0f;
		EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionCheck );
	}

	/// <summary>
	/// A Result condition completes on any accepted check, whatever addValue is. Other kinds add
	/// addValue and complete once the sum reaches the target. With conditionValue 10 and 8 stored,
	/// adding 1 leaves 9, while adding 2 or 3 clamps to 10 and completes. The gauge event goes out
	/// after completion, so for a passive skill SkillStart has already run when listeners see the
	/// full gauge.
	/// </summary>
	private void checkSkillCondition( float addValue )
	{
		if( skillConditionType.conditionType == SkillConditionType.Result )
		{
			this.SkillConditionCompleted();
		}
		else
		{
			if( skillConditionType.conditionValue > conditionCurrentValue + addValue )
			{
				conditionCurrentValue += addValue;
			}
			else 
			{
				conditionCurrentValue = skillConditionType.conditionValue;
				this.SkillConditionCompleted();
			}
		}

		EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionGauge, conditionCurrentValue/skillConditionType.conditionValue, (int)m_skillEventType, skillConditionType.conditionValue - conditionCurrentValue );
	}

	/// <summary>
	/// Fills the gauge and reports a ratio of 1 with 0 remaining.
	/// </summary>
	public void SkillReadyForce() 
	{
		conditionCurrentValue = skillConditionType.conditionValue;
		EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionGauge, conditionCurrentValue/skillConditionType.conditionValue, (int)m_skillEventType, skillConditionType.conditionValue - conditionCurrentValue );
		// During tilt the gauge stays full but readiness is not set. checkSkillCondition then
		// completes on the next accepted check that adds a non-negative amount, because the stored
		// value already equals the target.
		if( !PlayerController.Tilt.Tilting ) {
			this.SkillConditionCompleted();
		}
	}

	/// <summary>
	/// Marks readiness on PlayerController.Skill. From then on, OnSkillConditionCheck ignores gauge
	/// events.
	/// </summary>
	public void SkillConditionCompleted()
	{
		PlayerController.Skill.IsSkillReadyComplete = true;
		// A passive skill starts at once, unless a SkillPassiveEnable event has disabled it; in
		// that case it stays ready without starting. An active skill only announces SkillReady,
		// and it starts when a CharSkillState SkillEnable event reaches OnEventSkillEnable.
		if( m_isPassive )
		{
			if( this.isPassiveEnable )
			{
				SkillStart();
			}
		}
		else
		{
			EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillReady, (float)InGameParameters.Runner.itemId );
		}
	}

	public void SkillStart()
	{
		// IsSkill is set and readiness cleared before anything else, so OnSkillConditionCheck
		// ignores events from this point on.
		PlayerController.Skill.IsSkill = true;
		PlayerController.Skill.IsSkillReadyComplete = false;
		if( InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE )
		{
			// For Time effects the duration becomes effectValue plus three tier bonuses, for
			// example 5 + 1 + 0.5 + 0 = 6.5 seconds. Other effect types get 0 and no bonus, so
			// RunCharSkill ends them without waiting a frame. Non-active skills keep whatever
			// skillEffectTime already held.
			PlayerController.Skill.StopInvincible(true);
			if( skillEffectType.skillEffectType == SkillEffectType.Time ) {
				this.skillEffectTime = skillEffectType.effectValue;
			}
			else {
				this.skillEffectTime = 0f;
			}

			//  설정된 시간이 있으면 티어 스킬 더한다.
			if( this.skillEffectTime > 0f ) {
				this.skillEffectTime += TierSkillManager.GetTierSkillValue( LRTierSkillCategory.ITEM_TIME, 0f );
				this.skillEffectTime += TierSkillManager.GetTierSkillValue( LRTierSkillCategory.SKILL_TIME, 0f );
				this.skillEffectTime += TierSkillManager.GetTierSkillValue( LRTierSkillCategory.ITEM_SKILL_TIME, 0f );
			}
		}

		// The coroutine is started by name so that StopCharSkill can stop it with
		// StopCoroutine(string), which only reaches coroutines started that way.
		StartCoroutine( "RunPreActionBeforeCharSkill" );
	}

	/// <summary>
	/// Ready phase: grants invincibility, plays the effects, motion and sound, and holds RunIdle
	/// off for m_skillReadyTime seconds. It then fires the skill's own typed event with effectValue
	/// and hands over to the RunCharSkill timer. StopCharSkill(true) can cut it off during the
	/// wait, before the skill event fires.
	/// </summary>
	private IEnumerator RunPreActionBeforeCharSkill()
	{
		// Active skills and the passive CharPilotCony are invincible during the ready phase. Only
		// non-passive skills clear invincibility again below, so the passive CharPilotCony leaves
		// it set.
		if( !m_isPassive || this.m_skillEventType == SkillEventManager.SkillEventType.CharPilotCony ) {
			InGameManager.Invincible = true;
		}

		if( m_listSkillReadyEffectName.Count > 0 )
		{
			StartCoroutine( "ShowSkillReadyEffect" );
		}
		// The ready motion also locks up and down swipes until the wait ends.
		if( !m_isPassive && m_isSkillReadyMotion )
		{
			EventManager.InvokeEvent( EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.SkillReady, (float)InGameParameters.Runner.itemId );
			InGameManager.Invincible = true;
			PlayerController.Input.LockUpDownSwipe = true;
		}
		if( this.m_soundSkillReadyEffect != eSoundEffectCharacter.NONE ) {
			SoundManager.Instance.Play( ContainerDataSoundString.GetSoundString( this.m_soundSkillReadyEffect ) );
		}

		PlayerController.RunCtrl.RunIdle = false;
		yield return new WaitForSeconds( this.m_skillReadyTime );
		PlayerController.RunCtrl.RunIdle = true;
		// SkillOn is announced only for the same skills that received invincibility above.
		if( !m_isPassive || m_skillEventType == SkillEventManager.SkillEventType.CharPilotCony ) {
			EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOn, (float)InGameParameters.Runner.itemId );
		}
		if( !m_isPassive ) {
			InGameManager.Invincible = false;
			PlayerController.Input.LockUpDownSwipe = false;
		}
		// Fires the event keyed by m_skillEventType on the generic EventManager, passing
		// effectValue as its value.
		EventManager<SkillEventManager.SkillEventType>.InvokeEvent( m_skillEventType, skillEffectType.effectValue );

		TierSkillManager.StartTierSkill();

		// ValueForContinue skills get no timer, so IsSkill stays set until another path clears it.
		if( skillEffectType.skillEffectType != SkillEffectType.ValueForContinue )
		{
			StartCoroutine( "RunCharSkill" );
		}

		EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
		yield break;
	}

	/// <summary>
	/// Spawns each listed ready effect at m_readyEffctKey after the delay, passing 2f to PlayFX.
	/// While the giant skill runs, an effect not synced to giant size is drawn at half scale (0.5
	/// on each axis); otherwise it uses unit scale. A null transform from PlayFX is skipped.
	/// </summary>
	private IEnumerator ShowSkillReadyEffect()
	{
		yield return new WaitForSeconds( this.m_skillReadyEffectDelay );
		for( int i=0; i<m_listSkillReadyEffectName.Count; ++i )
		{
			Transform readyEffect = PlayerController.Effect.PlayFX( m_listSkillReadyEffectName[i], m_readyEffctKey, 2f );
			if( readyEffect )
			{
				if( PlayerController.Skill.FindSkill( SkillType.GiantSkill ).IsSkillRunning && !m_isSkillReadyEffectGiantSync )
				{
					readyEffect.localScale = Vector3.one / 2f;
				}
				else
				{
					readyEffect.localScale = Vector3.one;
				}
			}
		}
		yield break;
	}

	/// <summary>
	/// Counts the active skill's time in real seconds between end-of-frame yields, scaled by
	/// Time.timeScale. A timeScale of 0 halts progress, and 0.02 real seconds at timeScale 0.5 adds
	/// 0.01. The loop bound is reread each frame, so SetSkillMaxTime and onSkillTimeChange act on a
	/// running skill. If the target is already reached, for example a 0-second duration, the loop
	/// body never runs.
	/// </summary>
	private IEnumerator RunCharSkill()
	{
		float baseTime = Time.realtimeSinceStartup;
		while( skillCurrentEffectTime < this.skillEffectTime )
		{
			yield return new WaitForEndOfFrame();

			frameRealTime = Time.realtimeSinceStartup - baseTime;
			skillCurrentEffectTime += frameRealTime * Time.timeScale;
			// baseTime moves to the current time after each step, so each frame's real duration is
			// counted exactly once.
			baseTime = Time.realtimeSinceStartup;

			EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillProgressGauge, skillCurrentEffectTime / skillEffectTime, (int)m_skillEventType );
		}

		// The counters are reset before any events go out, so listeners see an idle skill with an
		// empty gauge. onePlayFlag now blocks further Result completions.
		conditionCurrentValue = 0f;
		skillCurrentEffectTime = 0f;
		PlayerController.Skill.IsSkill = false;
		onePlayFlag = true;
		// A passive skill with no duration is not re-armed here.
		if( !m_isPassive || skillEffectTime > 0f )
		{
			TurnOnSkillCheck();
		}
		EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
		EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
		if( InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE ) {
			SoundManager.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundEffectCharacter.skill_common_end ) );
		}

		// This progress event goes out after the reset, so its ratio is 0 whenever the duration is
		// positive.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillProgressGauge, skillCurrentEffectTime / skillEffectTime, (int)m_skillEventType);

		yield break;
	}

	/// <summary>
	/// Forces an idle, not-ready state with an empty gauge whether or not a skill was running, then
	/// re-arms checking. The SkillOff state it sends is a CharSkillState event that this component
	/// also handles in OnEventSkillEnable, which stops RunCharSkill and calls TurnOnSkillCheck
	/// outside game over.
	/// </summary>
	public void ResetSkillCondition()
	{
		PlayerController.Skill.AllowSkillConditionCheck = true;
		PlayerController.Skill.IsSkillReadyComplete = false;
		PlayerController.Skill.IsSkill = false;
		this.conditionCurrentValue = 0f;
		this.skillCurrentEffectTime = 0f;

		//  리셋 처리만 한다.
		PlayerController.Skill.IsSkill = false;
		EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
		EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
		if( InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE ) {
			SoundManager.Instance.Play( ContainerDataSoundString.GetSoundString( eSoundEffectCharacter.skill_common_end ) );
		}

		TurnOnSkillCheck();
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillProgressGauge, skillCurrentEffectTime / skillEffectTime, (int)m_skillEventType);
	}

	/// <summary>
	/// Re-enables gauge checking after a skill ends, or after a pause, tilt or boss phase lifts.
	/// While tilting, a skill outside the tilt allow-list returns with nothing changed, and an
	/// allowed one still leaves AllowSkillConditionCheck false until the tilt ends.
	/// </summary>
	public void TurnOnSkillCheck()
	{
		if( PlayerController.Tilt.Tilting && !checkSkillContinueForTilt(m_skillEventType) ) {
			return;
		}

		PlayerController.Skill.AllowSkillConditionCheck = !PlayerController.Tilt.Tilting;
		// Swipes stay locked while the start-dash skill runs.
		if( !PlayerController.Tilt.Tilting && !PlayerController.FindSkill(SkillType.StartDashSkill).IsSkillRunning ) 
		{
			PlayerController.Input.LockUpDownSwipe = false;
		}
		
		// An idle active skill requests a gauge check and refreshes the gauge. A skill that is
		// already ready but not running repeats its SkillReady announcement instead.
		if( !m_isPassive && !PlayerController.Skill.IsSkill && !PlayerController.Skill.IsSkillReadyComplete && !stopCheckCondition ) {
			EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionCheck );
			EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionGauge, conditionCurrentValue/skillConditionType.conditionValue, (int)m_skillEventType, skillConditionType.conditionValue - conditionCurrentValue );
		}
		else if( !PlayerController.Skill.IsSkill && PlayerController.Skill.IsSkillReadyComplete ) {
			EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillReady, (float)InGameParameters.Runner.itemId );
		}
		else {}
		// Result conditions also get a check request here for passive skills, since the branch
		// above covers only active ones.
		if( skillConditionType.conditionType == SkillConditionType.Result && !stopCheckCondition )
		{
			EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionCheck );
		}

		EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionGauge, conditionCurrentValue/skillConditionType.conditionValue, (int)m_skillEventType, skillConditionType.conditionValue - conditionCurrentValue );
	}

	/// <summary>
	/// Always clears readiness and blocks gauge checks, while keeping gauge progress. With
	/// isSkillStop false, as on pause or for tilt-continuing skills, the running coroutines and
	/// IsSkill are left alone. With true, the ready phase and its effects stop, and a running skill
	/// ends with its counters reset and SkillOff sent.
	/// </summary>
	public void StopCharSkill( bool isSkillStop=true )
	{
		PlayerController.Skill.IsSkillReadyComplete = false;
		PlayerController.Skill.AllowSkillConditionCheck = false;
		if( isSkillStop )
		{
			StopCoroutine( "ShowSkillReadyEffect" );
			StopCoroutine( "RunPreActionBeforeCharSkill" );
		}
		if( PlayerController.Skill.IsSkill && isSkillStop )
		{
			PlayerController.Skill.IsSkill = false;
			StopCoroutine( "RunCharSkill" );
			this.conditionCurrentValue = 0f;
			this.skillCurrentEffectTime = 0f;
			EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
			EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
		}
	}

	#region STATIC
	/// <summary>
	/// Returns false for the four listed skill types while their skill runs. Every other type, and
	/// these four when idle, returns true.
	/// </summary>
	public static bool CheckRunIdleAnim( SkillEventManager.SkillEventType type, bool isSkill ) 
	{
		switch( type )
		{
			case SkillEventManager.SkillEventType.CharRainCoatCony:
			case SkillEventManager.SkillEventType.CharRollerCony:
			case SkillEventManager.SkillEventType.CharRedCatJessica:
			case SkillEventManager.SkillEventType.CharBallerinaLeonard:
			{
				return !isSkill;
			}
		}
		return true;
	}

	/// <summary>
	/// Allow-list of skills that keep running through a tilt. TurnOnSkillCheck, GameResume and the
	/// tilt-cancel and skill-off handlers leave listed types running or checkable and fully stop
	/// the others.
	/// </summary>
	public static bool checkSkillContinueForTilt( SkillEventManager.SkillEventType type )
	{
		switch( type )
		{
			case SkillEventManager.SkillEventType.CharActressChoco:
			case SkillEventManager.SkillEventType.CharHulaBrown:
			case SkillEventManager.SkillEventType.CharBandanaBrown:
			case SkillEventManager.SkillEventType.CharPharaohBrown:
			case SkillEventManager.SkillEventType.CharLittleLeonard:
			case SkillEventManager.SkillEventType.CharKidLeonard:
			case SkillEventManager.SkillEventType.CharSleepingLeonard:
			case SkillEventManager.SkillEventType.CharRibbonCony:
			case SkillEventManager.SkillEventType.CharHeartCony:
			case SkillEventManager.SkillEventType.CharPinkOnepieceCony:
			case SkillEventManager.SkillEventType.CharRedCapeCony:
			case SkillEventManager.SkillEventType.InGameMagnet:
			case SkillEventManager.SkillEventType.InGameShield:
			case SkillEventManager.SkillEventType.InGameDoubleCherry:
			case SkillEventManager.SkillEventType.CharArabianJessica:
			case SkillEventManager.SkillEventType.CharCleoJessica:
			case SkillEventManager.SkillEventType.TierShieldMagnet:
			case SkillEventManager.SkillEventType.BeginnerShieldSkill:
			case SkillEventManager.SkillEventType.ShopItemPlus:
			case SkillEventManager.SkillEventType.ShopAttackUp:
			case SkillEventManager.SkillEventType.ShopUnlimitedShield:
			case SkillEventManager.SkillEventType.CharRedBootsJessica:
			{
				return true;
			}
			default:
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Returns true if the start-dash or fever skill is running according to FindSkill, or if
	/// InGameParameters.FindAndCheckSkill reports any of the five listed skill types. Otherwise it
	/// returns false.
	/// </summary>
	public static bool checkSkillPassObstacle()
	{
		// Active 스킬인 경우 무적 스킬이 발동되고 있으면 Check하지 않는다.
		if( PlayerController.FindSkill(SkillType.StartDashSkill).IsSkillRunning ||
			PlayerController.FindSkill(SkillType.FeverModeSkill).IsSkillRunning ||
			InGameParameters.FindAndCheckSkill( SkillType.GiantSkill ) ||
			InGameParameters.FindAndCheckSkill( SkillType.FeverModeSkill ) ||
			InGameParameters.FindAndCheckSkill( SkillType.StartDashSkill ) ||
			InGameParameters.FindAndCheckSkill( SkillType.ObstaclePass ) ||
			InGameParameters.FindAndCheckSkill( SkillType.GuardBarrier ) ) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Allow-list used by the GameBoss and ChangePlayMode handlers to choose between keeping the
	/// skill checkable and ending it.
	/// </summary>
	public static bool checkSkillContinueForBoss( SkillEventManager.SkillEventType type )
	{
		switch( type )
		{
			case SkillEventManager.SkillEventType.TierShieldMagnet:
			case SkillEventManager.SkillEventType.BeginnerShieldSkill:
			case SkillEventManager.SkillEventType.ShopItemPlus:
			case SkillEventManager.SkillEventType.ShopAttackUp:
			case SkillEventManager.SkillEventType.ShopUnlimitedShield:
			case SkillEventManager.SkillEventType.CharElfJessica:
			case SkillEventManager.SkillEventType.CharCleoJessica:
			case SkillEventManager.SkillEventType.CharSleepingLeonard:
			{
				return true;
			}
			default:
			{
				return false;
			}
		}
	}
	#endregion

	#region EVENT
	private void OnEventGameState( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		switch( type )
		{
			case EventManager.EVENTTYPE.ChangePlayMode:
			{
				// With pars[0] Main and pars[1] Boss, a boss-allowed skill stays checkable:
				// stopCheckCondition is cleared on the dispatcher reached through
				// PlayerController.Skill.Dispatch, and a Result condition gets a check request.
				// Any other skill gets SkillOff if it is running, an enabled button and a re-arm.
				if( pars[0].ival == (int)PlayMode.Mode.Main && 
					pars[1].ival == (int)PlayMode.Mode.Boss )
				{
					if( checkSkillContinueForBoss( this.m_skillEventType ) )
					{
						PlayerController.Skill.Dispatch.stopCheckCondition = false;
						if( PlayerController.Skill.Dispatch.ConditionState.conditionType == SkillConditionType.Result && !PlayerController.Skill.Dispatch.stopCheckCondition )
						{
							EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionCheck );
						}
					}
					else
					{
						// 보스 island phase에서 active skill이 시작된 것은 종료시킨다.
						if( PlayerController.Skill.IsSkill )
						{
							EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
						}

						EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, true );
						TurnOnSkillCheck();
						EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
					}
				}
				else if( pars[0].ival == (int)PlayMode.Mode.Boss )
				{
					// Any change whose first parameter is Boss halts gauge checks and fully stops
					// the skill.
					this.stopCheckCondition = true;
					StopCharSkill(true);
				}
			}
			break;

			case EventManager.EVENTTYPE.GameResume:
			{
				// Resume re-arms only outside boss play mode, and not while tilting with a skill
				// outside the tilt allow-list.
				if( (PlayerController.Tilt.Tilting && !checkSkillContinueForTilt(this.m_skillEventType)) || InGameManager.BossPlayMode ) {
					return;
				}
				TurnOnSkillCheck();
			}
			break;
			
			case EventManager.EVENTTYPE.GamePause:
			{
				// Pause keeps the timer coroutine and IsSkill; only readiness and checking are
				// cleared.
				StopCharSkill(false);
			}
			break;
		}
	}

	/// <summary>
	/// Single entry point for every condition-related event. It returns early unless checking is
	/// allowed, the skill is not ready and no skill is running. Otherwise it lets the delegate
	/// chosen in InitializeConditionEvent decide whether this event counts and by how much.
	/// </summary>
	private void OnSkillConditionCheck( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		if( !PlayerController.Skill.AllowSkillConditionCheck ) {
			return;
		}
		if( PlayerController.Skill.IsSkillReadyComplete ) {
			return;
		}
		if( PlayerController.Skill.IsSkill ) {
			return;
		}

		float value;
		// conditionEvent is assigned in Initialize, where every SkillConditionType member maps to
		// a delegate.
		bool result = conditionEvent( out value, type, pars );
		if( result )
		{
			checkSkillCondition(value);
		}
	}

	private void OnEventSkillEnable( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		if( type == EventManager.EVENTTYPE.CharSkillState ) 
		{
			// pars[0] carries the state. States not tested below have no effect here.
			CharSkillState state = (CharSkillState)pars[0].ival;
			if( CharSkillState.SkillEnable == state )
			{
				SkillStart();
			}
			else if( default(CharSkillState) == state )
			{
				// The enum's default value resets the counters and fully stops the skill.
				conditionCurrentValue = 0f;
				skillCurrentEffectTime = 0f;
				PlayerController.Skill.IsSkill = false;
				StopCharSkill(true);
				EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
			}
			else if( CharSkillState.ConditionStart == state )
			{
				conditionCurrentValue = 0f;
				skillCurrentEffectTime = 0f;
				TurnOnSkillCheck();
			}
			else if( CharSkillState.SkillOff == state && InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver )
			{
				// SkillOff ends a running timer and re-arms checking, but it is ignored while the
				// play state is GameOver.
				conditionCurrentValue = 0f;
				skillCurrentEffectTime = 0f;
				PlayerController.Skill.IsSkill = false;
				StopCoroutine( "RunCharSkill" );
				TurnOnSkillCheck();
				EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
			}
		}
		else if( type == EventManager.EVENTTYPE.SkillDisable ) 
		{
			SkillType skillType = (SkillType)pars[0].ival;
			// When the start-dash skill ends for an active runner outside game over, the gauge is
			// filled and SkillReady is announced. Unlike SkillReadyForce, this path does not set
			// IsSkillReadyComplete.
			if( skillType == SkillType.StartDashSkill && InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE )
			{
				if( !InGameManager.IsGameOver )
				{
					this.conditionCurrentValue = skillConditionType.conditionValue;
					EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionGauge, 1f, (int)m_skillEventType, 0f );
					EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillReady, (float)InGameParameters.Runner.itemId );
				}
			}
		}
	}

	private void OnEventPassiveSkillEnable( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// 튜토리얼 씬에서 #3-3번 테스트용,
		if( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL && PlayerController.Skill.Dispatch.CharSkillType != SkillEventManager.SkillEventType.CharRibbonCony ) {
			return;
		}
		this.isPassiveEnable = pars[0].bval;
		ResetSkillCondition();
	}

	/// <summary>
	/// Rewinds the used skill time by pars[0], clamped at 0. With 4 of 6 seconds used, 1.5 leaves
	/// 2.5 used and 3.5 remaining, while 10 resets the used time to 0. A negative amount brings the
	/// end closer. The amount is forwarded with the skill type in CharSkillTimeChange.
	/// </summary>
	private void onSkillTimeChange( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		if( type == EventManager.EVENTTYPE.SkillTimeChange ) 
		{
			float chageTime = pars[0].fval;
			skillCurrentEffectTime -= chageTime;
			if( skillCurrentEffectTime < 0f )
			{
				skillCurrentEffectTime = 0f;
			}
			EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillTimeChange, (int)m_skillEventType, chageTime );
		}
	}

	private void OnEventBossStage( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		switch( type )
		{
			case EventManager.EVENTTYPE.GameBoss:
			{
				// A boss-allowed skill stays checkable. Any other skill loses its button and is
				// fully stopped, with SkillOff sent first if it was running.
				if( checkSkillContinueForBoss( m_skillEventType ) ) 
				{
					PlayerController.Skill.Dispatch.stopCheckCondition = false;
					if( PlayerController.Skill.Dispatch.ConditionState.conditionType == SkillConditionType.Result && !PlayerController.Skill.Dispatch.stopCheckCondition )
					{
						EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillConditionCheck );
					}
				}
				else
				{
					EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, false );
					if( PlayerController.Skill.IsSkill )
					{
						EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
					}
					StopCharSkill( true );
				}
			}
			break;

			case EventManager.EVENTTYPE.GameBossClearUITriggerFinished:
				break;

			case EventManager.EVENTTYPE.BossShowInfo:
			{
				// BossAppear skills start here rather than through the gauge, since
				// BossAppearEvent never accepts an event; pars[0] false skips the start.
				// CharElfJessica starts through a SkillEnable state event, which
				// OnEventSkillEnable turns into SkillStart, and all others call SkillStart
				// directly.
				bool showEffect = pars[0].bval;
				if( skillConditionType.conditionType == SkillConditionType.BossAppear && showEffect )
				{
					SkillEventManager.SkillEventType skillType = CharSkillType;
					if( skillType == SkillEventManager.SkillEventType.CharElfJessica )
					{
						EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillEnable, 0f );
					}
					else
					{
						SkillStart();
					}
				}
				else
				{
				}
			}
			break;
		}
	}

	private void OnEventTiltState( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		switch( type )
		{
			// Cancel during tilt keeps a tilt-allowed skill running and clears only readiness and
			// checking; other skills are fully stopped. Either way the button is disabled.
			case EventManager.EVENTTYPE.CancelCharSkill:
			{
				if( checkSkillContinueForTilt( this.m_skillEventType ) ) { 
					StopCharSkill(false);
				} 
				else {
					StopCharSkill(true);
				}
				EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, false );
			}
			break;

			case EventManager.EVENTTYPE.PlayerTilt:
			{
					// pars[1] carries the tilt event type; only ExitRequest re-enables the button
					// and re-arms.
					TiltRoadTrigger.EventType et_type = (TiltRoadTrigger.EventType)pars[1].ival;
					if( et_type == TiltRoadTrigger.EventType.ExitRequest ) {
						EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, true );
						TurnOnSkillCheck();
					}
			}
			break;
		}
	}

	private void OnGameConditionChange( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// pars[1] and pars[2] carry the condition type and value. Only Skill conditions are
		// handled: On re-arms, and Off stops the skill in the same way as the tilt cancel.
		InGameConditionType conditionType = (InGameConditionType)pars[1].ival;
		InGameConditionValue conditionValue = (InGameConditionValue)pars[2].ival;

		// 일시 정지 관련 조건인 경우,
		if( conditionType == InGameConditionType.Skill )
		{
			if( conditionValue == InGameConditionValue.On )
			{
				EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, true );
				TurnOnSkillCheck();
			}
			else if( conditionValue == InGameConditionValue.Off )
			{
				if( checkSkillContinueForTilt( this.m_skillEventType ) ) { 
					StopCharSkill(false);
				} 
				else {
					StopCharSkill(true);
				}
				EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, false );
			}
		}
	}

	/// <summary>
	/// Shared by GameOver and GameReadyToRelay. It fully stops the skill, sends SkillOff even when
	/// no skill was running, and disables the button.
	/// </summary>
	private void OnEventDie( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		StopCharSkill(true);
		EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
		EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, false );
	}

	/// <summary>
	/// Registered for PlayerJump and PlayerLanding but acts only on PlayerJump, so landing is
	/// recognised through a PlayerJump event whose jumpState is Landing. For big jumps by the
	/// listed skills, the button is disabled on the way up and re-enabled on landing if this
	/// handler disabled it, both only outside tilt. CharVacanceJessica and CharFrozenCorpseJessica
	/// also end a running skill on landing.
	/// </summary>
	private void OnSkillUseStateCheck( EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		switch( type ) 
		{
			case EventManager.EVENTTYPE.PlayerJump:
			{
				PlayerJumpController.JUMPTYPE jumpType = (PlayerJumpController.JUMPTYPE)pars[0].ival;
				PlayerJumpController.JUMPSTATE jumpState = (PlayerJumpController.JUMPSTATE)pars[1].ival;

				if( jumpType == PlayerJumpController.JUMPTYPE.Big ) 
				{
					switch( m_skillEventType )
					{
						case SkillEventManager.SkillEventType.CharWitchJessica:
						case SkillEventManager.SkillEventType.CharSheriffJessica:
						case SkillEventManager.SkillEventType.CharVacanceJessica:
						case SkillEventManager.SkillEventType.CharRollerCony:
						case SkillEventManager.SkillEventType.CharWonderBrown:		// 원더 브라운
						case SkillEventManager.SkillEventType.CharFrozenCorpseJessica:
						case SkillEventManager.SkillEventType.CharBallerinaLeonard:	// 발레리나 레너드
						{
							if( jumpState == PlayerJumpController.JUMPSTATE.Up && !PlayerController.Tilt.Tilting ) 
							{
								isSkillUiDisable = true;
								EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, false );
							}
							else if( jumpState == PlayerJumpController.JUMPSTATE.Landing && isSkillUiDisable && !PlayerController.Tilt.Tilting )
							{
								isSkillUiDisable = false;
								EventManager.InvokeEvent( EventManager.EVENTTYPE.SkillButtonEnable, true );
								if( m_skillEventType == SkillEventManager.SkillEventType.CharVacanceJessica || m_skillEventType == SkillEventManager.SkillEventType.CharFrozenCorpseJessica )
								{
									if( PlayerController.Skill.IsSkill )
									{
										this.conditionCurrentValue = 0f;
										this.skillCurrentEffectTime = 0f;
										PlayerController.Skill.IsSkill = false;
										EventManager.InvokeEvent( EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (float)InGameParameters.Runner.itemId );
										TurnOnSkillCheck();
										EventManager.InvokeEvent( EventManager.EVENTTYPE.DpRateChange, true );
									}
								}
							}
						}
						break;
					}
				}
			}
			break;
		}
	}

	/* 캐릭터 달릴 때 이펙트
	 */
	private void OnRunWalkEvent( EventManager.EVENTTYPE type, params EventParam[] pars ) 
	{
		switch( type ) 
		{
			case EventManager.EVENTTYPE.RunWalkStep:
			{
				// Spawns the run effect only while a skill runs and a name is set. It is parented
				// to the D_Bottom node with its local transform reset, and returned to the FX pool
				// after 0.7 seconds.
				if( this.m_runWalkEffectName.Length > 0 && PlayerController.Skill.IsSkill ) {
					Transform mc_runeffect = ObjectPoolManager.SpawnObject( SpawnPoolType.FXPool, m_runWalkEffectName, Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode( eFXNodeKey.D_Bottom ) );
					if( mc_runeffect ) {
						mc_runeffect.localPosition = Vector3.zero;
						mc_runeffect.localScale = Vector3.one;
						mc_runeffect.localRotation = Quaternion.Euler( Vector3.zero );
						ObjectPoolManager.Despawn( SpawnPoolType.FXPool, mc_runeffect, 0.7f );
					}
				}
			}
			break;
		}
	}
	#endregion

	#region INITIALIZE
	/// <summary>
	/// Each Initialize method here has an UnInitialize counterpart that removes the same listener
	/// pairs, and CleanUp relies on them, so the two must change together.
	/// </summary>
	private void InitializeGameStateEvent()
	{
		EventManager.RegisterListener( EventManager.EVENTTYPE.GamePause, OnEventGameState );
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameResume, OnEventGameState );
		EventManager.RegisterListener( EventManager.EVENTTYPE.ChangePlayMode, OnEventGameState );
	}

	private void UnInitializeGameStateEvent()
	{
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GamePause, OnEventGameState );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameResume, OnEventGameState );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.ChangePlayMode, OnEventGameState );
	}

	private void InitializeSkillEvent()
	{
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillPassiveEnable, OnEventPassiveSkillEnable );
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, OnEventSkillEnable );
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillDisable, OnEventSkillEnable );
	}

	private void UnInitializeSkillEvent()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillPassiveEnable, OnEventPassiveSkillEnable );
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CharSkillState, OnEventSkillEnable );
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillDisable, OnEventSkillEnable );
	}

	/// <summary>
	/// One handler serves all nine condition events, and the delegate chosen below filters by event
	/// type. The delegate is picked once from the serialized conditionType, so changing that field
	/// later does not swap it.
	/// </summary>
	private void InitializeConditionEvent()
	{
		EventManager.RegisterListener( EventManager.EVENTTYPE.SkillConditionCheck, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.VariousAction, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.AddMoveDistance, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.CatchCoin, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.OccurCombo, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.AddNPCKill, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.AddObstacleKill, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.TurnCorner, OnSkillConditionCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.AddItemGet, OnSkillConditionCheck );

		switch( skillConditionType.conditionType )
		{
			case SkillConditionType.None:
			{
				conditionEvent = NoneEvent;
			}
			break;

			case SkillConditionType.Result:
			{
				conditionEvent = ResultEvent;
			}
			break;

			case SkillConditionType.Duration:
			{
				conditionEvent = DurationEvent;
			}
			break;

			case SkillConditionType.Combo:
			{
				conditionEvent = ComboEvent;
			}
			break;
			
			case SkillConditionType.Cherry:
			{
				conditionEvent = CherryEvent;
			}
			break;

			case SkillConditionType.BossAppear:
			{
				conditionEvent = BossAppearEvent;
			}
			break;

			case SkillConditionType.Distance:
			{
				conditionEvent = DistanceEvent;
			}
			break;

			case SkillConditionType.JumpCount:
			{
				conditionEvent = JumpCountEvent;
			}
			break;

			case SkillConditionType.NpcHit:
			{
				conditionEvent = NpcHitEvent;
			}
			break;

			case SkillConditionType.NpcObstacleKill:
			{
				conditionEvent = NpcObstacleKillEvent;
			}
			break;

			case SkillConditionType.ObstacleDestroy:
			{
				conditionEvent = ObstacleDestroyEvent;
			}
			break;

			case SkillConditionType.SlideCount:
			{
				conditionEvent = SlideCountEvent;
			}
			break;
			
			case SkillConditionType.SlidingCherry:
			{
				conditionEvent = SlidingCherryEvent;
			}
			break;

			case SkillConditionType.TurnCorner:
			{
				conditionEvent = TurnCornerEvent;
			}
			break;

			case SkillConditionType.HpHealing:
			{
				conditionEvent = HpHealingEvent;
			}
			break;

			case SkillConditionType.HpHealingUp:
			{
				conditionEvent = HpHealingUpEvent;
			}
			break;
		}
	}

	private void UnInitializeConditionEvent()
	{
		EventManager.UnregisterListener( EventManager.EVENTTYPE.SkillConditionCheck, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.VariousAction, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.AddMoveDistance, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.CatchCoin, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.OccurCombo, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.AddNPCKill, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.AddObstacleKill, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.TurnCorner, OnSkillConditionCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.AddItemGet, OnSkillConditionCheck );
	}

	private void InitializeInGameEvent()
	{
		EventManager.RegisterListener( EventManager.EVENTTYPE.PlayerTilt, OnEventTiltState );
		EventManager.RegisterListener( EventManager.EVENTTYPE.CancelCharSkill, OnEventTiltState );
		EventManager.RegisterListener( EventManager.EVENTTYPE.SkillTimeChange, onSkillTimeChange );
		EventManager.RegisterListener( EventManager.EVENTTYPE.BossShowInfo, OnEventBossStage );
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameBoss, OnEventBossStage );
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnEventBossStage );
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameConditionChange, OnGameConditionChange );
	}

	private void UnInitializeInGameEvent()
	{
		EventManager.UnregisterListener( EventManager.EVENTTYPE.PlayerTilt, OnEventTiltState );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.CancelCharSkill, OnEventTiltState );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.SkillTimeChange, onSkillTimeChange );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.BossShowInfo, OnEventBossStage );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameBoss, OnEventBossStage );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnEventBossStage );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameConditionChange, OnGameConditionChange );
	}

	private void InitializePlayerEvent()
	{
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameOver, OnEventDie );
		EventManager.RegisterListener( EventManager.EVENTTYPE.GameReadyToRelay, OnEventDie );
		EventManager.RegisterListener( EventManager.EVENTTYPE.PlayerJump, OnSkillUseStateCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.PlayerLanding, OnSkillUseStateCheck );
		EventManager.RegisterListener( EventManager.EVENTTYPE.RunWalkStep, OnRunWalkEvent );
	}

	private void UnInitializePlayerEvent()
	{
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameOver, OnEventDie );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.GameReadyToRelay, OnEventDie );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.PlayerJump, OnSkillUseStateCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.PlayerLanding, OnSkillUseStateCheck );
		EventManager.UnregisterListener( EventManager.EVENTTYPE.RunWalkStep, OnRunWalkEvent );
	}

	#endregion

	#region CONDITION
	/// conditionValue 값을 반환해 주는데, OnSkillConditionCheck에서 조건에 따른 값을 부여 받아, checkSkillCondition 에서 값을 체크한다.
	public bool NoneEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// A None condition never accepts an event, so its gauge fills only through SkillReadyForce
		// or the start-dash SkillDisable path.
		conditionValue = 0f;
		return false;
	}

	//  事前条件成立後クリアすると、スキルを使用できます。
	public bool ResultEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Accepts only a SkillConditionCheck request and adds 0, since checkSkillCondition
		// completes a Result condition regardless of the amount. Once onePlayFlag is set, it
		// refuses.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.SkillConditionCheck ) {
			return false;
		}

		if( skillConditionType.conditionType == SkillConditionType.Result )
		{
			if( onePlayFlag )
			{
				return false;
			}
			return true;
		}
		return false;
	}

	public bool DurationEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Adds pars[1] of AddMoveDistance scaled by Time.timeScale, so 0.1 at timeScale 2 adds
		// 0.2. It counts only while no skill is ready or running.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddMoveDistance ) {
			return false;
		}

		if( skillConditionType.conditionType == SkillConditionType.Duration && !PlayerController.Skill.IsSkillReadyComplete && !PlayerController.Skill.IsSkill )
		{
			conditionValue += pars[1].fval * Time.timeScale;
			return true;
		}
		return false;
	}

	public bool JumpCountEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts one per VariousAction of type JUMP, and nothing while a skill runs.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.VariousAction ) {
			return false;
		}
			
		VARIOUS_ACTION_TYPE climbType = (VARIOUS_ACTION_TYPE)pars[0].ival;
		if( PlayerController.Skill.IsSkill ) {
			return false;
		}

		if( climbType == VARIOUS_ACTION_TYPE.JUMP )
		{
			conditionValue += 1f;
			return true;
		}
		return false;
	}

	public bool DistanceEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Adds speed times amount from AddMoveDistance, pars[0] by pars[1], so 8 and 0.5 add 4. It
		// counts only while no skill is ready or running.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddMoveDistance ) {
			return false;
		}

		if( skillConditionType.conditionType == SkillConditionType.Distance && !PlayerController.Skill.IsSkillReadyComplete && !PlayerController.Skill.IsSkill )
		{
			float moveSpeed = pars[0].fval;
			float distanceAdd = pars[1].fval;
			conditionValue += moveSpeed * distanceAdd;
			return true;
		}
		return false;
	}

	public bool CherryEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Adds pars[1] cherries when the caught coin's state is Cherry; other coin states do not
		// count.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.CatchCoin ) {
			return false;
		}

		Coin.CoinState state = (Coin.CoinState)pars[0].ival;
		int count = pars[1].ival;

		if( state == Coin.CoinState.Cherry )
		{
			conditionValue += count;
			return true;
		}
		return false;
	}

	public bool ComboEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Any OccurCombo counts as one, whatever its combo type.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.OccurCombo ) {
			return false;
		}

		conditionValue += 1f;
		return true;
	}

	public bool NpcHitEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddNPCKill ) {
			return false;
		}

		conditionValue += 1f;
		return true;
	}

	public bool ObstacleDestroyEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts one per AddObstacleKill, and one per OccurCombo whose type is eComboObstacle.
		conditionValue = 0f;
		if( type == EventManager.EVENTTYPE.AddObstacleKill ) {
			conditionValue += 1f;
			return true;
		}
		else if( type == EventManager.EVENTTYPE.OccurCombo ) {
			eComboType ct = (eComboType)pars[0].ival;
			if( ct == eComboType.eComboObstacle ) {
				conditionValue += 1f;
				return true;
			}
		}
		return false;
	}

	public bool SlideCountEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.VariousAction ) {
			return false;
		}

		if( PlayerController.Skill.IsSkill ) {
			return false;
		}

		VARIOUS_ACTION_TYPE act_Type = (VARIOUS_ACTION_TYPE)pars[0].ival;
		if( act_Type == VARIOUS_ACTION_TYPE.SLIDING )
		{
			conditionValue += 1f;
			return true;
		}
		return false;
	}

	public bool SlidingCherryEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts cherries as CherryEvent does, but only while PlayerController.Sliding is true.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.CatchCoin  ) {
			return false;
		}

		if( !PlayerController.Sliding ) {
			return false;
		}

		int count = pars[1].ival;
		Coin.CoinState state = (Coin.CoinState)pars[0].ival;
		if( state == Coin.CoinState.Cherry )
		{
			conditionValue += count;
			return true;
		}

		return false;
	}

	public bool NpcObstacleKillEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts one per NPC kill or obstacle kill.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddNPCKill  && type != EventManager.EVENTTYPE.AddObstacleKill ) {
			return false;
		}

		conditionValue += 1f;
		return true;
	}

	public bool BossAppearEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		conditionValue = 0f;
		return false;	// True이면 スキル発動条件으로 적합합니다.
	}

	public bool TurnCornerEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.TurnCorner ) {
			return false;
		}
		
		if( skillConditionType.conditionType == SkillConditionType.TurnCorner )
		{
			conditionValue += 1f;
			return true;
		}
		return false;	
	}

	public bool HpHealingEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts one per healing item reported by AddItemGet; other item types do not count.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddItemGet ) {
		 return false;
		}

		InGameItemType itemType = (InGameItemType)pars[0].ival;
		if( itemType != InGameItemType.HealingItem ) {
			return false;
		}

		if( skillConditionType.conditionType == SkillConditionType.HpHealing )
		{
			conditionValue += 1f;
			return true;
		}
		return false;	
	}

	public bool HpHealingUpEvent( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars )
	{
		// Counts ten per healing item, so a conditionValue of 30 fills after three items.
		conditionValue = 0f;
		if( type != EventManager.EVENTTYPE.AddItemGet ) {
		 return false;
		}

		InGameItemType itemType = (InGameItemType)pars[0].ival;
		if( itemType != InGameItemType.HealingItem ) {
			return false;
		}

		if( skillConditionType.conditionType == SkillConditionType.HpHealingUp )
		{
			conditionValue += 10f;
			return true;
		}
		return false;		
	}
	#endregion

	#region ETC
	/// <summary>
	/// Inspector container for the gauge: conditionType selects the delegate, and conditionValue is
	/// the full-gauge target.
	/// </summary>
	[System.Serializable]
	public class SkillConditionState
	{
		public SkillConditionType conditionType;
		public float conditionValue;
	}

	[System.Serializable]
	public class SkillEffectState
	{
		public SkillEffectType skillEffectType;
		public float effectValue;
	}

	/// <summary>
	/// Serializable pair holding an effect name and a flag for syncing it to giant size.
	/// </summary>
	[System.Serializable]
	public class SkillReadyData
	{
		public string effectName = string.Empty;
		public bool isGiantSizeSync = true;
	}

	/// <summary>
	/// Signature shared by every condition function: the return value says whether the event
	/// counts, and the amount to add comes out through conditionValue.
	/// </summary>
	public delegate bool SkillConditionEventDelegate( out float conditionValue, EventManager.EVENTTYPE type, params EventParam[] pars );
	#endregion
}
