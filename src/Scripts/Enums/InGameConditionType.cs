/// <summary>
/// None is -1, so the enum's default value 0 is Skill.
/// </summary>
public enum InGameConditionType
{
	None = -1,
	Skill
}
