// A timed gacha event.
public class LRGachaEvent
{
	public GachaType category;
	public long pStart;
	public long pEnd;
}
