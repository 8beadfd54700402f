// The new state of an action event.
public class LRActionEventComplete
{
	public string eventId;
	public bool completeYn;
	public bool receiveRewardYn;
}
