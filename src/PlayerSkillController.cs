/*
 * Keeps the player's list of skill components and runs the temporary invincibility effect.
 * Initialize gathers the SkillBase components on this object into playerSkills, resets six
 * specific skills and stores the CharSkillDispatch from the character controller.
 * CharacterSkillSetting then configures that dispatch from the runner's skill data. Start
 * subscribes one handler to four EventManager events; that handler resizes the character's capsule
 * collider and drives the skill animations. The booster methods turn each entry of
 * InGameParameters.BoostItemList into skill or mission events. Invincible runs two coroutines
 * started by name: a blinking loop and a timer, and the timer or StopInvincible ends both.
 */
#define COMMON_DEBUG_LOG

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PlayerSkillController : MonoBehaviour
{
	/// <summary>
	/// Filled by Initialize from the character controller, and replaceable through Dispatch.
	/// CharacterSkillSetting configures it, and StopAllSkill cleans it up.
	/// </summary>
	private CharSkillDispatch m_charSkillDispatch = null;

	[SerializeField] private bool isSkill = false;
	[SerializeField] private bool allowSkillConditionCheck = false;
	[SerializeField] private bool isSkillReadyComplete = false;
	
	/// <summary>
	///  스킬 사용중 여부
	/// </summary>
	public bool IsSkill
	{
		get { return isSkill; }
		set { isSkill = value; }
	}

	/// <summary>
	///  스킬 컨디션 체크가 가능한가
	/// </summary>
	public bool AllowSkillConditionCheck
	{
		get { return allowSkillConditionCheck; }
		set { allowSkillConditionCheck = value; }
	}

	/// <summary>
	///  스킬 준비가 끝났는가
	/// </summary>
	public bool IsSkillReadyComplete
	{
		get { return isSkillReadyComplete; }
		set { isSkillReadyComplete = value; }
	}

	public CharSkillDispatch Dispatch
	{
		get { return m_charSkillDispatch; }
		set { m_charSkillDispatch = value; }
	}

	/// <summary>
	/// Invincible writes both fields just before it starts InvincibleFunc. changeState decides
	/// whether the timer turns InGameManager.Invincible on and off.
	/// </summary>
	public float invincibleTime = 0.0f;
	public bool changeState = false;

	/// <summary>
	/// Holds every skill that FindSkill, StopAllSkill and the SkillBase initialize and cleanup
	/// loops work on.
	/// </summary>
	private List<SkillBase> playerSkills = new List<SkillBase>();
	public List<SkillBase> PlayerSkills{ get{ return playerSkills; } }

	public void Initialize()
	{
		SkillBase[] pairComponent = GetComponents<SkillBase>();
		CharSkillDispatch charSkillDispatch = PlayerController.CharCtrl.GetComponent<CharSkillDispatch>();
		
		// Components are gathered only while the list is empty, so repeated Initialize calls do
		// not add duplicates. It also means that if AddSkillToList runs first, the components on
		// this object are not gathered here.
		if(playerSkills.Count == 0)
		{
			playerSkills.Clear();
			
			foreach(SkillBase pSkill in pairComponent)
			{
				playerSkills.Add(pSkill);
			}		
		}
			
		((GiantModeSkill)PlayerController.FindSkill(SkillType.GiantSkill)).Reset();
		((MagnetSkill)PlayerController.FindSkill(SkillType.MagnetSkill)).Reset();
		((DoubleCherrySkill)PlayerController.FindSkill(SkillType.DoubleCherrySkill)).Reset();
		((ChangeHelpItemSkill)PlayerController.FindSkill(SkillType.ChangeBlueBerry)).Reset();
		((RadiusObstacleSkill)PlayerController.FindSkill(SkillType.RadiusObstacleSkill)).Reset();
		((BossAttackUpSkill)PlayerController.FindSkill(SkillType.BossAttackUpSkill)).Reset();
		
		// Overwrites any value set through Dispatch. If the character controller has no
		// CharSkillDispatch, this is null and CharacterSkillSetting returns early.
		m_charSkillDispatch = charSkillDispatch;
	}
	
	/// <summary>
	/// Initializes the skill immediately, unlike gathered skills, which wait for
	/// SkillBaseInitialize. There is no duplicate check.
	/// </summary>
	public void AddSkillToList(SkillBase skillBase)
	{
		playerSkills.Add(skillBase);
		skillBase.Initialize();
	}
		
	public void Destroy()
	{
	}

	public void Start()
	{
		// All four registrations share one handler, which branches on the event type it receives.
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillEnable, OnEventCharSkillState);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillDisable, OnEventCharSkillState);
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, OnEventCharSkillState);
        EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillType, OnEventCharSkillState);
    }
    /// <summary>
    ///  Registered event's execute method
    /// </summary>
    /// <param name="type">Event type</param>
    /// <param name="pars">Parameters</param>
    private void OnEventCharSkillState(EventManager.EVENTTYPE type, params EventParam[] pars) {
		// pars[0] means something different for each event: a skill type or state in ival, or an
		// animation index in fval for CharSkillType.
		switch (type) {
			case EventManager.EVENTTYPE.SkillEnable:
				SkillType skillEnable = (SkillType)pars[0].ival;
				// Fever and start dash widen the capsule radius to 0.3, and the SkillDisable case
				// restores it to 0.15.
				if(skillEnable == SkillType.FeverModeSkill || skillEnable == SkillType.StartDashSkill)
					(PlayerController.CharCtrl.collider as CapsuleCollider).radius = 0.3f;
			break;
			case EventManager.EVENTTYPE.SkillDisable:
				SkillType skillDisable = (SkillType)pars[0].ival;
				if(skillDisable == SkillType.FeverModeSkill || skillDisable == SkillType.StartDashSkill)
					(PlayerController.CharCtrl.collider as CapsuleCollider).radius = 0.15f;
			break;
	        case EventManager.EVENTTYPE.CharSkillState:
	            CharSkillState skillState = (CharSkillState)pars[0].ival;
	            // A CharSkillState event must carry two parameters, because pars[1] is read even
	            // when it is not used.
	            float skillDuration = pars[1].fval;
	
	            if (skillState == CharSkillState.SkillOn) {
	            	// The animation starts through a coroutine that waits 0.3 s. Because it is
	            	// started by name, a SkillOff arriving within that 0.3 s stops it before
	            	// SkillStart is called.
	            	StartCoroutine("PlayerAniSkillStart");
	            }
	            else if (skillState == CharSkillState.SkillOff) {
					PlayerController.Ani.SkillEnd();
					StopCoroutine("PlayerAniSkillStart");
	            }
	            break;
            case EventManager.EVENTTYPE.CharSkillType:
                float idx = pars[0].fval;
                PlayerController.Ani.ChangeSkillType(idx);
                break;
	        default:
	            break;
	    }
	}
	
	private IEnumerator PlayerAniSkillStart()
	{
		yield return new WaitForSeconds(0.3f);
		PlayerController.Ani.SkillStart(InGameParameters.Runner.itemId);
	}
	
	/// <summary>
	/// Disables only the skills that are still running. With cleanup set, it also calls CleanUp on
	/// the dispatch when the dispatch exists.
	/// </summary>
	public void StopAllSkill(bool cleanup = false)
	{
		foreach (SkillBase skill in playerSkills) {
			if(skill.IsSkillRunning) {
				skill.SkillDisable();
			}
		}
		
		if(cleanup && m_charSkillDispatch)
			m_charSkillDispatch.CleanUp();
	}

	
    /// <summary>
	///  Search the skill list for a skill type
	/// </summary>
	/// <param name="type">Type of skill you want to find</param>
	/// <returns>SkillBase Component of Found Skill</returns>
	public SkillBase FindSkill( SkillType type )
	{
		// Returns the first skill with a matching skillType, or null when none matches.
		return playerSkills.Find( (SkillBase sb) => { return sb.skillType == type; } );
	}
	
	/// <summary>
	/// Start 부스터 아이템 사용
	/// </summary>
	public void UseStartBoostItem()
	{
		if(InGameParameters.BoostItemList == null) {
			return;
		}
		
		foreach(LRBoostItem boostItem in InGameParameters.BoostItemList)
		{
			switch(boostItem.boosterType)
			{
				case LRBoosterType.HP_UP:
					EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyItemUp);
					break;
				case LRBoosterType.UNLIMITED_SHIELD:
	                // Passes the same -10 value that BeginnerCare sends with its shield event.
	                EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopUnlimitedShield, (float)-10f);
					break;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// 부스터 아이템 사용
	/// </summary>
	public void UseBoostItem(bool reuseFlag = false)
	{
		// reuseFlag skips only START_RUSH; every other booster fires again on each call. For
		// example, with reuseFlag true and the list [START_RUSH, TIME_PLUS], only the TIME_PLUS
		// events are sent.
		if(InGameParameters.BoostItemList == null) {
			return;
		}
		
		foreach(LRBoostItem boostItem in InGameParameters.BoostItemList)
		{
			switch(boostItem.boosterType)
			{
				case LRBoosterType.INCREASE_DURATION:
                	EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopItemPlus, 3.0f); //3.0s
					break;
				case LRBoosterType.BOSS_DOUBLE_ATTACK:
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopAttackUp, 1.25f);
					break;
				case LRBoosterType.START_RUSH:
					if(reuseFlag) break;
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopStartDash, 7.0f); //7.0m
					break;
				case LRBoosterType.EASY_START:
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopEasyStart, 3.0f); //3.0s
					// Refreshes the stage mission check, then reports EASY_START together with the
					// current stage point.
					InGameParameters.checkStagemissionFinished();
					EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionStartItem, (int)LRBoosterType.EASY_START, 0.0f, (float)InGameParameters.StageInfoCurPoint);
					break;
				case LRBoosterType.TIME_PLUS:
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopTimePlus, 10.0f); //10.0s
                    // The mission event is sent only when StageInfo exists. It carries the old
                    // maxPoint and that value plus TimePlusSkill.GetTimeAddTime().
                    if (InGameParameters.StageInfo != null)
                    {
                        EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionStartItem, (int)LRBoosterType.TIME_PLUS, (float)InGameParameters.StageInfo.maxPoint, (InGameParameters.StageInfo.maxPoint + TimePlusSkill.GetTimeAddTime()));
                    }
					break;
				case LRBoosterType.INCREASE_SCORE:
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopScoreUp, 0.25f);
					// The mission event repeats the 0.25 sent with ShopScoreUp.
					EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionStartItem, (int)LRBoosterType.INCREASE_SCORE, 0.0f, 0.25f);
					break;
				case LRBoosterType.SCORE_PLUS:
					EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.ShopAbilityUp, 3.0f);//3.0s
					EventManager.InvokeEvent(EventManager.EVENTTYPE.StagemissionStartItem, (int)LRBoosterType.SCORE_PLUS, 0.0f, 3.0f);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	///  Apply beginner protection effect(required to use only at startup).
	/// </summary>
	public void BeginnerCare()
	{
        if(InGameParameters.IsBeginner)
        {
        	EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.BeginnerShieldSkill, (float)-10f);
        }
	}
	
	public void CharacterSkillSetting()
	{
		// Needs Initialize to have run first; without a dispatch, nothing is configured and no
		// condition check is sent.
		if(m_charSkillDispatch == null)
			return;
			
		LRSkill skill    = InGameParameters.Runner.skill;
		// Both values are set before dispatch.Initialize so that Initialize can use them.
		m_charSkillDispatch.ConditionValue = skill.skillValue1;
		m_charSkillDispatch.EffectValue = skill.skillValue2;
		
		m_charSkillDispatch.Initialize();
		
		// Needs a StartDashSkill in playerSkills, because FindSkill returns null otherwise. The
		// active character skill is stopped only while the start dash is still running.
		if(FindSkill(SkillType.StartDashSkill).IsSkillRunning && InGameParameters.Runner.skill.skillType == LRCharacterSkillType.ACTIVE)
			m_charSkillDispatch.StopCharSkill(true); //이어달리기 상황이면 시작스킬 끈다
			
		// Sent after the dispatch is configured so listeners check conditions against the new
		// values.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillConditionCheck);
	}
	
	/// <summary>
	/// Re-initializes every listed skill, including skills that AddSkillToList already initialized.
	/// </summary>
	public void SkillBaseInitialize()
	{
		//--------------------------------------------------
		// SkillBase Initialize
		//--------------------------------------------------
		foreach( SkillBase skillBase in playerSkills )
			skillBase.Initialize();
	}
	
	public void SkillBaseCleanUp()
	{
		//--------------------------------------------------
		// SkillBase Cleanup
		//--------------------------------------------------
		foreach( SkillBase skillBase in playerSkills )
			skillBase.CleanUp();
	}

	private IEnumerator InvincibleView()
	{
		while(true)
		{
			// Head and body both take the inverse of the body's current state, so they blink
			// together every 0.1 s. The loop runs until StopCoroutine("InvincibleView") is called.
			bool settingFlag = !PlayerController.Prefab.bodyObject.activeSelf;
			
			if(PlayerController.Prefab.bodyObject != null) {
				PlayerController.Prefab.bodyObject.SetActive(settingFlag);
			}
			if(PlayerController.Prefab.headObject != null) {
				PlayerController.Prefab.headObject.SetActive(settingFlag);
			}

			yield return new WaitForSeconds(0.1f);
		}
	}

	private IEnumerator InvincibleFunc()
	{
		// The duration is copied when the coroutine starts. Invincible always stops this coroutine
		// before starting a new one.
		float duration = invincibleTime;
		
		if(changeState == true) {
			InGameManager.Invincible = true;	
		}
		
		// Fall death stays off for the whole invincible period.
		PlayerController.Die.enableFallDie = false;
		
		yield return new WaitForSeconds(duration);
		// Forces both parts visible in case the blink left them hidden. The blink is stopped
		// afterwards in the same step, so it cannot toggle them again.
		if(PlayerController.Prefab.bodyObject != null) {
			PlayerController.Prefab.bodyObject.SetActive(true);
		}
		if(PlayerController.Prefab.headObject != null) {
			PlayerController.Prefab.headObject.SetActive(true);
		}
		if(changeState == true) {
			InGameManager.Invincible = false;
		}
		
		// Fall death comes back only if neither fever nor start dash is active.
		if(InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) == false
			&& InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill) == false
			) {
			PlayerController.Die.enableFallDie = true;
		}

		StopCoroutine("InvincibleView");
	}

	public void Invincible(float invincibleTime_, bool changeState_, bool rebirthFlag = false, bool invincibleViewFlag = true)
	{
		//_GameOver이 true이고 돌아가는 플래그가 false일때 리턴 2014_04_17_
		if(InGameManager.IsGameOver == true && rebirthFlag == false) {
			return;
		}

		invincibleTime = invincibleTime_;
		changeState    = changeState_;

		// Stopping both coroutines first makes a new call replace the remaining time instead of
		// adding to it. For example, Invincible(3) followed one second later by Invincible(2) ends
		// 2 s after the second call.
		StopCoroutine("InvincibleView");
		StopCoroutine("InvincibleFunc");

		if(invincibleViewFlag) {
			StartCoroutine("InvincibleView");
		}else {
			// With no blinking, both parts are shown in case an earlier blink left them hidden.
			if(PlayerController.Prefab.bodyObject != null) {
				PlayerController.Prefab.bodyObject.SetActive(true);
			}
			if(PlayerController.Prefab.headObject != null) {
				PlayerController.Prefab.headObject.SetActive(true);
			}
		}

		StartCoroutine("InvincibleFunc");
	}

	public void StopInvincible(bool isFallDie = true)
	{
		if(InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill) == false
			&& InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill) == false
			) {
			PlayerController.Die.enableFallDie = isFallDie;
		}
		InGameManager.Invincible = false;
		
		StopCoroutine("InvincibleView");
		StopCoroutine("InvincibleFunc");
		if(PlayerController.Prefab.bodyObject != null) {
			PlayerController.Prefab.bodyObject.SetActive(true);
		}
		if(PlayerController.Prefab.headObject != null) {
			PlayerController.Prefab.headObject.SetActive(true);
		}
	}
}
