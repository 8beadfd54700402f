/// <summary>
/// Competition event reward request with an event ID and a seq number.
/// </summary>
public class ReqGetCompetitionEventReward : ReqBase
{
	public string eventId;

	public int seq;
}
