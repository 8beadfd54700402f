/*
 * Restores player energy for three skill events. CharSalaryBrown heals a one-shot 20.
 * InGameHealing heals a one-shot potion amount plus tier bonuses. CharMexicanLeonard starts a
 * regen of 3 per second with a music effect. The heal amount sits in a static field that the
 * repeating StartHealTime coroutine reads, and SkillDisable stops that loop and hides the effect.
 */
using System.Collections;
using UnityEngine;

public class HpHealingSkill : SkillBase
{
	public enum HealType
	{
		Potion_00,
		Potion_01
	}
	/// <summary>
	/// Static, so it is shared by all instances; a later event that overwrites it also changes the
	/// amount each regen tick gives.
	/// </summary>
	private static float m_healValue;
	private Transform m_healEffect;
	protected override void Awake()
	{
		base.Awake();
		this.skillType = SkillType.HealingSkill;
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharSalaryBrown);
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharMexicanLeonard);
		this.listItemEventType.Add(SkillEventManager.SkillEventType.InGameHealing);
	}
	public override void Initialize()
	{
		base.Initialize();
	}
	public override void Reset()
	{
	}
	public override void CleanUp()
	{
		base.CleanUp();
	}
	public override void SkillEnable(float time = -1f)
	{
		base.SkillEnable(time);
	}
	public override void SkillDisable()
	{
		base.SkillDisable();
		// Ends the regen loop started by CharMexicanLeonard.
		base.StopCoroutine("StartHealTime");
		if (this.m_healEffect)
		{
			base.HideEffect(this.m_healEffect, 0f);
			this.m_healEffect = null;
		}
	}
	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(skillEventType, pars);
		switch (skillEventType)
		{
		case SkillEventManager.SkillEventType.CharSalaryBrown:
			HpHealingSkill.m_healValue = 20f;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, new EventParam[]
			{
				HpHealingSkill.m_healValue,
				0
			});
			// Enables with time 0 because this heal is one-shot.
			this.SkillEnable(0f);
			break;
		case SkillEventManager.SkillEventType.CharMexicanLeonard:
		{
			HpHealingSkill.m_healValue = 3f;
			float time = pars[0].fval;
			this.SkillEnable(time);
			// Stopping first keeps a repeated event from running two regen loops.
			base.StopCoroutine("StartHealTime");
			base.StartCoroutine("StartHealTime");
			// The music effect is created once and reused on re-triggers.
			if (this.m_healEffect == null)
			{
				this.m_healEffect = base.ShowEffect("E_Skill_04_Mexican_Music", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), -1f, true);
			}
			break;
		}
		case SkillEventManager.SkillEventType.InGameHealing:
		{
			float num3 = pars[0].fval;
			// pars[0] selects the potion: 0 gives potion00_point, 1 gives potion01_point, and any
			// other value gives 0.
			HpHealingSkill.m_healValue = this.checkHealValue(num3);
			float energyValue = HpHealingSkill.m_healValue;
			// Both tier bonuses are computed from the base value and added to it. If the base is
			// 10 and the two lookups return 2 and 1, 13 is recovered.
			float num4 = TierSkillManager.GetTierSkillValue(LRTierSkillCategory.HP_BONUS_PERCENT, energyValue);
			num4 += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.POTION_BONUS_PERCENT, energyValue);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, new EventParam[]
			{
				energyValue + num4,
				2
			});
			PlayerController.Effect.PlayHealFx();
			this.SkillEnable(0f);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, new EventParam[]
			{
				8
			});
			break;
		}
		}
	}
	/// <summary>
	/// Halves the heal effect's scale in giant mode and restores it to 1 otherwise.
	/// </summary>
	protected override void KeepEffectScale(bool isGiantMode)
	{
		if (isGiantMode)
		{
			if (this.m_healEffect)
			{
				this.m_healEffect.localScale = Vector3.one / 2f;
			}
		}
		else if (this.m_healEffect)
		{
			this.m_healEffect.localScale = Vector3.one;
		}
	}
	/// <summary>
	/// Every second, recovers m_healValue and adds the same amount as green score. It then restarts
	/// itself by name, so StopCoroutine("StartHealTime") can end the chain.
	/// </summary>
	private IEnumerator StartHealTime()
	{
		yield return new WaitForSeconds(1f);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyRecovered, new EventParam[]
		{
			HpHealingSkill.m_healValue,
			2
		});
		EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, new EventParam[]
		{
			HpHealingSkill.m_healValue,
			false,
			true,
			new EventParam(Color.green)
		});
		base.StartCoroutine("StartHealTime");
		yield break;
	}
	private float checkHealValue(float healType)
	{
		// Exact float comparison, so only the values 0 and 1 match.
		if (healType == 0f)
		{
			return InGameParameters.gamepoint.potion00_point;
		}
		if (healType == 1f)
		{
			return InGameParameters.gamepoint.potion01_point;
		}
		return 0f;
	}
}
