/*
 * Boss arm that never dies on its own. Instead it reports a hit to its boss body at most once per
 * five seconds of real time, which ignores time scale.
 */
using UnityEngine;

public class BossArmObstacle : ObstacleBase
{
    [SerializeField]
    CtrlBossBase bossBody;

    bool crashFlag = false;
    float lastCrashTime = 0f;

    public override void Update()
    {
        base.Update();

        if(crashFlag && Time.realtimeSinceStartup - lastCrashTime > 5f)
        {
            crashFlag = false;
        }
        
        m_SideCheck = 16;
	}

    public override bool ProcessDie()
    {
        if (bossBody != null && crashFlag == false)
        {
            bossBody.ProdessDieArm();
            crashFlag = true;
            lastCrashTime = Time.realtimeSinceStartup;
        }

        return false;
    }
}
