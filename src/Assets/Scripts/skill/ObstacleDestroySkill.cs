/*
 * Handles two events. One stores a score bonus that CrashObstacle adds before the base crash
 * handling. The other starts an area blast through the player's RadiusObstacleSkill, plays a
 * missile effect and enables the skill for a time lengthened by tier skills. Initialize must run
 * first, because it looks up the skill the blast uses.
 */
using UnityEngine;

public class ObstacleDestroySkill : SkillBase
{
    /// <summary>
    /// Score added on each CrashObstacle. It is 0 until the score event sets it and is not cleared
    /// on disable.
    /// </summary>
    private float m_scoreBonus;

    RadiusObstacleSkill explosionSkill;
    private Transform m_radiusSkillEffect;

    protected override void Awake()
    {
        base.Awake();
        this.skillType = SkillType.ObstacleDestroy;

        listItemEventType.Add(SkillEventManager.SkillEventType.InGameDestroy);
        
    }


    public override void Initialize()
    {
        base.Initialize();

        explosionSkill = (RadiusObstacleSkill)PlayerController.FindSkill(SkillType.RadiusObstacleSkill);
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


    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(skillEventType, pars);
        switch(skillEventType)
        {
            case SkillEventManager.SkillEventType.CharWrestlingLeonard:
                m_scoreBonus = pars[0].fval;
                // Enabled with the default time argument.
                SkillEnable();
                break;
            case SkillEventManager.SkillEventType.InGameDestroy:
                explosionSkill.StartDynamicRadius(40, "E_Invincible_10", 0.7f);

                // A 2-second base plus both tier values: tier values of 1 and 0.5 give 3.5
                // seconds.
                float shieldTime = 2f;

                // Tier skill - Win The Crown: Stick It!
                shieldTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_TIME, 0);

                // Tier skill - Ready... Go!
                shieldTime += TierSkillManager.GetTierSkillValue(LRTierSkillCategory.ITEM_SKILL_TIME, 0);

                // show effect

                Transform frontSpotNode = CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);
                m_radiusSkillEffect = ShowEffect("E_Missile", Vector3.zero, Quaternion.identity, PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom), 10.5f);
                // The effect is expected to carry an STweenPosition component, which is started
                // before the skill is enabled.
                STweenPosition stweenPosition = m_radiusSkillEffect.GetComponent<STweenPosition>();
                stweenPosition.Begin();                
                SkillEnable(shieldTime);
                break;
        }
    }

    protected override void KeepEffectScale(bool isGiantMode)
    {
        switch(this.m_skillEventType)
        {
            case SkillEventManager.SkillEventType.InGameDestroy:
                // For the blast event the missile effect's scale is halved on every call, whatever
                // the flag.
                m_radiusSkillEffect.transform.localScale /= 2;
                break;
        }
    }


    public void CrashObstacle(ObstacleBase obstacleBase)
    {
        // The stored bonus is sent as an AddScore event before the base crash handling runs.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.AddScore, m_scoreBonus, true, false);
        CrashObstacleBase(obstacleBase);
    }
}
