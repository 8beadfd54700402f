/// <summary>
/// Keeps a static score-up value that a ShopScoreUp event sets from its first parameter.
/// GetIncreaseScoreUp returns that value plus ScoreUpScoreForChar. Awake and Initialize zero both
/// values, but SkillDisable does not. A value set by ShopScoreUp therefore lasts until the next
/// Initialize.
/// </summary>
public class IncreaseScoreUpSkill : SkillBase
{
	private static float ScoreUpScoreForBoost;
	private static float ScoreUpScoreForChar;
	protected override void Awake()
	{
		base.Awake();
		this.skillType = SkillType.IncreaseScoreUp;
		this.listItemEventType.Add(SkillEventManager.SkillEventType.ShopScoreUp);
		IncreaseScoreUpSkill.ScoreUpScoreForBoost = 0f;
		IncreaseScoreUpSkill.ScoreUpScoreForChar = 0f;
	}
	public override void Initialize()
	{
		base.Initialize();
		IncreaseScoreUpSkill.ScoreUpScoreForBoost = 0f;
		IncreaseScoreUpSkill.ScoreUpScoreForChar = 0f;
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
	}
	public override void SkillDisable()
	{
		base.SkillDisable();
	}
	protected override void ReceiveSkillEnable(SkillEventManager.SkillEventType type, params EventParam[] pars)
	{
		base.ReceiveSkillEnable(type, pars);
		SkillEventManager.SkillEventType skillEventType = type;
		if (skillEventType != SkillEventManager.SkillEventType.ShopScoreUp)
		{
			return;
		}
		IncreaseScoreUpSkill.ScoreUpScoreForBoost = pars[0].fval;
	}
	public static float GetIncreaseScoreUp()
	{
		// Example: a boost value of 10 and a character value of 0 give 10.
		return IncreaseScoreUpSkill.ScoreUpScoreForBoost + IncreaseScoreUpSkill.ScoreUpScoreForChar;
	}
}
