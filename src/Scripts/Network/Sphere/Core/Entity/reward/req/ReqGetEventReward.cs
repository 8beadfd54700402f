/// <summary>
/// Event reward request naming the event by its string ID.
/// </summary>
public class ReqGetEventReward : ReqBase
{
	public string eventId;
}
