/*
 * Holds experience bonus factors in static fields and applies them through GetExpBonus only while
 * isExpSkill is set, which SkillEnable, SkillDisable and Initialize copy from IsSkillRunning and
 * CleanUp clears.
 */
using UnityEngine;
using JsonFx.Json;

public class ExpUpSkill : SkillBase
{
    private static float addExpMultiple;
    private static float addExpPercent;

    private static bool isExpSkill = false;

    protected override void Awake()
    {
        base.Awake();

        ExpUpSkill.isExpSkill = false;
        skillType = SkillType.ExpUpSkill;
    }

    public override void Initialize()
    {
        base.Initialize();
        ExpUpSkill.isExpSkill = this.IsSkillRunning;
    }

    public override void Reset()
    {

    }

    public override void SkillEnable(float time = -1.0f)
    {
        base.SkillEnable(time);
        ExpUpSkill.isExpSkill = this.IsSkillRunning;
    }

    public override void SkillDisable()
    {
        base.SkillDisable();
        ExpUpSkill.isExpSkill = this.IsSkillRunning;
    }

    public override void CleanUp()
    {
        base.CleanUp();
        ExpUpSkill.isExpSkill = false;
    }

    /// <summary>
    /// Empty and without a base call, so skill events do not enable this skill here.
    /// </summary>
    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {

    }

    public static float GetExpBonus(float exp)
    {
        if (ExpUpSkill.isExpSkill)
        {
            float originalExp = exp;
            // Example: exp 100, multiple 1 and percent 0.1 give 100 * 1 + (100 + 10) = 210; with
            // both factors 0 the result equals exp.
            exp = (originalExp * addExpMultiple) + (originalExp + (originalExp * addExpPercent));
        }

        return exp;
    }

    private void expMultipleAdd(float value)
    {
        addExpMultiple = value;
    }

    private void expPercentAdd(float percent)
    {
        addExpPercent = percent;
    }
}
