// A free trial of a runner the player does not have.
public class LRFreeExperienceEvent
{
	public string eventId;
	public int itemId;
	public long pStart;
	public long pEnd;
}
