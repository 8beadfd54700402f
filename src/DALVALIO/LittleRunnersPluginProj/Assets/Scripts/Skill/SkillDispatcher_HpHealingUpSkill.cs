/// <summary>
/// Holds a static healing bonus as a percentage, so all instances share one value. A
/// CharSleepingLeonard event sets it from its first parameter. Initialize and SkillDisable put it
/// back to zero, and callers read it through GetHealBonus. SkillEnable also raises a PlayerAnim
/// event with the value 8.
/// </summary>
public class HpHealingUpSkill : SkillBase
{
	private static float m_healRate;
	protected override void Awake()
	{
		base.Awake();
		this.skillType = SkillType.HealingUpSkill;
		this.listItemEventType.Add(SkillEventManager.SkillEventType.CharSleepingLeonard);
	}
	public override void Initialize()
	{
		base.Initialize();
		HpHealingUpSkill.m_healRate = 0f;
	}
	public override void Reset()
	{
	}
	public override void CleanUp()
	{
		base.CleanUp();
	}
	public override void SkillEnable(float time = -1f)
	{
		base.SkillEnable(time);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, new EventParam[]
		{
			8
		});
	}
	public override void SkillDisable()
	{
		base.SkillDisable();
		HpHealingUpSkill.m_healRate = 0f;
	}
	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType skillEventType, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(skillEventType, pars);
		SkillEventManager.SkillEventType skillEventType2 = skillEventType;
		if (skillEventType2 != SkillEventManager.SkillEventType.CharSleepingLeonard)
		{
			return;
		}
		HpHealingUpSkill.m_healRate = pars[0].fval;
	}
	public static float GetHealBonus(float healValue)
	{
		// The rate is a percentage: with a rate of 20, a heal of 50 gives 50 × 0.2 = 10 extra. A
		// rate of zero always gives zero.
		return healValue * (HpHealingUpSkill.m_healRate * 0.01f);
	}
}
