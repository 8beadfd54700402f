/// <summary>
/// Skill kinds: PASSIVE is 0 and the default, ACTIVE is 1.
/// </summary>
public enum LRCharacterSkillType
{
	PASSIVE,
	ACTIVE
}
