// A competition reward step.
public class LRCompetitionEventReward
{
	public int target;
	public bool received;
}
