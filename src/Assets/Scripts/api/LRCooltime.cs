// A recharge timer (heart, key, party ticket, unlimited heart/key) and the amounts it left.
public class LRCooltime
{
	public LRCoolTimeItemType type;
	public long date;	// next charge / end time (ms)
	public int paid;
	public int free;
	public int add;		// charged since the last answer
}
