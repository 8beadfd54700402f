// A trophy-point reward of a theme, from theme_reward.
public class LRThemeReward
{
	public int themeId;
	public int rewardId;
	public int point;
	public ItemCategory category;
	public int itemId;
	public int amount;

	public LRThemeReward(int themeId)
	{
		this.themeId = themeId;
	}
}
