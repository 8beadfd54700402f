/*
 * Stores the easy-start amount granted by the ShopEasyStart event in static fields, so
 * GetEasyStartCount can be read without an instance. Both counts are zeroed in Awake and
 * Initialize, and the value returned is their sum.
 */
using UnityEngine;
using JsonFx.Json;

public class EasyStartSkill : SkillBase
{
    private static float easyStartCountForBoost = 0;
    private static float easyStartCountForChar;

    protected override void Awake()
    {
        base.Awake();

        skillType = SkillType.MissionSupport;
        listItemEventType.Add(SkillEventManager.SkillEventType.ShopEasyStart);

        easyStartCountForBoost = 0;
        easyStartCountForChar = 0;
    }

    public override void Initialize()
    {
        base.Initialize();

        easyStartCountForBoost = 0;
        easyStartCountForChar = 0;
    }

    public override void Reset()
    {

    }

    public override void CleanUp()
    {
        base.CleanUp();
    }

    public override void SkillEnable(float time = -1.0f)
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
            case SkillEventManager.SkillEventType.ShopEasyStart:
                // Overwrites rather than adds, so a second ShopEasyStart event replaces the
                // earlier amount; pars must hold at least one value.
                easyStartCountForBoost = pars[0].fval;
                break;
        }
    }

    public static float GetEasyStartCount()
    {
        return (easyStartCountForBoost + easyStartCountForChar);
    }
}
