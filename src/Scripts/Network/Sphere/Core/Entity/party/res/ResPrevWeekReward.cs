/// <summary>
/// Previous-week reward response with a reward, currency, rank, score, and start and end bounds.
/// </summary>
public class ResPrevWeekReward : ResBase
{
	public LRReward reward;
	public LRCurrency currency;
	public int rank;
	public double score;
	public long start;
	public long end;
}
