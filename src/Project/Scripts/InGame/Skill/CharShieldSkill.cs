/*
 * Runs the player's shield skill. It takes skill events from several sources, turns on a timed or
 * counted shield, shows the matching visual, and on an obstacle hit either spends one charge or
 * ends the shield. ReceiveSkillEnable filters each event and routes it into SkillEnable, which
 * stops invincibility and calls ShowShieldEffect. BreakShield plays the crash feedback, then asks
 * checkUnlimitedShield whether charges remain before it calls SkillDisable. Initialize must run
 * before any shield is shown: it builds the pivot that the orbiting parts hang from and registers
 * the boss-exit and rebirth listeners that CleanUp removes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharShieldSkill : SkillBase {

    [SerializeField]
	private AttachEffectInfo m_ShieldObjPrefabFx;
    [SerializeField]
    private AttachEffectInfo m_ShieldObjBeginnerPrefabFx;
    [SerializeField]
	private AttachEffectInfo m_SleepingLeonardShieldFx; 
	[SerializeField]
	private AttachEffectInfo m_CrashEffectFx;
	[SerializeField]
	private AttachEffectInfo m_CrashEffectForSleepingLeonardFx; 

	[SerializeField]
	private eSoundEffectItem m_eCrashSound = eSoundEffectItem.game_item_shield_4;

	private Transform m_ShieldObj;
	private Transform m_ShieldParentTr;
	private bool m_isShopShield = false;
	/// <summary>
	/// While this is true, ReceiveSkillEnable ignores every incoming event, so no other shield can
	/// replace this one. BreakShield clears it once the shield actually ends.
	/// </summary>
	private bool IsBeginnerShield = false;//처음실드 스킬은 다른실드에 영향을 안준다

	/// <summary>
	/// Remaining CharCleoJessica charges, kept as a float: 0 means not yet set, values above 0 are
	/// live charges, and -1 means the last charge was spent. It also sets how many orbiting parts
	/// createRotationSubEffect spawns.
	/// </summary>
	private float m_shieldValueIndex = 0f;
	private float m_shieldValueCount = 0f;
	/// <summary>
	/// Empty pivot under the center FX node; the orbiting parts are parented to it, so rotating
	/// this one object spins all of them together.
	/// </summary>
	private GameObject m_subEffectObj;
	private List<Transform> m_listRotationEffect = new List<Transform>();
	/// <summary>
	/// Degrees added to the pivot's Y rotation on each frame step of startRotationSubEffect.
	/// </summary>
	private float m_subEffectRotationValue = 5f;
	
	protected override void Awake(){
		base.Awake();
		skillType = SkillType.CharShieldSkill;
		listItemEventType.Add(SkillEventManager.SkillEventType.CharCleoJessica);
	}
    		
	/// <summary>
	/// Puts the charge counter back to "not set" and clears the passive flag, so a CharCleoJessica
	/// event can grant charges again after a rebirth.
	/// </summary>
	protected void OnRebirth(EventManager.EVENTTYPE type, params EventParam[] pars){
		m_shieldValueIndex = 0;
		GameObjectSingleton<PlayerController>.Instance.InvokedPassive = false;
	}

	public override void Start(){
		base.Start();
	}

	public override void Update(){
		base.Update();
	}
	
	public override void OnDestroy(){
		base.OnDestroy();
	}
	
	public override void Initialize(){
		base.Initialize();

		if(m_ShieldObjPrefabFx != null){
			m_ShieldObjPrefabFx.Initialize();
		}
        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.Initialize();
        }

        if (m_SleepingLeonardShieldFx != null)
        {
			m_SleepingLeonardShieldFx.Initialize();
		}

		if(m_CrashEffectFx != null){
			m_CrashEffectFx.Initialize();
		}

		if(m_CrashEffectForSleepingLeonardFx != null){
			m_CrashEffectForSleepingLeonardFx.Initialize();
		}

		// Needs PlayerController.Prefab to be ready here. ShowShieldEffect and removeAllSubEffect
		// use the parent and pivot built below, so they must not run before Initialize.
		m_ShieldParentTr = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Center);
		m_subEffectObj = new GameObject("SubShieldEffectCS");
		m_subEffectObj.transform.parent = m_ShieldParentTr;
		m_subEffectObj.transform.localPosition = Vector3.zero;
		m_subEffectObj.transform.localRotation = Quaternion.identity;
		m_shieldValueIndex = 0;
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossOut, OnEventBossStage);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, OnRebirth);
	}
	
	public override void Reset(){
	}
	
	public override void SkillEnable(float time = -1){
		base.SkillEnable(time);
		
		// Invincibility is ended first so the shield, not invincibility, takes the next hit;
		// SkillDisable and BreakShield restore a short invincibility afterwards.
		PlayerController.Skill.StopInvincible(true);//무적을 강제로 중단시킨다
		
		ShowShieldEffect();
	}
	
	/// <summary>
	/// Tears down every shield visual, whatever the source, and the orbiting parts. The 2-second
	/// invincibility is skipped during GameOver. The crash effects are left to finish their own
	/// timed play.
	/// </summary>
	public override void SkillDisable(){
		base.SkillDisable();
		if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver) {
			PlayerController.Skill.Invincible (2.0f, true);//정지상태여서 움직이지 않는다.
		}
		//정지상태/종료여부와 상관없이
		if(m_ShieldObjPrefabFx != null){
			m_ShieldObjPrefabFx.EndPlay();
		}
        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.EndPlay();
        }

        if (m_SleepingLeonardShieldFx != null
        ) {
			m_SleepingLeonardShieldFx.EndPlay ();
		}

		// Transform truthiness also treats a destroyed effect object as absent; the field is
		// nulled so ShowShieldEffect builds a fresh CharCleoJessica shield next time.
		if(m_ShieldObj) {
			HideEffect(m_ShieldObj, 0);
			m_ShieldObj = null;
		}
		removeAllSubEffect();

		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
	}
	
	public override void CleanUp(){
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossOut, OnEventBossStage);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirth, OnRebirth);
		

		if(m_ShieldObjPrefabFx != null){
			m_ShieldObjPrefabFx.Cleanup();
		}
        if (m_ShieldObjBeginnerPrefabFx != null)
        {
            m_ShieldObjBeginnerPrefabFx.Cleanup();
        }

        if (m_SleepingLeonardShieldFx != null)
        {
			m_SleepingLeonardShieldFx.Cleanup();
		}

		if(m_CrashEffectFx != null){
			m_CrashEffectFx.Cleanup();
		}
		
		if(m_CrashEffectForSleepingLeonardFx != null){
			m_CrashEffectForSleepingLeonardFx.Cleanup();
		}

		base.CleanUp();
	}

	/// <summary>
	/// Decides whether an incoming shield event may take over, then starts the shield for that
	/// source. Gates run in order: the beginner lock, then the spent-charge check for
	/// CharCleoJessica, then the priority check after base processing.
	/// </summary>
	protected override void ReceiveSkillEnable (SkillEventManager.SkillEventType type, params EventParam[] pars){

		if (m_isShopShield && type != SkillEventManager.SkillEventType.InGameShield) {//상점에서 실드는 일반스킬에게 지고, 인게임스킬 이후로는 잘 획득되도록 한다,
			m_skillUseIndex = -1;
		}

        if (IsBeginnerShield)//캔디사올가격넉넉히증가 스킬은 예외처리가 필요하다.
        {
            return;
        }

		switch(type){
		case SkillEventManager.SkillEventType.CharCleoJessica:
			// Once the passive has fired, a further CharCleoJessica event is accepted only while
			// at least one charge remains. For example, an index of 0 or -1 returns here.
			if (GameObjectSingleton<PlayerController>.Instance.InvokedPassive) {
				if(m_shieldValueIndex < 1){
					return;
				}
			}
			break;
		}
		
		base.ReceiveSkillEnable(type, pars);

		// Priority by list position: while a shield is in use, an event whose type sits later in
		// listItemEventType than the current one is ignored.
		if(m_skillUseIndex != -1 && (listItemEventType.IndexOf(type) > m_skillUseIndex) && !m_isShopShield){
			return;
		}

		float time = 0f;
		switch(type){
		case SkillEventManager.SkillEventType.InGameShield:
			if(m_isShopShield){
				return;
			}
			time = pars[0].fval;
			// A duration of -10 is the marker for the beginner shield. The marker value still goes
			// through AddBonusTime below.
			if (time == -10f) {
				IsBeginnerShield = true;
			}

			
			time = AddBonusTime(time);
			SkillEnable(time);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			break;
		case SkillEventManager.SkillEventType.CharElfJessica:
			time = pars[0].fval;
			SkillEnable(time);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)SkillType.InvincibleSkill, 103, -1);//페어리스킬실행시 무적스킬 종료
			ShowEffect("E_ItemSpark_00", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Front), 0.8f);
			playSkillDurSound(eSoundEffectCharacter.skill_jessica_fairy);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.GameBossSkill);
			break;
		case SkillEventManager.SkillEventType.CharSleepingLeonard:
			time = pars[0].fval;
			SkillEnable(time);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)SkillType.InvincibleSkill, 103, -1);//슬립다스킬실행시 무적스킬 종료
			break;
		case SkillEventManager.SkillEventType.CharCleoJessica:
			GameObjectSingleton<PlayerController>.Instance.InvokedPassive = true;
			// A spent counter blocks reactivation even though the passive flag was just set. Only
			// OnRebirth clears the -1.
			if(m_shieldValueIndex == -1){//실드종료
				return;
			}
			
			m_shieldValueCount = pars[0].fval;
			// Charges are taken from the parameter only on the first grant. While charges remain,
			// a repeat event re-enables the shield without refilling the counter.
			if(m_shieldValueIndex == 0){
				m_shieldValueIndex = m_shieldValueCount;
			} 
			SkillEnable();
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			break;
		case SkillEventManager.SkillEventType.CharArabianJessica:
			time = pars[0].fval;
			SkillEnable(time);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			playSkillDurSound(eSoundEffectCharacter.skill_jessica_arabian_dur, true);
			break;
		}
	}
	
	/// <summary>
	/// Picks the visual from m_skillEventType. The shop, beginner and sleeping variants use pooled
	/// AttachEffectInfo plays of unlimited length; the others spawn named effects under the center
	/// node.
	/// </summary>
	private void ShowShieldEffect(){
		switch(m_skillEventType){
		case SkillEventManager.SkillEventType.InGameShield:
            //인게임 스킬 획득
            if (IsBeginnerShield)
            {
                m_ShieldObjBeginnerPrefabFx.Play(float.MaxValue);
                m_ShieldObjBeginnerPrefabFx.SpawnedParticle.transform.localScale = Vector3.one;
            }
            else {
				m_ShieldObjPrefabFx.Play(float.MaxValue);
				m_ShieldObjPrefabFx.SpawnedParticle.transform.localScale = Vector3.one;
			}
            break;
		case SkillEventManager.SkillEventType.CharSleepingLeonard:
			m_SleepingLeonardShieldFx.Play (float.MaxValue);
			playSkillDurSound(eSoundEffectItem.game_item_shield_2);
			break;
		case SkillEventManager.SkillEventType.CharElfJessica:
			m_ShieldObj = ShowEffect("E_Skill_04_Jesica_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
			break;
		case SkillEventManager.SkillEventType.CharCleoJessica:
			// The main shield is spawned only when none exists, but the orbiting parts are always
			// rebuilt to match the current charge count.
			if(m_ShieldObj == null){
				m_ShieldObj = ShowEffect("E_Skill_03_Cleo_Shield", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
			}
			createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");
			break;
		case SkillEventManager.SkillEventType.CharArabianJessica:
			m_ShieldObj = ShowEffect ("E_Skill_03_Shield_Arabian", Vector3.zero, Quaternion.identity, m_ShieldParentTr);
			break;
		}
	}

	/// <summary>
	/// Called when the shield absorbs an obstacle. It plays the crash sound, destroys the obstacle,
	/// plays a crash visual for the current source, and then either spends one charge or ends the
	/// skill. The player always gets 2 seconds of invincibility at the end.
	/// </summary>
	public void BreakShield(ObstacleBase obstacleBase){
		GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));
		CrashObstacleBase(obstacleBase);
		switch(m_skillEventType){
		case SkillEventManager.SkillEventType.InGameShield:
			m_CrashEffectFx.Play(1.2f);
			break;
		case SkillEventManager.SkillEventType.CharSleepingLeonard:
            m_CrashEffectForSleepingLeonardFx.Play(1.2f);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (int)PlayerController.Skill.Dispatch.CharType);
			break;
		case SkillEventManager.SkillEventType.CharElfJessica:
			ShowEffect("E_Skill_03_Shield_Spark_02", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
			break;
		case SkillEventManager.SkillEventType.CharCleoJessica:
			ShowEffect("E_Skill_03_Shield_Spark_01", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
			break;
		case SkillEventManager.SkillEventType.CharArabianJessica:
			ShowEffect("E_Skill_03_Shield_Spark_03", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 1.2f);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CharSkillState, (int)CharSkillState.SkillOff, (int)PlayerController.Skill.Dispatch.CharType);
			break;
		}
		// When no charge is left, any tier magnet granted by a CharCleoJessica shield is removed
		// before the skill ends.
		if(!checkUnlimitedShield()){//쿨레오 쉴드조건에 따라 실드가 활성화조건이 된다
			switch (m_skillEventType) {//레오가 쿨레오라면 자석을 내린다
			case SkillEventManager.SkillEventType.CharCleoJessica:
				SkillBase skill = PlayerController.FindSkill(SkillType.MagnetSkill);
				if (skill != null) {
					skill.removeTierMagnet();
				}
				break;
			}
			SkillDisable();
            IsBeginnerShield = false;//일반적인 실드로 변경
        }
		PlayerController.Skill.Invincible(2.0f, true);
	}

	/// <summary>
	/// Returns true and spends one charge while more than one remains. It also switches the active
	/// source to CharCleoJessica, so a shield from another source that breaks while charges remain
	/// continues as that shield. For example, with 3 charges: 3→2 (keep), 2→1 (keep), then 1 sets
	/// -1 and returns false, so three hits in total.
	/// </summary>
	private bool checkUnlimitedShield(){
		if(m_shieldValueIndex > 1){
			m_skillEventType = SkillEventManager.SkillEventType.CharCleoJessica;
			m_shieldValueIndex--;
			m_skillUseIndex = listItemEventType.IndexOf(m_skillEventType);//기존 실드 사용값이 없어진이펙트를 지우고 쿨레오로 변경한다
			createRotationSubEffect("E_Skill_03_Cleo_Shield_Parts");
            playSkillDurSound(eSoundEffectCharacter.skill_jessica_cleo);
            EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			return true;
		} else {
			m_shieldValueIndex = -1;//자신이 마지막 실드
			return false;
		}
	}

	/// <summary>
	/// Spawns one part per remaining charge, evenly spaced around Y. For example, 3 charges give
	/// parts at 0, 120 and 240 degrees. A fractional count such as 2.5 gives three parts 144
	/// degrees apart. At 0 or below nothing is spawned.
	/// </summary>
	private void createRotationSubEffect(string effectName){
		removeAllSubEffect();
		
		float angleRate = 360.0f / m_shieldValueIndex;
		Vector3 angle;
		for(int i=0; i < m_shieldValueIndex; i++){
			Transform tr = ShowEffect(effectName, Vector3.zero, Quaternion.identity, m_subEffectObj.transform);
			angle = tr.localRotation.eulerAngles;
			angle.y = i * angleRate;
			tr.localRotation = Quaternion.Euler(angle);
			m_listRotationEffect.Add(tr);
		}
		StartCoroutine("startRotationSubEffect");
	}

	/// <summary>
	/// Each run waits one frame, turns the pivot by m_subEffectRotationValue, then starts a new
	/// copy of itself. Rotation therefore continues at 5 degrees per frame until it is stopped by
	/// name in removeAllSubEffect.
	/// </summary>
	private IEnumerator startRotationSubEffect(){
		yield return null;//이펙트의 로테이션 대상
		
		Vector3 subEffectRotation = m_subEffectObj.transform.localRotation.eulerAngles;
		subEffectRotation.y += m_subEffectRotationValue;
		m_subEffectObj.transform.localRotation = Quaternion.Euler(subEffectRotation);
		
		StartCoroutine("startRotationSubEffect");
	}
	
	/// <summary>
	/// Stops the rotation loop and zeroes the pivot's rotation so newly spawned parts start from
	/// known angles, then hides and forgets every part.
	/// </summary>
	private void removeAllSubEffect(){
		StopCoroutine("startRotationSubEffect");
		m_subEffectObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
		for(int i=0; i<m_listRotationEffect.Count; i++){
			HideEffect(m_listRotationEffect[i]);
		}
		m_listRotationEffect.Clear();
	}

	protected override void OnEventBossStage (EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		base.OnEventBossStage (type, pars);
		switch(type){
		case EventManager.EVENTTYPE.GameBossOut:
			if(IsSkillRunning){
				if(m_isShopShield){
					m_ShieldObjPrefabFx.Play(float.MaxValue);//상점에서는 고정된형태
				}
				// After a boss stage the visuals are rebuilt. For CharCleoJessica the old
				// transform is dropped so ShowShieldEffect spawns a new one.
				switch(m_skillEventType){
				case SkillEventManager.SkillEventType.CharCleoJessica:
					m_ShieldObj = null;
					ShowShieldEffect();
					break;
				case SkillEventManager.SkillEventType.InGameShield:
					// A beginner shield is restarted by raising the InGameShield event again with
					// the -10 marker. Other in-game shields are re-enabled with their remaining
					// time.
					if (IsBeginnerShield == true)
                    {
                        EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameShield, -10f);
                    } else {
                        SkillEnable(SkillCurrentTime);
                    }
					ShowShieldEffect();
					break;
				}
			}
			break;
		}
	}
}
