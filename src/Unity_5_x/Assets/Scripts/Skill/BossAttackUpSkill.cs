/*
 * Stores a shop-bought boss damage multiplier in a static field, so GetBossDamageBonus works
 * without an instance. The ShopAttackUp event stores its first parameter and enables the skill,
 * and Awake resets the multiplier to 0.
 */
using UnityEngine;

public class BossAttackUpSkill : SkillBase
{
    private static float _damageMultiple = 0;
    protected override void Awake()
    {
        base.Awake();
        skillType = SkillType.BossAttackUpSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.ShopAttackUp);

        _damageMultiple = 0.0f;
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

    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);
    }

    public override void SkillDisable()
    {
        base.SkillDisable();
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(type, pars);

        switch (type)
        {
            case SkillEventManager.SkillEventType.ShopAttackUp:
                _damageMultiple = pars[0].fval;
                SkillEnable();
                break;
        }
    }

    /// <summary>
    /// Returns only the extra damage. For example, 100 damage with multiplier 1.5 gives 150 - 100 =
    /// 50, and a multiplier of 0 or less gives 0.
    /// </summary>
    public static float GetBossDamageBonus(float damage)
    {
        float bossDamageBonus = 0;
        if (_damageMultiple > 0)
        {
            bossDamageBonus = damage * _damageMultiple - damage;              
        }
        return bossDamageBonus;
        
    }
}
