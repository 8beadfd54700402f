// A competition event item counted in a run.
public class LREventItem
{
	public int id;
	public int amount;
}
