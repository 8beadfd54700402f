/*
 * Holds a stamina reduction rate that a character event sets from its first float, and
 * GetStaminaBonus turns that rate into a negative stamina adjustment. The rate is static, so one
 * value is shared by every caller. Initialize and SkillDisable zero it, and SkillEnable also fires
 * the player's heal animation event.
 */
using UnityEngine;

public class KeepStaminaSkill : SkillBase
{
    private static float m_staminaRate = 0f;


    protected override void Awake()
    {
        base.Awake();
        this.skillType = SkillType.KeepStaminaSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.CharApacheBrown);
        
    }


    public override void Initialize()
    {
        base.Initialize();

        m_staminaRate = 0;
    }


    public override void Reset()
    {
        
    }


    public override void CleanUp()
    {
        base.CleanUp();
    }


    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, (int)PlayerController.ANIMEVENT.HealHp);
    }


    public override void SkillDisable()
    {
        base.SkillDisable();

        // Zeroing the rate here makes GetStaminaBonus return 0 once the skill ends.
        m_staminaRate = 0;
    }


    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(skillEventType, pars);
        switch (skillEventType)
        {
            case SkillEventManager.SkillEventType.CharApacheBrown:
                m_staminaRate = pars[0].fval;
                break;
        }
    }

    /// <summary>
    /// The rate is a percentage of the given value, negated: rate 20 and value 50 give -(50 × 0.2)
    /// = -10. With the rate at 0 the result is 0.
    /// </summary>
    public static float GetStaminaBonus(float staminaValue)
    {
        // 스테미나 미터기 부하 경감
        return -(staminaValue * (m_staminaRate * 0.01f));
    }
}
