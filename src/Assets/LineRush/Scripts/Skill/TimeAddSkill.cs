/*
 * Holds extra play time from the ShopTimePlus event in static fields, so GetTimeAddTime can be
 * read without an instance. Awake and Initialize both reset those fields to zero. The character
 * part is never set in this class, so the returned total equals the boost value.
 */
using UnityEngine;



public class TimePlusSkill : SkillBase
{
    static private float timeAddForBoost = 0;
    static private float timeAddForChar = 0;

    protected override void Awake()
    {
        base.Awake();

        skillType = SkillType.TimeAdd;
        listItemEventType.Add(SkillEventManager.SkillEventType.ShopTimePlus);
        timeAddForBoost = 0;
        timeAddForChar = 0;
    }

    public override void Initialize()
    {
        base.Initialize();
        timeAddForBoost = 0;
        timeAddForChar = 0;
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

    override protected void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(type, pars);

        switch(type)
        {
            case SkillEventManager.SkillEventType.ShopTimePlus:
                // The value is replaced, not added to: events with 5 and then 3 leave 3.
                timeAddForBoost = pars[0].fval;
                break;
        }
    }

    static public float GetTimeAddTime()
    {
        return timeAddForBoost + timeAddForChar;
    }

}
