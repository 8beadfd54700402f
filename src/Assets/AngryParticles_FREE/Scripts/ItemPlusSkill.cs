/*
 * Gathers two extra-time values for item effects, one from the shop item-plus event and one from a
 * character event, in static fields so GetItemBonusTime can be read without an instance. Awake and
 * Initialize zero both, ReceiveSkillEnable overwrites the matching one from the event's first
 * float, and callers read the sum.
 */
using UnityEngine;

public class ItemPlusSkill : SkillBase
{
    // 부스트강화 아이템 스킬용
    private static float m_itemPlusTimeForBoost = 0f;
    
    // 케릭터 치어
    private static float m_itemPlusTimeForChar = 0f;

    protected override void Awake()
    {
        base.Awake();
        this.skillType = SkillType.ItemTimePlus;

        listItemEventType.Add(SkillEventManager.SkillEventType.ShopItemPlus);
        listItemEventType.Add(SkillEventManager.SkillEventType.CharCheerleaderJessica);
        m_itemPlusTimeForBoost = 0;
        m_itemPlusTimeForChar = 0;
       

    }


    public override void Initialize()
    {
        base.Initialize();

        m_itemPlusTimeForBoost = 0;
        m_itemPlusTimeForChar = 0;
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
            case SkillEventManager.SkillEventType.ShopItemPlus:
                // This is an assignment, not an addition: a repeated event of the same type
                // replaces the earlier value instead of stacking it.
                m_itemPlusTimeForBoost = pars[0].fval;
                break;
            case SkillEventManager.SkillEventType.CharCheerleaderJessica:
                m_itemPlusTimeForChar = pars[0].fval;
                break;
        }
    }

    public static float GetItemBonusTime()
    {
        // Sum of both sources: 2 from the item and 1.5 from the character give 3. The result stays
        // 0 until an event sets a value.
        return m_itemPlusTimeForBoost + m_itemPlusTimeForChar;
    }
}
