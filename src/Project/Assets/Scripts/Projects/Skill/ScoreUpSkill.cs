/*
 * Raises score in two ways: some character events add a flat amount at once, and CharWitchJessica
 * and CharMexicanLeonard set a timed multiplier. The multipliers are static, so every instance and
 * the static GetScoreBonus and GetScoreRate read the same values. They are zeroed in Awake,
 * Initialize and SkillDisable, and a DpRateChange event is raised with true when a multiplier
 * starts and with false when the skill is disabled.
 */
using UnityEngine;
using System.Collections;

public class ScoreUpSkill : SkillBase
{
	/// <summary>
	/// Static rate terms that are summed into the bonus multiplier.
	/// </summary>
	static float m_dpScoreItem = 0;
	static float m_dpScoreAbilityItem;
	static float m_dpScoreChar;

	/// <summary>
	/// Seconds between the ShopAbilityUp score award and its visual effect.
	/// </summary>
	public float delayAbilityEffect;

	protected override void Awake()
	{
		base.Awake();

		skillType = SkillType.ScoreUpSkill;

		listItemEventType.Add(SkillEventManager.SkillEventType.ShopAbilityUp);

		listItemEventType.Add(SkillEventManager.SkillEventType.CharRedBootsJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharHeartCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharHulaBrown);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharWitchJessica);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharSwimSuitLeonard);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharSexyCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharRibbonCony);
		listItemEventType.Add(SkillEventManager.SkillEventType.CharMexicanLeonard);

		m_dpScoreItem = 0f;
		m_dpScoreChar = 0f;
		m_dpScoreAbilityItem = 0;

	}

	public override void Initialize()
	{
		base.Initialize();

		m_dpScoreChar = 0f;
		m_dpScoreItem = 0f;
		m_dpScoreAbilityItem = 0;

	}

	public override void Reset()
	{

	}

	public override void CleanUp()
	{
		base.CleanUp();
	}

	public override void SkillEnable (float time = -1)
	{
		base.SkillEnable(time);
	}

	public override void SkillDisable ()
	{
		base.SkillDisable();

		m_dpScoreChar = 0f;
		m_dpScoreItem = 0f;
		m_dpScoreAbilityItem = 0;


		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
	}

	IEnumerator ShowEffectAbilityUp()
	{
		yield return new WaitForSeconds(delayAbilityEffect);

		Transform tran = ShowEffect("E_Item_AbilityUp", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 3f);
		tran.GetComponent<Animator>().Play("A_Item_AbilityUp");
	
	}

	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(type, pars);

		switch (type)
		{
			case SkillEventManager.SkillEventType.CharWitchJessica:
				{
					float skillTime = pars[0].fval;
					SkillEnable(skillTime);

					// The multiplier stays at 3 until SkillDisable zeroes it when the skill time
					// set above ends.
					m_dpScoreChar = 3.0f;
					EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
				}
				break;
			case SkillEventManager.SkillEventType.CharMexicanLeonard:
			{
				float skillTime = pars[0].fval;
				SkillEnable(skillTime);

				m_dpScoreChar = 5.0f;
				EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
			}
				break;
			case SkillEventManager.SkillEventType.ShopAbilityUp:
				{
					// The score is added at once and the effect follows after delayAbilityEffect;
					// no timed skill is started.
					float score = pars[0].fval;

					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore
						, score, true, true, new EventParam(Color.white), 1007);

					StartCoroutine("ShowEffectAbilityUp");
				}
				break;
			// These characters only add their parameter as flat score, with no duration or
			// multiplier.
			case SkillEventManager.SkillEventType.CharRibbonCony:
			case SkillEventManager.SkillEventType.CharHeartCony:
			case SkillEventManager.SkillEventType.CharSexyCony:
			case SkillEventManager.SkillEventType.CharRedBootsJessica:
			case SkillEventManager.SkillEventType.CharHulaBrown:
			case SkillEventManager.SkillEventType.CharSwimSuitLeonard:
				{
					float score = pars[0].fval;

					EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore
						, score, true, true, new EventParam(Color.white), 1007);
				}
				break;
		}
	}

	public static float GetScoreBonus(ScoreBonusType type, float score)
	{
		float dpValue = 0.0f;
		switch (type)
		{
			// Only the enum's zero value computes a bonus and any other type returns 0, e.g. a
			// score of 100 with the character rate at 3 gives a bonus of 300.
			case default(ScoreBonusType):
				dpValue = score * (m_dpScoreChar + m_dpScoreItem + m_dpScoreAbilityItem);
				break;
		}
		return dpValue;
	}

	/// <summary>
	/// Total rate with no score applied; it is zero whenever no multiplier is active.
	/// </summary>
	public static float GetScoreRate()
	{
		return m_dpScoreItem + m_dpScoreChar + m_dpScoreAbilityItem;
	}
}
