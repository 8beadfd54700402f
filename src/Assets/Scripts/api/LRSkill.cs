// A runner's own skill at its skill level, from character_skill.
public class LRSkill
{
	public string name;
	public string skillCode;
	public int skillPercent;
	public float skillValue1;
	public float skillValue2;
	public string skillDesc1;
	public string skillDesc2;
	public LRCharacterSkillType skillType;
}
