// A random item spot: its group and drop rate, from drop_kind.
public class LRDropRandomItem
{
	public int id;
	public int type;
	public int group_id;
	public int rate;
	public bool IsSpawned;
}
