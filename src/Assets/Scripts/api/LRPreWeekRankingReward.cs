// A reward of last week's ranking.
public class LRPreWeekRankingReward
{
	public int itemId;
	public int amount;
}
