// An assist (tier) skill of a runner, from character_add_skill.
public class AddSKill
{
	public int itemId;
	public bool enabled;
	public string name;
	public string desc;
	public int skillPercent;
	public float skillValue1;
	public float skillValue2;
	public LRTierSkillCategory skillCategory;

	public AddSKill(int itemId, bool enabled)
	{
		this.itemId = itemId;
		this.enabled = enabled;
	}
}
