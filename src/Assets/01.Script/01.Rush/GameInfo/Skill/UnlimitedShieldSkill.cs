using UnityEngine;

// Shop booster "unlimited shield": started with the run (ShopUnlimitedShield, time -10), it has no time limit and lasts until it breaks.
public class UnlimitedShieldSkill : SkillBase
{
    [SerializeField] private AttachEffectInfo m_ShieldObjPrefabFx;

    [SerializeField] private AttachEffectInfo m_CrashEffectFx;

    [SerializeField] private eSoundEffectItem m_eCrashSound = eSoundEffectItem.game_item_shield_4;

    protected override void Awake()
    {
        base.Awake();

        skillType = SkillType.UnlimitiedShield;

        listItemEventType.Add(SkillEventManager.SkillEventType.ShopUnlimitedShield);
    }

    public override void Initialize()
    {
        base.Initialize();

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.Initialize();
        }

        if (m_CrashEffectFx != null)
        {
            m_CrashEffectFx.Initialize();
        }
    }

    protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
    {
        base.ReceiveSkillEnable(type, pars);

        ShieldSkill.HasUnlimitiedShield = true;
        SkillEnable(-1);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, true);
    }

    public override void SkillEnable(float time = -1)
    {
        base.SkillEnable(time);

        PlayerController.Skill.StopInvincible(true);

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.Play(float.MaxValue, true);
        }
    }

    public override void SkillDisable()
    {
        base.SkillDisable();

        ShieldSkill.HasUnlimitiedShield = false;

        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.EndPlay();
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false);
    }

    public override void CleanUp()
    {
        if (m_ShieldObjPrefabFx != null)
        {
            m_ShieldObjPrefabFx.Cleanup();
        }

        if (m_CrashEffectFx != null)
        {
            m_CrashEffectFx.Cleanup();
        }

        base.CleanUp();
    }

    // The shield takes the hit: the obstacle is crashed and the shield is gone.
    public void BreakShield(ObstacleBase obstacleBase)
    {
        GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_eCrashSound));

        CrashObstacleBase(obstacleBase, null);

        if (m_CrashEffectFx != null)
        {
            m_CrashEffectFx.Play(1.2f);
        }

        SkillDisable();
    }
}
