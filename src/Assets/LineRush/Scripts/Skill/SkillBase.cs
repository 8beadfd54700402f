/*
 * Base component for timed player skills: it listens for typed skill-trigger events, picks which
 * trigger owns the skill, runs a duration coroutine and broadcasts enable, disable and progress
 * events. Initialize must run first, because it registers every listener; CleanUp stops the skill
 * and removes them again. Duration is tracked in scaled real time by CheckSkillTime, which pause,
 * resume, tilt, boss and death events stop, restart or cut short. Subclasses react through the
 * OnSkillEnable, OnSkillDisable and KeepEffectScale hooks and share the sound, effect and
 * obstacle-crash helpers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class SkillBase : MonoBehaviour
{
	/// <summary>
	/// True while the skill is active; SkillEnable sets it and SkillDisable clears it, and most
	/// handlers do nothing unless it is set.
	/// </summary>
	public bool m_skill = false;

	/// <summary>
	/// Duration in seconds, where -1 means the skill has no time limit and runs until something
	/// disables it.
	/// </summary>
	protected float _skillMaxTime = -1;

	protected float m_skillCurrentTime = 0;

	/// <summary>
	/// Index into listItemEventType of the trigger that currently owns the skill, or -1 when none
	/// does.
	/// </summary>
	protected int m_skillUseIndex = -1;

	/// <summary>
	/// Inside CheckSkillTime this briefly holds a timestamp and then the unscaled length of the
	/// last frame, which RealTime exposes.
	/// </summary>
	protected float frameRealTime;

	/// <summary>
	/// Trigger types with the newest first; a lower index wins in ReceiveSkillEnable.
	/// </summary>
	protected List<SkillEventManager.SkillEventType> listItemEventType = new List<SkillEventManager.SkillEventType>();

	[HideInInspector]
	public SkillType skillType;

	protected AudioObject skillSound;

	protected SkillEventManager.SkillEventType m_skillEventType = SkillEventManager.SkillEventType.None;

	bool isRegisterEvent = false;

	protected bool isGameBossDisable = false;

	/// <summary>
	/// Static copy of the most recent duration set through m_skillMaxTime on any instance, read
	/// through GetMaxTime.
	/// </summary>
	static protected float skillMaxTime = -1;

	// Kinds sent with the SkillDisable event to switch other character skills off (-1: all of them).
	public enum SkillDisableType { Character }
	public enum Char2SkillType { None = -1 }

	protected virtual void Awake()
	{

	}

	public virtual void Reset()
	{
	}

	public virtual void Start()
	{

	}

	public virtual void Update()
	{
	}

	public virtual void OnDestroy()
	{

	}

	/// <summary>
	/// Starts the looping skill sound only when none is held, so repeated calls do not stack
	/// sounds; BGM fades out only when asked and effect sounds are on.
	/// </summary>
	protected void playSkillDurSound(eSoundEffectCharacter effectSound, bool isBgmDown = false)
	{
		if (skillSound == null)
			skillSound = SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(effectSound));

		if (isBgmDown && SoundManager.Instance.CurrentBGM != null && SoundManager.Instance.IsEffectPlay)
			SoundManager.Instance.CurrentBGM.FadeOut(0.1f, false);
	}

	protected void playSkillDurSound(eSoundEffectItem effectSound)
	{
		if (skillSound == null)
			skillSound = SoundManager.Instance.Play(ContainerDataSoundString.GetSoundString(effectSound));
	}

	/// <summary>
	/// Whenever a held sound is stopped, the BGM fades back in, whether or not it was faded out
	/// before.
	/// </summary>
	protected void stopSkillDurSound()
	{
		if (skillSound)
		{
			skillSound.Stop();
			skillSound = null;

			if (SoundManager.Instance.CurrentBGM != null)
				SoundManager.Instance.CurrentBGM.FadeIn(0.5f);
		}
	}

	protected void pauseSkillDurSound()
	{
		if (skillSound)
			skillSound.Pause();
	}

	protected void resumeSkillDurSound()
	{
		if (skillSound)
			skillSound.Unpause();
	}

	public bool IsSkillRunning
	{
		get { return m_skill; }
	}

	public int SkillUseIndex
	{
		get
		{
			return m_skillUseIndex;
		}
	}

	public float SkillCurrentTime
	{
		get { return m_skillCurrentTime; }
	}
	
	public float SkillMaxTime
	{
		get { return _skillMaxTime; }
	}

	public float RealTime
	{
		get { return frameRealTime; }
	}

	public SkillEventManager.SkillEventType SkillEventType
	{
		get { return m_skillEventType; }
	}

	/// <summary>
	/// The setter writes both the instance and the static duration, so GetMaxTime follows whichever
	/// skill set a duration last.
	/// </summary>
	public float m_skillMaxTime
	{
		get { return _skillMaxTime; }
		set { skillMaxTime = _skillMaxTime = value; }
	}

	public static float GetMaxTime
	{
		get { return skillMaxTime; }
	}

	/// <summary>
	/// Inserting at the front moves every existing entry up by one, so the selected index is raised
	/// to keep pointing at the same type; duplicates are ignored and never registered twice.
	/// </summary>
	public void InsertSkillEvent(SkillEventManager.SkillEventType type)
	{
		if (listItemEventType.Contains(type)) return;

		listItemEventType.Insert(0, type);
		EventManager<SkillEventManager.SkillEventType>.RegisterListener(type, ReceiveSkillEnable);

		m_skillUseIndex++;
	}

	/// <summary>
	/// Keeps the selected index valid: with [A,B,C] and C selected at 2, removing A gives index 1,
	/// still C; removing C itself clears it to -1.
	/// </summary>
	public void RemoveSkillEventType(SkillEventManager.SkillEventType type)
	{
		if (listItemEventType.Contains(type) == true)
		{
			EventManager<SkillEventManager.SkillEventType>.UnregisterListener(type, ReceiveSkillEnable);
			int idx = listItemEventType.IndexOf(type);
			listItemEventType.Remove(type);
			if (idx < m_skillUseIndex)
				m_skillUseIndex--;
			else if (idx == m_skillUseIndex)
				m_skillUseIndex = -1;
		}
	}

	/// <summary>
	/// Resets state and registers the listeners; a second call does not register again because
	/// InitRegisterEvent checks its flag.
	/// </summary>
	public virtual void Initialize()
	{
		m_skill = false;
		m_skillUseIndex = -1;
		InitRegisterEvent();
	}

	/// <summary>
	/// The requested time replaces the current duration only when it is not smaller: a duration of
	/// -1 with time 5 becomes 5, while 8 with time 5 stays 8.
	/// </summary>
	public virtual void SkillEnable(float time = -1)
	{
		m_skill = true;

		if (m_skillMaxTime <= time)
		{
			m_skillMaxTime = time;
		}

		// Event types whose names start with "Char" are character skills, and their duration is
		// passed on to the player's skill dispatcher.
		if (m_skillEventType.ToString().StartsWith("Char"))
		{
			PlayerController.Skill.Dispatch.SetSkillMaxTime(m_skillMaxTime);
		}

		// Only timed skills start the countdown; the five item types listed get AddBonusTime
		// added, and the countdown restarts from zero.
		if(m_skillMaxTime > -1)
		{
			switch(m_skillEventType)
			{
			case SkillEventManager.SkillEventType.InGameGiant:
			case SkillEventManager.SkillEventType.InGameMagnet:
			case SkillEventManager.SkillEventType.InGameFeverRun:
			case SkillEventManager.SkillEventType.InGameShield:
			case SkillEventManager.SkillEventType.InGameDoubleCherry:
				m_skillMaxTime = AddBonusTime(m_skillMaxTime);
				break;
			}

			m_skillCurrentTime = 0;
			// The coroutine is started by name so that StopCoroutine with the same string can stop
			// it here and in the pause and resume handlers.
			StopCoroutine("CheckSkillTime");
			StartCoroutine("CheckSkillTime");
		}

		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillEnable, (int)skillType, (int)m_skillEventType);
	}

	/// <summary>
	/// The bossstage flag is cleared even when the skill was not running.
	/// </summary>
	public virtual void SkillDisable()
	{
		var usingItemSkillType = -1;
		isGameBossDisable = false;

		if (!IsSkillRunning) return;

        m_skill = false;
        m_skillMaxTime = -1;

        // The owning trigger type is read before the index is cleared and goes out as the third
        // event value, or -1 when no trigger owns the skill.
        if (m_skillUseIndex != -1) {
			usingItemSkillType = (int)listItemEventType[m_skillUseIndex];
		}

		// Sent while m_skillEventType still holds the ending type, so listeners get the type that
		// is stopping.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)skillType, (int)m_skillEventType, usingItemSkillType);

		m_skillUseIndex = -1;
		m_skillEventType = SkillEventManager.SkillEventType.None;

        stopSkillDurSound();
        StopAllCoroutines();
	}

	public void SkillDisable(SkillEventManager.SkillEventType targetType)
	{
		if(m_skillEventType == targetType)
		{
			SkillDisable();
		}
	}

	/// <summary>
	/// Reads the event type from the second value, matching the order SkillEnable sends.
	/// </summary>
	private void OnEventSkillEnable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		OnSkillEnable((SkillEventManager.SkillEventType)pars[1].ival);
	}

	/// <summary>
	/// Runs for every skill's disable event, this one's included; if the reported trigger is the
	/// one this skill had selected, or the index is out of range, the selection is dropped before
	/// the hook runs.
	/// </summary>
	virtual public void OnEventSkillDisable(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		var usingItemSkillType = pars[2].ival;

		if (m_skillUseIndex == -1 || usingItemSkillType == -1)
			return;

		var skillType = (SkillEventManager.SkillEventType)usingItemSkillType;

		if (m_skillUseIndex >= listItemEventType.Count || listItemEventType[m_skillUseIndex] == skillType)
		{
			m_skillUseIndex = -1;
		}

		OnSkillDisable((SkillEventManager.SkillEventType)pars[1].ival);
	}

	/// <summary>
	/// Stops the countdown and skill, sends a further disable event with no trigger, and removes
	/// every listener.
	/// </summary>
	public virtual void CleanUp()
	{
		StopCoroutine("CheckSkillTime");

		SkillDisable();
		EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillDisable, (int)skillType, (int)m_skillEventType, -1);

		InitRemoveEvent();
	}

	/// <summary>
	/// Real time per frame is multiplied by Time.timeScale, so time at scale 0 is not counted: with
	/// a 10-second duration, a 0.016-second frame at scale 1 moves progress up by 0.0016.
	/// </summary>
	protected IEnumerator CheckSkillTime()
	{
		frameRealTime = Time.realtimeSinceStartup;

		while (m_skillCurrentTime < m_skillMaxTime)
		{
			frameRealTime = Time.realtimeSinceStartup;
			yield return null;
			frameRealTime = Time.realtimeSinceStartup - frameRealTime;

			m_skillCurrentTime += frameRealTime * Time.timeScale;

			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillProgressGauge, (m_skillCurrentTime / m_skillMaxTime), (int)m_skillEventType);
		}

		// When the time runs out the counter is reset and the skill disabled; SkillDisable's
		// StopAllCoroutines then ends this coroutine as well.
		m_skillCurrentTime = 0;

		SkillDisable();
	}

	/// <summary>
	/// When the incoming type matches the running in-game type, the time with bonuses added is sent
	/// out as a SkillItemEquip event.
	/// </summary>
	public void CheckOverwrittenSkill(SkillEventManager.SkillEventType type, SkillEventManager.SkillEventType typeInGame, float time)
	{
		if(type == typeInGame)
		{
			var newTime = AddBonusTime(time);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillItemEquip, (int)type, newTime);
		}
	}

	/// <summary>
	/// A trigger at or before the selected index, or any trigger when none is selected, stops a
	/// running skill and takes over the selection; a later one only sends the time-change event.
	/// </summary>
	virtual protected void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
	{
		var idx = listItemEventType.IndexOf(skillEventType);

		if (this.m_skillUseIndex == -1 || idx <= this.m_skillUseIndex)
		{
			if (IsSkillRunning)
				SkillDisable();
			m_skillUseIndex = idx;
			m_skillEventType = skillEventType;
		}
		else
		{
			// 스킬이 교체되었으므로, 추가 보너스 시간 2배를 받습니다. 
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillTimeChange, 2.0f);
		}
	}

	virtual protected void OnSkillEnable(SkillEventManager.SkillEventType skillEventType)
	{

	}

	virtual protected void OnSkillDisable(SkillEventManager.SkillEventType skillEventType)
	{

	}

	/// <summary>
	/// The given position is applied as a local offset to the parent, rotation and scale are reset,
	/// and the scale is halved while the giant skill is running; a despawnTime above -1 schedules
	/// the return to the pool.
	/// </summary>
	protected Transform ShowEffect(string effectName, Vector3 position, Quaternion rotation, Transform parent, float despawnTime = -1, bool isGiantMode = false)
	{
		Transform effect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, position, rotation, parent);
		if (effect)
		{
			effect.localPosition = position;
			effect.localRotation = Quaternion.Euler(Vector3.zero);
			effect.localScale = Vector3.one;

			if (isGiantMode)
			{
				var giantSkill = (GiantModeSkill)PlayerController.Skill.FindSkill(SkillType.GiantSkill);

				if (giantSkill.m_skill)
					effect.localScale = Vector3.one / 2;
			}

			if (despawnTime > -1)
			{
				HideEffect(effect, despawnTime);
			}
		}

		return effect;
	}

	/// <summary>
	/// Same as ShowEffect but for a prefab reference, and with no giant-mode scaling.
	/// </summary>
	protected Transform ShowEffectForPrefab(Transform effectPrefab, Vector3 position, Quaternion rotation, Transform parent, float despawnTime = -1)
	{
		Transform effect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectPrefab, position, rotation, parent);
		if (effect)
		{
			effect.localPosition = position;
			effect.localRotation = Quaternion.Euler(Vector3.zero);
			effect.localScale = Vector3.one;
			if (despawnTime > -1)
			{
				HideEffect(effect, despawnTime);
			}
		}

		return effect;
	}

	protected void HideEffect(Transform effect, float delay = 0f)
	{
		ObjectPoolManager.Despawn(SpawnPoolType.FXPool, effect, delay);
	}

	virtual protected void KeepEffectScale(bool isGiantMode)
	{

	}

	void OnEventGiantChange(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		KeepEffectScale((bool)pars[0].bval);
	}

	/// <summary>
	/// Pause stops the countdown without clearing the elapsed time, so resume restarts it where it
	/// stopped.
	/// </summary>
	void OnEventGameState(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		switch (type)
		{
			case EventManager.EVENTTYPE.GameResume:
				// While tilting with a skill that may not continue, or in boss mode, resume exits
				// early and leaves both countdown and sound paused.
				if ((PlayerController.Tilt.Tilting && !CharSkillDispatch.checkSkillContinueForTilt(m_skillEventType)) ||
					InGameManager.BossPlayMode)
					return;

				if (m_skillMaxTime > -1 && IsSkillRunning)
				{
					StopCoroutine("CheckSkillTime");
					StartCoroutine("CheckSkillTime");
				}

				resumeSkillDurSound();

				break;
			case EventManager.EVENTTYPE.GamePause:
				pauseSkillDurSound();

				StopCoroutine("CheckSkillTime");
				break;
			// A SkillOff state stops only running character skills, the ones whose type name
			// starts with "Char".
			case EventManager.EVENTTYPE.CharSkillState:
				{
					CharSkillState state = (CharSkillState)pars[0].ival;
					if(state == CharSkillState.SkillOff &&
						m_skillEventType.ToString().StartsWith("Char") &&
						IsSkillRunning)
					{
						SkillDisable();
					}
				}
				break;

		}
	}

	protected virtual void OnEventBossStage(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		switch (type)
		{
			case EventManager.EVENTTYPE.GameBoss:
				{
					// Skills allowed to continue in the boss stage keep running, and if the
					// dispatcher's condition type is Result, a condition check is sent.
					bool isCharSkill = CharSkillDispatch.checkSkillContinueForBoss(m_skillEventType);

					if(isCharSkill)
					{
						PlayerController.Skill.Dispatch.stopCheckCondition = false;

						if (PlayerController.Skill.Dispatch.ConditionState.conditionType == CharSkillDispatch.SkillConditionType.Result && 
							!PlayerController.Skill.Dispatch.stopCheckCondition)
						{
							EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillConditionCheck);
						}

						return;
					}

					// Every other running skill is stopped except BossAttackUpSkill.
					if(IsSkillRunning && skillType != SkillType.BossAttackUpSkill)
					{
						isGameBossDisable = true;
						SkillDisable();
						return;
					}
				}
				break;
			// Nothing happens here; subclasses can override the method.
			case EventManager.EVENTTYPE.GameBossClearUITriggerFinished:
			{
				
			}
				break;
		}
	}

	/// <summary>
	/// Registered for CancelCharSkill: skills not allowed to continue under tilt are stopped and
	/// the fever-item, dash and fever-skill speeds are cleared.
	/// </summary>
	private void OnEventTiltState(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (CharSkillDispatch.checkSkillContinueForTilt(m_skillEventType))
			return;

		if (IsSkillRunning)
		{
			SkillDisable();
			PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.FeverItem);
			PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.Dash);
			PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.FeverSkill);
		}

	}

	private void OnEventDie(EventManager.EVENTTYPE type, params EventParam[] pars)
	{


		if (IsSkillRunning)
		{
			SkillDisable();
		}
	}

	/// <summary>
	/// The bonus is taken from the elapsed time and floored at zero: elapsed 3 with bonus 5 gives
	/// 0, so no more than the elapsed time comes back.
	/// </summary>
	private void OnCharSkillTimeChange(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (type == EventManager.EVENTTYPE.CharSkillTimeChange)
		{
			var skillEventType = (SkillEventManager.SkillEventType)pars[0].ival;
			var bonusTime = pars[1].fval;

			if (skillEventType == m_skillEventType && skillEventType.ToString().StartsWith("Char"))
			{
				m_skillCurrentTime -= bonusTime;

				if (m_skillCurrentTime < 0)
					m_skillCurrentTime = 0;
			}
		}
	}

	/// <summary>
	/// Boss obstacles are skipped; NPCs are knocked away and count as combo 1 and one NPC kill, and
	/// anything else is removed and counts as combo 2.
	/// </summary>
	public void CrashObstacleBase(ObstacleBase obstacleBase, Transform otherTransform = null)
	{
		var skillCrashCount = 1;

		if (obstacleBase == null) return;

		if (otherTransform == null)
			otherTransform = PlayerController.RigidbodyTransform;

		var ctrlBossBase = obstacleBase as CtrlBossBase;

		if(ctrlBossBase != null)
		{
			return;
		}

		if (obstacleBase.obstacleType == ObstacleBase.ObstacleType.NPC)
		{
			var npc = obstacleBase as MultiplierHelperItem;
			var checkSideType = obstacleBase.GetCheckSideType(otherTransform);
			npc.npcFlyByPlayer(otherTransform, checkSideType, false);

			EventManager.InvokeEvent(EventManager.EVENTTYPE.OccurCombo, 1, (int)skillType);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddNPCKill, 1);
		}
		else
		{
			if(obstacleBase.obstacleType == ObstacleBase.ObstacleType.DESTRUCTION)
			{
				var destructionObstacle = obstacleBase as DestructionObstacle;

				// A destruction obstacle in a group counts every child of that group, so a parent
				// with four childsData entries reports four kills.
				if(destructionObstacle != null && destructionObstacle.parent != null)
				{
					skillCrashCount = destructionObstacle.parent.childsData.Length;
				}

				if(destructionObstacle != null)
				{
					destructionObstacle.crashAllGroup();
				} 
				else
				{
					obstacleBase.DespawnMySelf(0f);
				}
			}
			else
			{
				obstacleBase.DespawnMySelf(0.0f);
			}


			EventManager.InvokeEvent(EventManager.EVENTTYPE.OccurCombo, 2, (int)skillType);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.AddObstacleKill, skillCrashCount, (int)obstacleBase.obstacleType, (int)obstacleBase.destroyType);
		}
		
	}

	/// <summary>
	/// A roll from 0 to 100 compared against the tier value makes that value a percent chance: a
	/// value of 25 fires the trigger on about one roll in four.
	/// </summary>
	public static void checkTierSkillStart(LRTierSkillCategory tierSkillKind ,SkillEventManager.SkillEventType skillEventType, float time)
	{
		float chance = Random.Range(0f , 100f);

		if (chance < TierSkillManager.GetTierSkillValue(tierSkillKind, 0f))
		{
			EventManager<SkillEventManager.SkillEventType>.InvokeEvent(skillEventType, time);
		}
	}

	/// <summary>
	/// Six in-game item types count as items, InGameBlueBerry among them, though SkillEnable adds
	/// its bonus only for the other five.
	/// </summary>
	public bool isItem()
	{
		switch (m_skillEventType)
		{
			case SkillEventManager.SkillEventType.InGameGiant:
			case SkillEventManager.SkillEventType.InGameMagnet:
			case SkillEventManager.SkillEventType.InGameFeverRun:
			case SkillEventManager.SkillEventType.InGameShield:
			case SkillEventManager.SkillEventType.InGameDoubleCherry:
			case SkillEventManager.SkillEventType.InGameBlueBerry:
				return true;
		}

		return false;
	}

	public void removeTierMagnet()
	{
		if (this.skillType == SkillType.MagnetSkill 
			&& this.m_skillEventType == SkillEventManager.SkillEventType.TierShieldMagnet)
		{
			this.SkillDisable();
		}

	}

	/// <summary>
	/// Items get the item bonus plus ITEM_TIME and other skills get SKILL_TIME, then everyone gets
	/// ITEM_SKILL_TIME: base 10, item bonus 2, ITEM_TIME 1 and ITEM_SKILL_TIME 0.5 give 13.5.
	/// </summary>
	public float AddBonusTime(float baseTime)
	{
		if (isItem())
		{
			baseTime += ItemPlusSkill.GetItemBonusTime();
		}

		if(isItem())
		{
			baseTime += TierSkillManager.GetTierSkillValue (LRTierSkillCategory.ITEM_TIME, 0f);
		}
		else
		{
			baseTime += TierSkillManager.GetTierSkillValue (LRTierSkillCategory.SKILL_TIME, 0f);
		}

		baseTime += TierSkillManager.GetTierSkillValue (LRTierSkillCategory.ITEM_SKILL_TIME, 0f);

		return baseTime;
	}

	/// <summary>
	/// The flag stops a second Initialize from adding duplicate listeners; InitRemoveEvent removes
	/// this same set and must be kept in line with it.
	/// </summary>
	void InitRegisterEvent()
    {
		if (isRegisterEvent)
			return;

		isRegisterEvent = true;
		
		foreach (var itemEventType in listItemEventType)
        {
			EventManager<SkillEventManager.SkillEventType>.RegisterListener(itemEventType, ReceiveSkillEnable);
        }
		
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillTimeChange, OnCharSkillTimeChange);
		EventManager.RegisterListener(EventManager.EVENTTYPE.CancelCharSkill, OnEventTiltState);

		EventManager.RegisterListener(EventManager.EVENTTYPE.GameBoss, OnEventBossStage);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnEventBossStage);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, OnEventDie);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GamePause, OnEventGameState);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameResume, OnEventGameState);
		EventManager.RegisterListener(EventManager.EVENTTYPE.CharSkillState, OnEventGameState);


		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillEnable, OnEventSkillEnable);
		EventManager.RegisterListener(EventManager.EVENTTYPE.SkillDisable, OnEventSkillDisable);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GiantModeChange, OnEventGiantChange);
		
	}
    
	void InitRemoveEvent()
	{
		isRegisterEvent = false;

		foreach (var itemEventType in listItemEventType)
		{
			EventManager<SkillEventManager.SkillEventType>.UnregisterListener (itemEventType, ReceiveSkillEnable);
		}

		EventManager.UnregisterListener (EventManager.EVENTTYPE.CharSkillTimeChange, OnCharSkillTimeChange);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CancelCharSkill, OnEventTiltState);

		EventManager.UnregisterListener (EventManager.EVENTTYPE.GameBoss, OnEventBossStage);
		EventManager.UnregisterListener (EventManager.EVENTTYPE.GameBossClearUITriggerFinished, OnEventBossStage);
		EventManager.UnregisterListener (EventManager.EVENTTYPE.GameOver, OnEventDie);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GamePause, OnEventGameState);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameResume, OnEventGameState);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.CharSkillState, OnEventGameState);

		EventManager.UnregisterListener (EventManager.EVENTTYPE.SkillEnable, OnEventSkillEnable);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.SkillDisable, OnEventSkillDisable);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GiantModeChange, OnEventGiantChange);
	}

}
