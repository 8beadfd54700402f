/*
 * Hits a boss once for a percentage of its HP, shown as a missile effect flying from the player to
 * the boss. The CharSailorBrown event stores that percentage in a static field and enables the
 * skill. AttackToBoss spawns the effect and starts startAttackToBoss, which flies it and applies
 * the damage. SkillDisable zeroes the rate and hides the effect.
 */
using UnityEngine;
using System.Collections;

public class BossPreemptiveSkill : SkillBase
{
    static float m_bossDamageRate = 0;

    Transform m_bossMissileEffect = null;

    #region 究壱鍵越
    protected override void Awake()
    {
        base.Awake();
        skillType = SkillType.BossPreemptiveSkill;

        listItemEventType.Add(SkillEventManager.SkillEventType.CharSailorBrown);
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
        m_bossDamageRate = 0;

        if (m_bossMissileEffect)
        {
            HideEffect(m_bossMissileEffect, 0.0f);
            m_bossMissileEffect = null;
        }
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(skillEventType, pars);

        switch (skillEventType)
        {
            case SkillEventManager.SkillEventType.CharSailorBrown:
                m_bossDamageRate = pars[0].fval;
                SkillEnable();
                break;
        }
    }

    public void AttackToBoss(CtrlBossBase ctrlBoss)
    {
        m_bossMissileEffect = ShowEffect("E_Skill_01_AttackStar", Vector3.zero, Quaternion.identity, null, -1);
        m_bossMissileEffect.position = PlayerController.BaseTransform.position;
        StartCoroutine("startAttackToBoss", ctrlBoss);
    }

    IEnumerator startAttackToBoss(CtrlBossBase ctrlBoss)
    {
        // With a null boss there is no flight and no damage; the effect is only hidden after 0.1
        // seconds.
        if (ctrlBoss != null)
        {
            Transform m_objTransform = m_bossMissileEffect;
            Transform m_objAttackTarget = ctrlBoss.objAttackTarget;
            float TrajectoryHeight = m_objAttackTarget.position.y + 2;
            float MisileSpeed = 1;
            Vector3 vecStart = m_objTransform.position;
            Vector3 vecEnd = m_objAttackTarget.position;

            Vector3 pathTotalMove = Vector3.zero;
            Transform transformPathTarget = m_objAttackTarget.transform.parent.parent.transform;
            Vector3 pathOldMove = transformPathTarget.localPosition;
            float heightGap = Mathf.Abs(vecStart.y - vecEnd.y);
            TrajectoryHeight = Mathf.Max(TrajectoryHeight, heightGap);
            // lerpPercent cuts the sine short so the arc ends lower. Example: start y 0 and target
            // y 4 give a height gap of 4, a height of 6 and a lerpPercent of about 0.67. At
            // lerpPos 1, y = 6 × sin(0.67π) ≈ 5.2, and the missile then snaps to the target.
            float lerpPercent = 1.0f - (heightGap / TrajectoryHeight) / 2.0f;
            float lerpPos = 0;
            while (lerpPos < 1)
            {
                // Advances by frame time at speed 1, so the flight takes about one second.
                lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * MisileSpeed, 0.0f, 1.0f);
                Vector3 curPos = Vector3.Lerp(vecStart, vecEnd, lerpPos);

                curPos.y = (TrajectoryHeight - vecStart.y) * Mathf.Sin(lerpPos * lerpPercent * Mathf.PI) + vecStart.y;
                m_objTransform.LookAt(curPos + pathTotalMove);
                m_objTransform.position = curPos + pathTotalMove;
                yield return null;

                // After each frame, the offset adds how far the target's grandparent moved
                // locally, so the missile follows a boss moving along its path.
                pathTotalMove += transformPathTarget.localPosition - pathOldMove;
                pathOldMove = transformPathTarget.localPosition;
            }

            m_objTransform.position = m_objAttackTarget.position;
            // The rate is a percentage: rate 10 with fBossHP 5000 deals 500.
            float bossDamage = ctrlBoss.fBossHP * (m_bossDamageRate / 100.0f);
            ctrlBoss.OnAttacked(bossDamage);
        }

        yield return new WaitForSeconds(0.1f);
        if (m_bossMissileEffect)
        {
            HideEffect(m_bossMissileEffect, 0.0f);
            m_bossMissileEffect = null;
        }
    }
    #endregion

}
