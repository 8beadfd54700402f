/*
 * Keeps one enable flag and value per tier-skill category, filled from the runner's equipped
 * add-skills, and answers other code's questions about them. Initialize creates an entry for every
 * enum value and must run before the other lookups, since most of them index the dictionary
 * directly. enableRunnerTierSkill zeroes every entry and then copies in the runner's settings, and
 * ReEnableRunnerTierSkill repeats that during a game. StartTierSkill fires magnet, double-cherry
 * or shield-magnet events. GetTierSkillValue turns a stored value into a percent bonus, a
 * reduction or a raw amount, depending on the category.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Per-category state. SkillValue is read as a percent chance, a percent bonus or a plain amount,
/// depending on which method reads it.
/// </summary>
public class TierSkillInfo
{
    public float SkillValue;
    public bool SkillEnable;
}

public class TierSkillManager : GameObjectSingleton<TierSkillManager> {

    #region -- Private Field --

    /// <summary>
    /// After Initialize this holds a key for every LRTierSkillCategory. Entries are overwritten in
    /// place and are not replaced.
    /// </summary>
    private Dictionary<LRTierSkillCategory, TierSkillInfo> m_dicTierSkillInfo = new Dictionary<LRTierSkillCategory, TierSkillInfo>();

    #endregion

    #region -- Interface --

    /// <summary>
    /// Must run once on the live singleton. Dictionary.Add throws on a key that is already present,
    /// so a second call fails on the first category.
    /// </summary>
    public static void Initialize()
    {
        foreach (LRTierSkillCategory type in Enum.GetValues(typeof(LRTierSkillCategory)))
        {
            _inst.m_dicTierSkillInfo.Add(type, new TierSkillInfo());
        }

         // Flags can only be copied once every category has an entry, because
         // enableRunnerTierSkill writes through the indexer.
         _inst.enableRunnerTierSkill();

        InGameParameters.goldTreasureRateIGP = GetTierSkillValue(LRTierSkillCategory.COIN_BONUS_PERCENT);
    }

    public static void ReEnableRunnerTierSkill()
    {
        _inst.enableRunnerTierSkill();

        //드물지만 게임 도중에 스킬 변경이 이루어지는 경우가 있어 다시 한번 점검용.
        InGameParameters.goldTreasureRateIGP = GetTierSkillValue(LRTierSkillCategory.COIN_BONUS_PERCENT);
    }

    /// <summary>
    /// Passes SkillBase.GetMaxTime as the duration for each equipped category. Of the handled cases
    /// only SHIELD_SMALLMAGNETIC uses it, and categories without a case do nothing.
    /// </summary>
    public static void StartTierSkill()
    {
        foreach (var item in InGameParameters.Runner.addSkills)
        {
            // 트리거 관계없이 무조건 실행
            StartTierSkill(item.skillCategory, SkillBase.GetMaxTime);
        }
    }

    /// <summary>
    /// Returns whether the category is enabled, even when its random roll failed. For magnet and
    /// muffin, SkillValue is a percent chance compared with Random.Range(0, 100). The effect lasts
    /// 5 seconds plus the raw ITEM_TIME and ITEM_SKILL_TIME values, e.g. 5 + 1.5 + 0.5 = 7 seconds.
    /// </summary>
    public static bool StartTierSkill(LRTierSkillCategory tierCategory, float time)
    {
        TierSkillInfo skillInfo = _inst.m_dicTierSkillInfo[tierCategory];
        
        if (skillInfo != null)
        {
            if (skillInfo.SkillEnable)
            {
                switch (tierCategory)
                {
				case LRTierSkillCategory.SKILL_MAGNETIC:
					if (UnityEngine.Random.Range(0f, 100f) < skillInfo.SkillValue)
					{
						float time2 = 5.0f;
						time2 += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME);
                        time2 += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME);
                        EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameMagnet, time2);
                    }
                    break;

				case LRTierSkillCategory.SKILL_MUFFIN:
					if (UnityEngine.Random.Range(0f, 100f) < skillInfo.SkillValue)
					{
						float time2 = 5.0f;
						time2 += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME);
                        time2 += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME);
                        EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.InGameDoubleCherry, time2);
                    }
                    break;

                case LRTierSkillCategory.SHIELD_SMALLMAGNETIC:
                    // Forwards both the caller's time and the stored value to the shield-magnet
                    // listener, with no roll.
                    EventManager<SkillEventManager.SkillEventType>.InvokeEvent(SkillEventManager.SkillEventType.TierShieldMagnet, time, skillInfo.SkillValue);
                    break;
                }
            }
        }
        return skillInfo.SkillEnable;
    }

    /// <summary>
    /// Unlike GetTierSkillValue, this indexes the dictionary directly, so the category must have
    /// been registered by Initialize.
    /// </summary>
    public static bool CheckTierSkillEnable(LRTierSkillCategory tierCategory)
    {
        TierSkillInfo skillInfo = _inst.m_dicTierSkillInfo[tierCategory];

        if (skillInfo != null)
        {
            return skillInfo.SkillEnable;
        }

        return false;
    }

    /// <summary>
    /// Rolls fresh on every call. With SkillValue 25, about one call in four returns true, and
    /// disabled or zero-value categories always return false.
    /// </summary>
    public static bool CheckTierSkillEnableAndRunnable(LRTierSkillCategory tierCategory)
    {
        TierSkillInfo skillInfo = _inst.m_dicTierSkillInfo[tierCategory];

        if (skillInfo != null && skillInfo.SkillEnable)
        {
            if (UnityEngine.Random.Range(0f, 100f) < skillInfo.SkillValue)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns 0 when the singleton is missing, the category is unknown or the category is
    /// disabled, so callers can add the result without checking.
    /// </summary>
    public static float GetTierSkillValue (LRTierSkillCategory tierCategory, float baseValue = 0)
    {
        if (_inst == null || !_inst.m_dicTierSkillInfo.ContainsKey(tierCategory))
            return 0;

        TierSkillInfo skillInfo = _inst.m_dicTierSkillInfo[tierCategory];
        if (skillInfo != null && skillInfo.SkillEnable)
        {
            float value = 0;

            switch (tierCategory)
            {
                // XX% 증가
                case LRTierSkillCategory.BOSSBATTLE_POINTGET:
                case LRTierSkillCategory.COIN_BONUS_PERCENT:
                case LRTierSkillCategory.POTION_BONUS_PERCENT:
                case LRTierSkillCategory.HP_BONUS_PERCENT:
                case LRTierSkillCategory.DAMAGE_PERCENT:
                case LRTierSkillCategory.CHERRY_BONUS_PERCENT:
                case LRTierSkillCategory.OBSTACLE_BONUS_PERCENT:
                    // baseValue 200 with SkillValue 15 gives 200 * (15 / 100) = 30. With the
                    // default baseValue of 0, these categories yield 0.
                    value = baseValue * (skillInfo.SkillValue / 100);
                    break;

                // Baseval  - Value 로 출력
                case LRTierSkillCategory.BOOST_RANDOM_UP:
                    // baseValue 10 with SkillValue 3 gives 10 - 3 = 7.
                    value = baseValue - skillInfo.SkillValue;
                    break;

                default:
                    // baseValue is ignored here, and the stored amount is returned as is.
                    value = skillInfo.SkillValue;
                    break;
            }

            return value;
        }

        return 0;
    }

    #endregion
    #region -- Private Method --

	/// <summary>
	/// 장착한 승급스킬 목록에 따라 Enable
	/// </summary>
    private void enableRunnerTierSkill()
    {
        // All entries are cleared first, so categories the runner no longer has end up disabled
        // with value 0.
        List<AddSKill> skills = InGameParameters.Runner.addSkills;
        foreach (TierSkillInfo info in m_dicTierSkillInfo.Values)
        {
            info.SkillEnable = false;
            info.SkillValue = 0;
        }

        for(int i = 0; i < skills.Count; i ++)
        {
            AddSKill info = skills[i];
            // Each skill's category must already be a key. If a category appears twice, the later
            // entry wins, and a disabled entry keeps value 0.
            m_dicTierSkillInfo[info.skillCategory].SkillEnable = info.enabled;
            
			if (info.enabled)
            {
                m_dicTierSkillInfo[info.skillCategory].SkillValue = info.skillValue1;
            }
        }
    }

    /// <summary>
    /// Spawns a pooled effect under parent and resets its local transform, treating position as a
    /// local offset, then starts its particles with no delay.
    /// </summary>
    private Transform ShowEffect(string effectName, Vector3 position, Quaternion rotation, Transform parent)
    {
        Transform effectTr = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, position, rotation, parent);
        effectTr.localPosition = position;
        effectTr.localRotation = Quaternion.Euler(Vector3.zero);
        effectTr.localScale = Vector3.one;

        if (effectTr)
        {
            ObjectPoolManager.PlayParticle(effectTr, 0f);
        }

        return effectTr;
    }
    #endregion

}
