// An item given as a reward.
public class LRReward
{
	public ItemCategory category;
	public int itemId;
	public int amount;
}
