/// <summary>
/// Competition event reward response with the event and the reward.
/// </summary>
public class ResGetCompetitionEventReward : ResBase
{
	public LRCompetitionEvent evt;

	public LRReward reward;
}
